using System;

[System.Xml.Serialization.XmlRootAttribute("EvolutionStats", Namespace = "", IsNullable = false)]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[Serializable()]
public class EvolutionStats
{

  private string statsVersionField;

  private string clientTypeField;

  private string clientVersionField;

  private string databaseField;

  private string statsTypeField;

  private LoginStats loginStatsField;

  private UIAddinStats[] uIAddinStatsField;

  private DataStats dataStatsField;

  /// <remarks/>
  public EvolutionStats()
  {
    this.statsVersionField = "1";
  }

  /// <remarks/>
  [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
  public string StatsVersion
  {
    get
    {
      return this.statsVersionField;
    }
    set
    {
      this.statsVersionField = value;
    }
  }

  /// <remarks/>
  [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
  public string ClientType
  {
    get
    {
      return this.clientTypeField;
    }
    set
    {
      this.clientTypeField = value;
    }
  }

  /// <remarks/>
  public string ClientVersion
  {
    get
    {
      return this.clientVersionField;
    }
    set
    {
      this.clientVersionField = value;
    }
  }

  /// <remarks/>
  public string Database
  {
    get
    {
      return this.databaseField;
    }
    set
    {
      this.databaseField = value;
    }
  }

  /// <remarks/>
  [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
  public string StatsType
  {
    get
    {
      return this.statsTypeField;
    }
    set
    {
      this.statsTypeField = value;
    }
  }

  /// <remarks/>
  public LoginStats LoginStats
  {
    get
    {
      return this.loginStatsField;
    }
    set
    {
      this.loginStatsField = value;
    }
  }

  /// <remarks/>
  [System.Xml.Serialization.XmlElementAttribute("UIAddinStats")]
  public UIAddinStats[] UIAddinStats
  {
    get
    {
      return this.uIAddinStatsField;
    }
    set
    {
      this.uIAddinStatsField = value;
    }
  }

  /// <remarks/>
  public DataStats DataStats
  {
    get
    {
      return this.dataStatsField;
    }
    set
    {
      this.dataStatsField = value;
    }
  }
}

/// <remarks/>
[System.Xml.Serialization.XmlRootAttribute("LoginStats", Namespace = "", IsNullable = false)]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[Serializable()]
public class LoginStats
{

  private string statsVersionField;

  private string companyNameField;

  private string companyIDField;

  private string registrationKeyField;

  private string evolutionVersionField;

  private string sQLVersionField;

  private string lastUpgradeDoneField;

  private string serialField;

  private string aPICallerField;

  /// <remarks/>
  public LoginStats()
  {
    this.statsVersionField = "1";
  }

  /// <remarks/>
  [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
  public string StatsVersion
  {
    get
    {
      return this.statsVersionField;
    }
    set
    {
      this.statsVersionField = value;
    }
  }

  /// <remarks/>
  public string CompanyName
  {
    get
    {
      return this.companyNameField;
    }
    set
    {
      this.companyNameField = value;
    }
  }

  /// <remarks/>
  public string CompanyID
  {
    get
    {
      return this.companyIDField;
    }
    set
    {
      this.companyIDField = value;
    }
  }

  /// <remarks/>
  public string RegistrationKey
  {
    get
    {
      return this.registrationKeyField;
    }
    set
    {
      this.registrationKeyField = value;
    }
  }

  /// <remarks/>
  public string EvolutionVersion
  {
    get
    {
      return this.evolutionVersionField;
    }
    set
    {
      this.evolutionVersionField = value;
    }
  }

  /// <remarks/>
  public string SQLVersion
  {
    get
    {
      return this.sQLVersionField;
    }
    set
    {
      this.sQLVersionField = value;
    }
  }

  /// <remarks/>
  public string LastUpgradeDone
  {
    get
    {
      return this.lastUpgradeDoneField;
    }
    set
    {
      this.lastUpgradeDoneField = value;
    }
  }

  /// <remarks/>
  public string Serial
  {
    get
    {
      return this.serialField;
    }
    set
    {
      this.serialField = value;
    }
  }

  /// <remarks/>
  public string APICaller
  {
    get 
    {
      return this.aPICallerField;
    }
    set 
    {
      this.aPICallerField = value;
    }
  }
}

/// <remarks/>
[System.Xml.Serialization.XmlRootAttribute("UIAddinStats", Namespace = "", IsNullable = false)]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[Serializable()]
public class UIAddinStats
{

  private string statsVersionField;

  private string nameField;

  private string guidField;

  private string publisherField;

  private string contactField;

  private string homePageField;

  private string telField;

  private string emailField;

  private double addinVersionField;

  private bool enabledField;

  private string dllFullNameField;

  private string statusField;

  /// <remarks/>
  public UIAddinStats()
  {
    this.statsVersionField = "1";
  }

  /// <remarks/>
  [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
  public string StatsVersion
  {
    get
    {
      return this.statsVersionField;
    }
    set
    {
      this.statsVersionField = value;
    }
  }

  /// <remarks/>
  public string Name
  {
    get
    {
      return this.nameField;
    }
    set
    {
      this.nameField = value;
    }
  }

  /// <remarks/>
  public string Guid
  {
    get
    {
      return this.guidField;
    }
    set
    {
      this.guidField = value;
    }
  }

  /// <remarks/>
  public string Publisher
  {
    get
    {
      return this.publisherField;
    }
    set
    {
      this.publisherField = value;
    }
  }

  /// <remarks/>
  public string Contact
  {
    get
    {
      return this.contactField;
    }
    set
    {
      this.contactField = value;
    }
  }

  /// <remarks/>
  public string HomePage
  {
    get
    {
      return this.homePageField;
    }
    set
    {
      this.homePageField = value;
    }
  }

  /// <remarks/>
  public string Tel
  {
    get
    {
      return this.telField;
    }
    set
    {
      this.telField = value;
    }
  }

  /// <remarks/>
  public string Email
  {
    get
    {
      return this.emailField;
    }
    set
    {
      this.emailField = value;
    }
  }

  /// <remarks/>
  public double AddinVersion
  {
    get
    {
      return this.addinVersionField;
    }
    set
    {
      this.addinVersionField = value;
    }
  }

  /// <remarks/>
  public bool Enabled
  {
    get
    {
      return this.enabledField;
    }
    set
    {
      this.enabledField = value;
    }
  }

  /// <remarks/>
  public string DllFullName
  {
    get
    {
      return this.dllFullNameField;
    }
    set
    {
      this.dllFullNameField = value;
    }
  }

  /// <remarks/>
  public string Status
  {
    get
    {
      return this.statusField;
    }
    set
    {
      this.statusField = value;
    }
  }
}

/// <remarks/>
[System.Xml.Serialization.XmlRootAttribute("DataStats", Namespace = "", IsNullable = false)]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[Serializable()]
public class DataStats
{

  private string statsVersionField;

  private long customerCountField;

  private long supplierCountField;

  private long inventoryCountField;

  private long warehouseCountField;

  private string databaseFileSizeField;

  private string databaseLogFileSizeField;

  private bool paymentBasedTaxField;

  private bool negativeQtyField;

  private bool perpetualStockField;

  private bool costPerWarehouseField;

  private bool allowPOSTenderField;

  private bool useDimensionsField;

  private bool threeStageInvoiceField;

  private bool generalLedgerSegmentedField;

  private bool generalLedgerNumericField;

  private bool inventorySegmentedField;

  private bool databaseUnicodeField;

  private bool databaseOfflineField;

  /// <remarks/>
  public DataStats()
  {
    this.statsVersionField = "1";
  }

  /// <remarks/>
  [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
  public string StatsVersion
  {
    get
    {
      return this.statsVersionField;
    }
    set
    {
      this.statsVersionField = value;
    }
  }

  /// <remarks/>
  public long CustomerCount
  {
    get
    {
      return this.customerCountField;
    }
    set
    {
      this.customerCountField = value;
    }
  }

  /// <remarks/>
  public long SupplierCount
  {
    get
    {
      return this.supplierCountField;
    }
    set
    {
      this.supplierCountField = value;
    }
  }

  /// <remarks/>
  public long InventoryCount
  {
    get
    {
      return this.inventoryCountField;
    }
    set
    {
      this.inventoryCountField = value;
    }
  }

  /// <remarks/>
  public long WarehouseCount
  {
    get
    {
      return this.warehouseCountField;
    }
    set
    {
      this.warehouseCountField = value;
    }
  }

  /// <remarks/>
  public string DatabaseFileSize
  {
    get
    {
      return this.databaseFileSizeField;
    }
    set
    {
      this.databaseFileSizeField = value;
    }
  }

  /// <remarks/>
  public string DatabaseLogFileSize
  {
    get
    {
      return this.databaseLogFileSizeField;
    }
    set
    {
      this.databaseLogFileSizeField = value;
    }
  }

  /// <remarks/>
  public bool PaymentBasedTax
  {
    get
    {
      return this.paymentBasedTaxField;
    }
    set
    {
      this.paymentBasedTaxField = value;
    }
  }

  /// <remarks/>
  public bool NegativeQty
  {
    get
    {
      return this.negativeQtyField;
    }
    set
    {
      this.negativeQtyField = value;
    }
  }

  /// <remarks/>
  public bool PerpetualStock
  {
    get
    {
      return this.perpetualStockField;
    }
    set
    {
      this.perpetualStockField = value;
    }
  }

  /// <remarks/>
  public bool CostPerWarehouse
  {
    get
    {
      return this.costPerWarehouseField;
    }
    set
    {
      this.costPerWarehouseField = value;
    }
  }

  /// <remarks/>
  public bool AllowPOSTender
  {
    get
    {
      return this.allowPOSTenderField;
    }
    set
    {
      this.allowPOSTenderField = value;
    }
  }

  /// <remarks/>
  public bool UseDimensions
  {
    get
    {
      return this.useDimensionsField;
    }
    set
    {
      this.useDimensionsField = value;
    }
  }

  /// <remarks/>
  public bool ThreeStageInvoice
  {
    get
    {
      return this.threeStageInvoiceField;
    }
    set
    {
      this.threeStageInvoiceField = value;
    }
  }

  /// <remarks/>
  public bool GeneralLedgerSegmented
  {
    get
    {
      return this.generalLedgerSegmentedField;
    }
    set
    {
      this.generalLedgerSegmentedField = value;
    }
  }

  /// <remarks/>
  public bool GeneralLedgerNumeric
  {
    get
    {
      return this.generalLedgerNumericField;
    }
    set
    {
      this.generalLedgerNumericField = value;
    }
  }

  /// <remarks/>
  public bool InventorySegmented
  {
    get
    {
      return this.inventorySegmentedField;
    }
    set
    {
      this.inventorySegmentedField = value;
    }
  }

  /// <remarks/>
  public bool DatabaseUnicode
  {
    get 
    {
      return this.databaseUnicodeField;
    }
    set 
    {
      this.databaseUnicodeField = value;
    }
  }

  /// <remarks/>
  public bool DatabaseOffline
  {
    get
    {
      return this.databaseOfflineField;
    }
    set
    {
      this.databaseOfflineField = value;
    }
  }
}
