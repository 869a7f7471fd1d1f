using System;
using System.Windows.Forms;
using System.Xml.Serialization;

[System.Xml.Serialization.XmlRootAttribute("AttributeFilter", Namespace = "", IsNullable = false)]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Serializable()]
public class AttributeFilter
{
  private string versionField;

  private AttributeFilterGroups[] attributeFilterGroupsField;

  public AttributeFilter()
  {
    this.versionField = "1";
  }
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
}

/// <remarks/>
[System.Xml.Serialization.XmlRootAttribute("AttributeFilterGroups", Namespace = "", IsNullable = false)]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Serializable()]
public class AttributeFilterGroups
{

  private string versionField;

  private string groupIDField;

  private string groupNameField;

  private AttributeFilterTypes[] attributeFilterTypesField;

  public AttributeFilterGroups()
  {
    this.versionField = "1";
  }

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
}

/// <remarks/>
[System.Xml.Serialization.XmlRootAttribute("AttributeFilterTypes", Namespace = "", IsNullable = false)]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class AttributeFilterTypes
{
  private string versionField;

  private string typeIDField;

  private string typeNameField;

  private AttributeFilterValues[] attributeFilterValuesField;

  /// <remarks/>
  public AttributeFilterTypes()
  {
    this.versionField = "1";
  }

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
}

/// <remarks/>
[System.Xml.Serialization.XmlRootAttribute("AttributeFilterValues", Namespace = "", IsNullable = false)]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class AttributeFilterValues
{

  private string versionField;

  private string valueIDField;

  private string valueNameField;

  /// <remarks/>
  public AttributeFilterValues()
  {
    this.versionField = "1";
  }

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
}
