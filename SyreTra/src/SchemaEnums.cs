using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(AnonymousType = true)]
[XmlRoot(Namespace = "", IsNullable = false)]
public enum AttributeEntryType
{
    None = 0,
    Fixed = 1,
    Variable = 2,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(AnonymousType = true)]
[XmlRoot(Namespace = "", IsNullable = false)]
public enum AttributeModule
{
    GeneralLedger = 0,
    Inventory = 1,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(AnonymousType = true)]
[XmlRoot(Namespace = "", IsNullable = false)]
public enum ClientType
{
    [XmlEnum("1")]
    Item1 = 0,
    [XmlEnum("2")]
    Item2 = 1,
    [XmlEnum("3")]
    Item3 = 2,
}
