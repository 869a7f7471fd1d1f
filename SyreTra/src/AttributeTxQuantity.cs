using System;

/// <remarks/>
[System.Xml.Serialization.XmlRootAttribute("AttributeTxQuantity", Namespace="", IsNullable=false)]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[Serializable()]
public class AttributeTxQuantity {
  
  private string versionField;
  
  private double qtyField;
  
  private double qtyPreviousField;
  
  private double qtyToProcessField;
  
  private double qtyLastProcessedField;
  
  private double qtyProcessedField;
  
  private double qtyReservedField;
  
  private double qtyReservedPreviousField;
  
  private double qtyDeliverField;
  
  private double qtyForDeliverField;
  
  private double qtyInField;
  
  private double qtyOutField;
  
  private double qtyIssuedField;
  
  private double qtyReceivedField;
  
  private double qtyDamagedField;

  private double qtyVarianceField;    

  private double qtyOverDeliveredField;    

  private double qtyOverDamagedField;

  private double qtyRequiredField;    

  private double qtyApprovedField;    

  private double qtyMFPWIPField;    

  private double qtyMFPAvailField;    

  private double qtyMFPUnManufField;    

  private double qtyMFPManufacturedField;    

  private double qtyJCTransField;    

  private double qtyJCWIPAvailField;
  
  private double qtyJCInvoicedField;
  
  private double qtyJCToInvoiceField;
  
  private double qtyJCAdjustedField;
  
  private Attribute[] attributeField;
  
  /// <remarks/>
  public AttributeTxQuantity() {
    this.versionField = "1";
    this.qtyField = 0D;
    this.qtyPreviousField = 0D;
    this.qtyToProcessField = 0D;
    this.qtyLastProcessedField = 0D;
    this.qtyProcessedField = 0D;
    this.qtyReservedField = 0D;
    this.qtyReservedPreviousField = 0D;
    this.qtyDeliverField = 0D;
    this.qtyForDeliverField = 0D;
    this.qtyInField = 0D;
    this.qtyOutField = 0D;
    this.qtyIssuedField = 0D;
    this.qtyReceivedField = 0D;
    this.qtyDamagedField = 0D;
    this.qtyVarianceField = 0D;
    this.qtyOverDeliveredField = 0D;
    this.qtyOverDamagedField = 0D;
    this.qtyRequiredField = 0D;
    this.qtyApprovedField = 0D;
    this.qtyMFPWIPField = 0D;
    this.qtyMFPAvailField = 0D;
    this.qtyMFPUnManufField = 0D;
    this.qtyMFPManufacturedField = 0D;
    this.qtyJCTransField = 0D;
    this.qtyJCWIPAvailField = 0D;
    this.qtyJCInvoicedField = 0D;
    this.qtyJCToInvoiceField = 0D;
    this.qtyJCAdjustedField = 0D;
  }
  
  /// <remarks/>
  [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
  [System.ComponentModel.DefaultValueAttribute("1")]
  public string Version {
    get {
      return this.versionField;
    }
    set {
      this.versionField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double Qty {
    get {
      return this.qtyField;
    }
    set {
      this.qtyField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyPrevious {
    get {
      return this.qtyPreviousField;
    }
    set {
      this.qtyPreviousField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyToProcess {
    get {
      return this.qtyToProcessField;
    }
    set {
      this.qtyToProcessField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyLastProcessed {
    get {
      return this.qtyLastProcessedField;
    }
    set {
      this.qtyLastProcessedField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyProcessed {
    get {
      return this.qtyProcessedField;
    }
    set {
      this.qtyProcessedField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyReserved {
    get {
      return this.qtyReservedField;
    }
    set {
      this.qtyReservedField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyReservedPrevious {
    get {
      return this.qtyReservedPreviousField;
    }
    set {
      this.qtyReservedPreviousField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyDeliver {
    get {
      return this.qtyDeliverField;
    }
    set {
      this.qtyDeliverField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyForDeliver {
    get {
      return this.qtyForDeliverField;
    }
    set {
      this.qtyForDeliverField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyIn {
    get {
      return this.qtyInField;
    }
    set {
      this.qtyInField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyOut {
    get {
      return this.qtyOutField;
    }
    set {
      this.qtyOutField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyIssued {
    get {
      return this.qtyIssuedField;
    }
    set {
      this.qtyIssuedField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyReceived {
    get {
      return this.qtyReceivedField;
    }
    set {
      this.qtyReceivedField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyDamaged {
    get {
      return this.qtyDamagedField;
    }
    set {
      this.qtyDamagedField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyVariance {
    get {
      return this.qtyVarianceField;
    }
    set {
      this.qtyVarianceField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyOverDelivered {
    get {
      return this.qtyOverDeliveredField;
    }
    set {
      this.qtyOverDeliveredField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyOverDamaged {
    get {
      return this.qtyOverDamagedField;
    }
    set {
      this.qtyOverDamagedField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyRequired {
    get {
      return this.qtyRequiredField;
    }
    set {
      this.qtyRequiredField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyApproved {
    get {
      return this.qtyApprovedField;
    }
    set {
      this.qtyApprovedField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyMFPWIP {
    get {
      return this.qtyMFPWIPField;
    }
    set {
      this.qtyMFPWIPField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyMFPAvail {
    get {
      return this.qtyMFPAvailField;
    }
    set {
      this.qtyMFPAvailField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyMFPUnManuf {
    get {
      return this.qtyMFPUnManufField;
    }
    set {
      this.qtyMFPUnManufField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyMFPManufactured {
    get {
      return this.qtyMFPManufacturedField;
    }
    set {
      this.qtyMFPManufacturedField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyJCTrans {
    get {
      return this.qtyJCTransField;
    }
    set {
      this.qtyJCTransField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyJCWIPAvail {
    get {
      return this.qtyJCWIPAvailField;
    }
    set {
      this.qtyJCWIPAvailField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyJCInvoiced {
    get {
      return this.qtyJCInvoicedField;
    }
    set {
      this.qtyJCInvoicedField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyJCToInvoice {
    get {
      return this.qtyJCToInvoiceField;
    }
    set {
      this.qtyJCToInvoiceField = value;
    }
  }
  
  /// <remarks/>
  [System.ComponentModel.DefaultValueAttribute(0)]
  public double QtyJCAdjusted {
    get {
      return this.qtyJCAdjustedField;
    }
    set {
      this.qtyJCAdjustedField = value;
    }
  }
  
  /// <remarks/>
  [System.Xml.Serialization.XmlElementAttribute("Attribute")]
  public Attribute[] Attribute {
    get {
      return this.attributeField;
    }
    set {
      this.attributeField = value;
    }
  }
}
