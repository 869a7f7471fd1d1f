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
public class AttributeQuantity {

    private string versionField;
    private double qtyOnHandField;
    private double qtyOnSOField;
    private double qtyOnPOField;
    private double qtyReservedField;
    private double qtyToDeliverField;
    private double qtyJCWIPField;
    private double qtyMFPWIPField;
    private double qtyLastGrvCountField;
    private double qtyIBTToIssueField;
    private double qtyIBTToReceiveField;
    private double qtyIBTIssuedField;
    private double qtyIBTReceivedField;
    private Attribute[] attributeField;

    //SourceClass Constructor
    public AttributeQuantity() 
    {
        this.versionField = "1";
        this.qtyOnHandField = ((double)(0));
        this.qtyOnSOField = ((double)(0));
        this.qtyOnPOField = ((double)(0));
        this.qtyReservedField = ((double)(0));
        this.qtyToDeliverField = ((double)(0));
        this.qtyJCWIPField = ((double)(0));
        this.qtyMFPWIPField = ((double)(0));
        this.qtyLastGrvCountField = ((double)(0));
        this.qtyIBTToIssueField = ((double)(0));
        this.qtyIBTToReceiveField = ((double)(0));
        this.qtyIBTIssuedField = ((double)(0));
        this.qtyIBTReceivedField = ((double)(0));
    }
    




    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    [DefaultValueAttribute("1")]
    public string Version 
        {get {return this.versionField;}
        set{this.versionField = value;}    }

    [DefaultValueAttribute(0)]
    public double QtyOnHand 
        {get {return this.qtyOnHandField;}
        set{this.qtyOnHandField = value;}    }

    [DefaultValueAttribute(0)]
    public double QtyOnSO 
        {get {return this.qtyOnSOField;}
        set{this.qtyOnSOField = value;}    }

    [DefaultValueAttribute(0)]
    public double QtyOnPO 
        {get {return this.qtyOnPOField;}
        set{this.qtyOnPOField = value;}    }

    [DefaultValueAttribute(0)]
    public double QtyReserved 
        {get {return this.qtyReservedField;}
        set{this.qtyReservedField = value;}    }

    [DefaultValueAttribute(0)]
    public double QtyToDeliver 
        {get {return this.qtyToDeliverField;}
        set{this.qtyToDeliverField = value;}    }

    [DefaultValueAttribute(0)]
    public double QtyJCWIP 
        {get {return this.qtyJCWIPField;}
        set{this.qtyJCWIPField = value;}    }

    [DefaultValueAttribute(0)]
    public double QtyMFPWIP 
        {get {return this.qtyMFPWIPField;}
        set{this.qtyMFPWIPField = value;}    }

    [DefaultValueAttribute(0)]
    public double QtyLastGrvCount 
        {get {return this.qtyLastGrvCountField;}
        set{this.qtyLastGrvCountField = value;}    }

    [DefaultValueAttribute(0)]
    public double QtyIBTToIssue 
        {get {return this.qtyIBTToIssueField;}
        set{this.qtyIBTToIssueField = value;}    }

    [DefaultValueAttribute(0)]
    public double QtyIBTToReceive 
        {get {return this.qtyIBTToReceiveField;}
        set{this.qtyIBTToReceiveField = value;}    }

    [DefaultValueAttribute(0)]
    public double QtyIBTIssued 
        {get {return this.qtyIBTIssuedField;}
        set{this.qtyIBTIssuedField = value;}    }

    [DefaultValueAttribute(0)]
    public double QtyIBTReceived 
        {get {return this.qtyIBTReceivedField;}
        set{this.qtyIBTReceivedField = value;}    }

    [System.Xml.Serialization.XmlElementAttribute("Attribute")]
    public Attribute[] Attribute 
        {get {return this.attributeField;}
        set{this.attributeField = value;}    }

}
