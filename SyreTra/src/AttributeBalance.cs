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
public class AttributeBalance {

    private string versionField;
    private double debitField;
    private double creditField;
    private Attribute[] attributeField;

    //SourceClass Constructor
    public AttributeBalance() 
    {
        this.versionField = "1";
        this.debitField = ((double)(0));
        this.creditField = ((double)(0));
    }
    




    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    [DefaultValueAttribute("1")]
    public string Version 
        {get {return this.versionField;}
        set{this.versionField = value;}    }

    [DefaultValueAttribute(0)]
    public double Debit 
        {get {return this.debitField;}
        set{this.debitField = value;}    }

    [DefaultValueAttribute(0)]
    public double Credit 
        {get {return this.creditField;}
        set{this.creditField = value;}    }

    [System.Xml.Serialization.XmlElementAttribute("Attribute")]
    public Attribute[] Attribute 
        {get {return this.attributeField;}
        set{this.attributeField = value;}    }

}
