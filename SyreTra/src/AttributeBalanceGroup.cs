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
public class AttributeBalanceGroup {

    private string versionField;
    private double debitTotalField;
    private bool debitTotalFieldSpecified;
    private double creditTotalField;
    private bool creditTotalFieldSpecified;
    private AttributeBalance[] attributeBalanceField;

    //SourceClass Constructor
    public AttributeBalanceGroup() 
    {
        this.versionField = "1";
    }
    




    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    [DefaultValueAttribute("1")]
    public string Version 
        {get {return this.versionField;}
        set{this.versionField = value;}    }

    public double DebitTotal 
        {get {return this.debitTotalField;}
        set{this.debitTotalField = value;}    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DebitTotalSpecified 
        {get {return this.debitTotalFieldSpecified;}
        set{this.debitTotalFieldSpecified = value;}    }

    public double CreditTotal 
        {get {return this.creditTotalField;}
        set{this.creditTotalField = value;}    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool CreditTotalSpecified 
        {get {return this.creditTotalFieldSpecified;}
        set{this.creditTotalFieldSpecified = value;}    }

    [System.Xml.Serialization.XmlElementAttribute("AttributeBalance")]
    public AttributeBalance[] AttributeBalance 
        {get {return this.attributeBalanceField;}
        set{this.attributeBalanceField = value;}    }
}
