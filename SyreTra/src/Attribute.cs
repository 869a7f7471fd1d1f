using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
public class AttributeTxQuantity
{
	#region Declarations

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

	#endregion

	//
	// Constructor 
	//
	public AttributeTxQuantity()
	{
		this.versionField = "1";
		this.qtyField = 0;
		this.qtyPreviousField = 0;
		this.qtyToProcessField = 0;
		this.qtyLastProcessedField = 0;
		this.qtyProcessedField = 0;
		this.qtyReservedField = 0;
		this.qtyReservedPreviousField = 0;
		this.qtyDeliverField = 0;
		this.qtyForDeliverField = 0;
		this.qtyInField = 0;
		this.qtyOutField = 0;
		this.qtyIssuedField = 0;
		this.qtyReceivedField = 0;
		this.qtyDamagedField = 0;
		this.qtyVarianceField = 0;
		this.qtyOverDeliveredField = 0;
		this.qtyOverDamagedField = 0;
		this.qtyRequiredField = 0;
		this.qtyApprovedField = 0;
		this.qtyMFPWIPField = 0;
		this.qtyMFPAvailField = 0;
		this.qtyMFPUnManufField = 0;
		this.qtyMFPManufacturedField = 0;
		this.qtyJCTransField = 0;
		this.qtyJCWIPAvailField = 0;
		this.qtyJCInvoicedField = 0;
		this.qtyJCToInvoiceField = 0;
		this.qtyJCAdjustedField = 0;
	}

	#region Properties

	/// <remarks/>
	[System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
	[System.ComponentModel.DefaultValueAttribute("1")]
	public string Version
	{
		get
		{
			return this.versionField;
		}
		set
		{
			this.versionField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double Qty
	{
		get
		{
			return this.qtyField;
		}
		set
		{
			this.qtyField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyPrevious
	{
		get
		{
			return this.qtyPreviousField;
		}
		set
		{
			this.qtyPreviousField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyToProcess
	{
		get
		{
			return this.qtyToProcessField;
		}
		set
		{
			this.qtyToProcessField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyLastProcessed
	{
		get
		{
			return this.qtyLastProcessedField;
		}
		set
		{
			this.qtyLastProcessedField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyProcessed
	{
		get
		{
			return this.qtyProcessedField;
		}
		set
		{
			this.qtyProcessedField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyReserved
	{
		get
		{
			return this.qtyReservedField;
		}
		set
		{
			this.qtyReservedField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyReservedPrevious
	{
		get
		{
			return this.qtyReservedPreviousField;
		}
		set
		{
			this.qtyReservedPreviousField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyDeliver
	{
		get
		{
			return this.qtyDeliverField;
		}
		set
		{
			this.qtyDeliverField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyForDeliver
	{
		get
		{
			return this.qtyForDeliverField;
		}
		set
		{
			this.qtyForDeliverField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyIn
	{
		get
		{
			return this.qtyInField;
		}
		set
		{
			this.qtyInField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyOut
	{
		get
		{
			return this.qtyOutField;
		}
		set
		{
			this.qtyOutField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyIssued
	{
		get
		{
			return this.qtyIssuedField;
		}
		set
		{
			this.qtyIssuedField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyReceived
	{
		get
		{
			return this.qtyReceivedField;
		}
		set
		{
			this.qtyReceivedField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyDamaged
	{
		get
		{
			return this.qtyDamagedField;
		}
		set
		{
			this.qtyDamagedField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyVariance
	{
		get
		{
			return this.qtyVarianceField;
		}
		set
		{
			this.qtyVarianceField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyOverDelivered
	{
		get
		{
			return this.qtyOverDeliveredField;
		}
		set
		{
			this.qtyOverDeliveredField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyOverDamaged
	{
		get
		{
			return this.qtyOverDamagedField;
		}
		set
		{
			this.qtyOverDamagedField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyRequired
	{
		get
		{
			return this.qtyRequiredField;
		}
		set
		{
			this.qtyRequiredField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyApproved
	{
		get
		{
			return this.qtyApprovedField;
		}
		set
		{
			this.qtyApprovedField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyMFPWIP
	{
		get
		{
			return this.qtyMFPWIPField;
		}
		set
		{
			this.qtyMFPWIPField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyMFPAvail
	{
		get
		{
			return this.qtyMFPAvailField;
		}
		set
		{
			this.qtyMFPAvailField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyMFPUnManuf
	{
		get
		{
			return this.qtyMFPUnManufField;
		}
		set
		{
			this.qtyMFPUnManufField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyMFPManufactured
	{
		get
		{
			return this.qtyMFPManufacturedField;
		}
		set
		{
			this.qtyMFPManufacturedField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyJCTrans
	{
		get
		{
			return this.qtyJCTransField;
		}
		set
		{
			this.qtyJCTransField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyJCWIPAvail
	{
		get
		{
			return this.qtyJCWIPAvailField;
		}
		set
		{
			this.qtyJCWIPAvailField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyJCInvoiced
	{
		get
		{
			return this.qtyJCInvoicedField;
		}
		set
		{
			this.qtyJCInvoicedField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyJCToInvoice
	{
		get
		{
			return this.qtyJCToInvoiceField;
		}
		set
		{
			this.qtyJCToInvoiceField = value;
		}
	}

	/// <remarks/>
	[System.ComponentModel.DefaultValueAttribute(0)]
	public double QtyJCAdjusted
	{
		get
		{
			return this.qtyJCAdjustedField;
		}
		set
		{
			this.qtyJCAdjustedField = value;
		}
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlElementAttribute("Attribute")]
	public Attribute[] Attribute
	{
		get
		{
			return this.attributeField;
		}
		set
		{
			this.attributeField = value;
		}
	}

	#endregion
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
public class AttributeFilter
{
	#region Declarations

	private string versionField;

	private AttributeFilterGroups[] attributeFilterGroupsField;

	#endregion

	//
	// Constructor 
	//
	public AttributeFilter()
	{
		this.versionField = "1";
	}

	#region Properties

	/// <remarks/>
	[System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
	[System.ComponentModel.DefaultValueAttribute("1")]
	public string Version
	{
		get
		{
			return this.versionField;
		}
		set
		{
			this.versionField = value;
		}
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlElementAttribute("AttributeFilterGroups")]
	public AttributeFilterGroups[] AttributeFilterGroups
	{
		get
		{
			return this.attributeFilterGroupsField;
		}
		set
		{
			this.attributeFilterGroupsField = value;
		}
	}

	#endregion
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
public class AttributeFilterGroups
{
	#region Declarations

	private string versionField;

	private string groupIDField;

	private string groupNameField;

	private AttributeFilterTypes[] attributeFilterTypesField;

	#endregion

	//
	// Constructor 
	//
	public AttributeFilterGroups()
	{
		this.versionField = "1";
	}

	#region Properties

	/// <remarks/>
	[System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
	[System.ComponentModel.DefaultValueAttribute("1")]
	public string Version
	{
		get
		{
			return this.versionField;
		}
		set
		{
			this.versionField = value;
		}
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
	public string GroupID
	{
		get
		{
			return this.groupIDField;
		}
		set
		{
			this.groupIDField = value;
		}
	}

	/// <remarks/>
	public string GroupName
	{
		get
		{
			return this.groupNameField;
		}
		set
		{
			this.groupNameField = value;
		}
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlElementAttribute("AttributeFilterTypes")]
	public AttributeFilterTypes[] AttributeFilterTypes
	{
		get
		{
			return this.attributeFilterTypesField;
		}
		set
		{
			this.attributeFilterTypesField = value;
		}
	}

	#endregion
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
public class AttributeFilterTypes
{
	#region Declarations

	private string versionField;

	private string typeIDField;

	private string typeNameField;

	private AttributeFilterValues[] attributeFilterValuesField;

	#endregion

	//
	// Constructor 
	//
	public AttributeFilterTypes()
	{
		this.versionField = "1";
	}

	#region Properties

	/// <remarks/>
	[System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
	[System.ComponentModel.DefaultValueAttribute("1")]
	public string Version
	{
		get
		{
			return this.versionField;
		}
		set
		{
			this.versionField = value;
		}
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
	public string TypeID
	{
		get
		{
			return this.typeIDField;
		}
		set
		{
			this.typeIDField = value;
		}
	}

	/// <remarks/>
	public string TypeName
	{
		get
		{
			return this.typeNameField;
		}
		set
		{
			this.typeNameField = value;
		}
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlElementAttribute("AttributeFilterValues")]
	public AttributeFilterValues[] AttributeFilterValues
	{
		get
		{
			return this.attributeFilterValuesField;
		}
		set
		{
			this.attributeFilterValuesField = value;
		}
	}

	#endregion
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
public class AttributeFilterValues
{
	#region Declarations

	private string versionField;

	private string valueIDField;

	private string valueNameField;

	#endregion

	//
	// Constructor 
	//
	public AttributeFilterValues()
	{
		this.versionField = "1";
	}

	#region Properties

	/// <remarks/>
	[System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
	[System.ComponentModel.DefaultValueAttribute("1")]
	public string Version
	{
		get
		{
			return this.versionField;
		}
		set
		{
			this.versionField = value;
		}
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
	public string ValueID
	{
		get
		{
			return this.valueIDField;
		}
		set
		{
			this.valueIDField = value;
		}
	}

	/// <remarks/>
	public string ValueName
	{
		get
		{
			return this.valueNameField;
		}
		set
		{
			this.valueNameField = value;
		}
	}

	#endregion
}
