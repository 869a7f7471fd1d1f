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
public class Attribute {

    private string versionField;
    private string entryField;
    private AttributeEntryType attributeEntryTypeField;
    private bool attributeEntryTypeFieldSpecified;
    private string typeIDField;
    private string typeNameField;
    private string valueIDField;
    private string valueField;
    private bool trackBalancesField;
    private bool trackBalancesFieldSpecified;
    private bool trackQuantityField;
    private bool trackQuantityFieldSpecified;
    private bool trackCostField;
    private bool trackCostFieldSpecified;

    //SourceClass Constructor
    public Attribute() 
    {
        this.versionField = "1";
        this.entryField = "1";
    }
    




    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    [DefaultValueAttribute("1")]
    public string Version 
        {get {return this.versionField;}
        set{this.versionField = value;}    }

    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    [DefaultValueAttribute("1")]
    public string Entry 
        {get {return this.entryField;}
        set{this.entryField = value;}    }

    public AttributeEntryType AttributeEntryType 
        {get {return this.attributeEntryTypeField;}
        set{this.attributeEntryTypeField = value;}    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool AttributeEntryTypeSpecified 
        {get {return this.attributeEntryTypeFieldSpecified;}
        set{this.attributeEntryTypeFieldSpecified = value;}    }

    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string TypeID 
        {get {return this.typeIDField;}
        set{this.typeIDField = value;}    }

    public string TypeName 
        {get {return this.typeNameField;}
        set{this.typeNameField = value;}    }

    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string ValueID 
        {get {return this.valueIDField;}
        set{this.valueIDField = value;}    }

    public string Value 
        {get {return this.valueField;}
        set{this.valueField = value;}    }

    public bool TrackBalances 
        {get {return this.trackBalancesField;}
        set{this.trackBalancesField = value;}    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TrackBalancesSpecified 
        {get {return this.trackBalancesFieldSpecified;}
        set{this.trackBalancesFieldSpecified = value;}    }

    public bool TrackQuantity 
        {get {return this.trackQuantityField;}
        set{this.trackQuantityField = value;}    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TrackQuantitySpecified 
        {get {return this.trackQuantityFieldSpecified;}
        set{this.trackQuantityFieldSpecified = value;}    }

    public bool TrackCost 
        {get {return this.trackCostField;}
        set{this.trackCostField = value;}    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TrackCostSpecified 
        {get {return this.trackCostFieldSpecified;}
        set{this.trackCostFieldSpecified = value;}    }

}
