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
public class AttributeQuantityGroup {

    private string versionField;
    private double totalQtyOnHandField;
    private double totalQtyOnSOField;
    private double totalQtyOnPOField;
    private double totalQtyReservedField;
    private double totalQtyToDeliverField;
    private double totalQtyJCWIPField;
    private double totalQtyMFPWIPField;
    private double totalQtyLastGrvCountField;
    private double totalQtyIBTToIssueField;
    private double totalQtyIBTToReceiveField;
    private double totalQtyIBTIssuedField;
    private double totalQtyIBTReceivedField;
    private AttributeQuantity[] attributeQuantityField;

    //SourceClass Constructor
    public AttributeQuantityGroup() 
    {
        this.versionField = "1";
        this.totalQtyOnHandField = ((double)(0));
        this.totalQtyOnSOField = ((double)(0));
        this.totalQtyOnPOField = ((double)(0));
        this.totalQtyReservedField = ((double)(0));
        this.totalQtyToDeliverField = ((double)(0));
        this.totalQtyJCWIPField = ((double)(0));
        this.totalQtyMFPWIPField = ((double)(0));
        this.totalQtyLastGrvCountField = ((double)(0));
        this.totalQtyIBTToIssueField = ((double)(0));
        this.totalQtyIBTToReceiveField = ((double)(0));
        this.totalQtyIBTIssuedField = ((double)(0));
        this.totalQtyIBTReceivedField = ((double)(0));
    }
    




    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    [DefaultValueAttribute("1")]
    public string Version 
        {get {return this.versionField;}
        set{this.versionField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyOnHand 
        {get {return this.totalQtyOnHandField;}
        set{this.totalQtyOnHandField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyOnSO 
        {get {return this.totalQtyOnSOField;}
        set{this.totalQtyOnSOField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyOnPO 
        {get {return this.totalQtyOnPOField;}
        set{this.totalQtyOnPOField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyReserved 
        {get {return this.totalQtyReservedField;}
        set{this.totalQtyReservedField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyToDeliver 
        {get {return this.totalQtyToDeliverField;}
        set{this.totalQtyToDeliverField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyJCWIP 
        {get {return this.totalQtyJCWIPField;}
        set{this.totalQtyJCWIPField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyMFPWIP 
        {get {return this.totalQtyMFPWIPField;}
        set{this.totalQtyMFPWIPField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyLastGrvCount 
        {get {return this.totalQtyLastGrvCountField;}
        set{this.totalQtyLastGrvCountField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyIBTToIssue 
        {get {return this.totalQtyIBTToIssueField;}
        set{this.totalQtyIBTToIssueField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyIBTToReceive 
        {get {return this.totalQtyIBTToReceiveField;}
        set{this.totalQtyIBTToReceiveField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyIBTIssued 
        {get {return this.totalQtyIBTIssuedField;}
        set{this.totalQtyIBTIssuedField = value;}    }

    [DefaultValueAttribute(0)]
    public double TotalQtyIBTReceived 
        {get {return this.totalQtyIBTReceivedField;}
        set{this.totalQtyIBTReceivedField = value;}    }

    [System.Xml.Serialization.XmlElementAttribute("AttributeQuantity")]
    public AttributeQuantity[] AttributeQuantity 
        {get {return this.attributeQuantityField;}
        set{this.attributeQuantityField = value;}    }

}
