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
public class AttributeGroup {

    private string versionField;
    private string groupIDField;
    private string groupCodeField;
    private string groupDescriptionField;
    private string moduleField;
    private AttributeModule attributeModuleField;
    private bool attributeModuleFieldSpecified;
    private Attribute[] attributeField;
    private AttributeBalanceGroup attributeBalanceGroupField;
    private AttributeQuantityGroup attributeQuantityGroupField;
    private AttributeTxQuantityGroup attributeTxQuantityGroupField;

    //SourceClass Constructor
    public AttributeGroup() 
    {
        this.versionField = "1";
    }
    


    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string Version 
        {get {return this.versionField;}
        set{this.versionField = value;}    }

    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string GroupID 
        {get {return this.groupIDField;}
        set{this.groupIDField = value;}    }

    public string GroupCode 
        {get {return this.groupCodeField;}
        set{this.groupCodeField = value;}    }

    public string GroupDescription 
        {get {return this.groupDescriptionField;}
        set{this.groupDescriptionField = value;}    }

    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string Module 
        {get {return this.moduleField;}
        set{this.moduleField = value;}    }

    public AttributeModule AttributeModule 
        {get {return this.attributeModuleField;}
        set{this.attributeModuleField = value;}    }

    [System.Xml.Serialization.XmlElementAttribute("Attribute")]
    public Attribute[] Attribute 
        {get {return this.attributeField;}
        set{this.attributeField = value;}    }

    public AttributeBalanceGroup AttributeBalanceGroup 
        {get {return this.attributeBalanceGroupField;}
        set{this.attributeBalanceGroupField = value;}    }

    public AttributeQuantityGroup AttributeQuantityGroup 
        {get {return this.attributeQuantityGroupField;}
        set{this.attributeQuantityGroupField = value;}    }

    public AttributeTxQuantityGroup AttributeTxQuantityGroup 
        {get {return this.attributeTxQuantityGroupField;}
        set{this.attributeTxQuantityGroupField = value;}    }

}
