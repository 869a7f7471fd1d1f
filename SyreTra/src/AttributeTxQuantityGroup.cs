using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;


[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class AttributeTxQuantityGroup {

    private string versionField;
    private double totalQtyField;
    private double totalQtyPreviousField;
    private double totalQtyToProcessField;
    private double totalQtyLastProcessedField;
    private double totalQtyProcessedField;
    private double totalQtyReservedField;
    private double totalQtyReservedPreviousField;
    private double totalQtyDeliverField;
    private double totalQtyForDeliverField;
    private double totalQtyInField;
    private double totalQtyOutField;
    private double totalQtyIssuedField;
    private double totalQtyReceivedField;
    private double totalQtyDamagedField;
    private double totalQtyVarianceField;
    private double totalQtyOverDeliveredField;
    private double totalQtyOverDamagedField;
    private double totalQtyRequiredField;
    private double totalQtyApprovedField;
    private double totalQtyMFPWIPField;
    private double totalQtyMFPAvailField;
    private double totalQtyMFPUnManufField;
    private double totalQtyMFPManufacturedField;
    private double totalQtyJCTransField;
    private double totalQtyJCWIPAvailField;
    private double totalQtyJCInvoicedField;
    private double totalQtyJCToInvoiceField;
    private double totalQtyJCAdjustedField;
    private AttributeTxQuantity[] attributeTxQuantityField;

    //SourceClass Constructor
    public AttributeTxQuantityGroup() 
    {
        this.versionField = "1";
        this.totalQtyField = ((double)(0));
        this.totalQtyPreviousField = ((double)(0));
        this.totalQtyToProcessField = ((double)(0));
        this.totalQtyLastProcessedField = ((double)(0));
        this.totalQtyProcessedField = ((double)(0));
        this.totalQtyReservedField = ((double)(0));
        this.totalQtyReservedPreviousField = ((double)(0));
        this.totalQtyDeliverField = ((double)(0));
        this.totalQtyForDeliverField = ((double)(0));
        this.totalQtyInField = ((double)(0));
        this.totalQtyOutField = ((double)(0));
        this.totalQtyIssuedField = ((double)(0));
        this.totalQtyReceivedField = ((double)(0));
        this.totalQtyDamagedField = ((double)(0));
        this.totalQtyVarianceField = ((double)(0));
        this.totalQtyOverDeliveredField = ((double)(0));
        this.totalQtyOverDamagedField = ((double)(0));
        this.totalQtyRequiredField = ((double)(0));
        this.totalQtyApprovedField = ((double)(0));
        this.totalQtyMFPWIPField = ((double)(0));
        this.totalQtyMFPAvailField = ((double)(0));
        this.totalQtyMFPUnManufField = ((double)(0));
        this.totalQtyMFPManufacturedField = ((double)(0));
        this.totalQtyJCTransField = ((double)(0));
        this.totalQtyJCWIPAvailField = ((double)(0));
        this.totalQtyJCInvoicedField = ((double)(0));
        this.totalQtyJCToInvoiceField = ((double)(0));
        this.totalQtyJCAdjustedField = ((double)(0));
    }
    




    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    [DefaultValueAttribute("1")]
    public string Version 
        {get {return this.versionField;}
        set{this.versionField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQty 
        {get {return this.totalQtyField;}
        set{this.totalQtyField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyPrevious 
        {get {return this.totalQtyPreviousField;}
        set{this.totalQtyPreviousField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyToProcess 
        {get {return this.totalQtyToProcessField;}
        set{this.totalQtyToProcessField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyLastProcessed 
        {get {return this.totalQtyLastProcessedField;}
        set{this.totalQtyLastProcessedField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyProcessed 
        {get {return this.totalQtyProcessedField;}
        set{this.totalQtyProcessedField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyReserved 
        {get {return this.totalQtyReservedField;}
        set{this.totalQtyReservedField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyReservedPrevious 
        {get {return this.totalQtyReservedPreviousField;}
        set{this.totalQtyReservedPreviousField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyDeliver 
        {get {return this.totalQtyDeliverField;}
        set{this.totalQtyDeliverField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyForDeliver 
        {get {return this.totalQtyForDeliverField;}
        set{this.totalQtyForDeliverField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyIn 
        {get {return this.totalQtyInField;}
        set{this.totalQtyInField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyOut 
        {get {return this.totalQtyOutField;}
        set{this.totalQtyOutField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyIssued 
        {get {return this.totalQtyIssuedField;}
        set{this.totalQtyIssuedField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyReceived 
        {get {return this.totalQtyReceivedField;}
        set{this.totalQtyReceivedField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyDamaged 
        {get {return this.totalQtyDamagedField;}
        set{this.totalQtyDamagedField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyVariance 
        {get {return this.totalQtyVarianceField;}
        set{this.totalQtyVarianceField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyOverDelivered 
        {get {return this.totalQtyOverDeliveredField;}
        set{this.totalQtyOverDeliveredField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyOverDamaged 
        {get {return this.totalQtyOverDamagedField;}
        set{this.totalQtyOverDamagedField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyRequired 
        {get {return this.totalQtyRequiredField;}
        set{this.totalQtyRequiredField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyApproved 
        {get {return this.totalQtyApprovedField;}
        set{this.totalQtyApprovedField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyMFPWIP 
        {get {return this.totalQtyMFPWIPField;}
        set{this.totalQtyMFPWIPField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyMFPAvail 
        {get {return this.totalQtyMFPAvailField;}
        set{this.totalQtyMFPAvailField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyMFPUnManuf 
        {get {return this.totalQtyMFPUnManufField;}
        set{this.totalQtyMFPUnManufField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyMFPManufactured 
        {get {return this.totalQtyMFPManufacturedField;}
        set{this.totalQtyMFPManufacturedField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyJCTrans 
        {get {return this.totalQtyJCTransField;}
        set{this.totalQtyJCTransField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyJCWIPAvail 
        {get {return this.totalQtyJCWIPAvailField;}
        set{this.totalQtyJCWIPAvailField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyJCInvoiced 
        {get {return this.totalQtyJCInvoicedField;}
        set{this.totalQtyJCInvoicedField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyJCToInvoice 
        {get {return this.totalQtyJCToInvoiceField;}
        set{this.totalQtyJCToInvoiceField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyJCAdjusted 
        {get {return this.totalQtyJCAdjustedField;}
        set{this.totalQtyJCAdjustedField = value;}    }

    [System.Xml.Serialization.XmlElementAttribute("AttributeTxQuantity")]
    public AttributeTxQuantity[] AttributeTxQuantity 
        {get {return this.attributeTxQuantityField;}
        set{this.attributeTxQuantityField = value;}    }

}
