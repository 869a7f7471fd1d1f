using System;
using System.CodeDom.Compiler;
using System.Xml.Schema;
using System.Xml.Serialization;

/// <summary>
/// Defines a record for the AttributeModule element
/// </summary>
#pragma warning disable 1591
[GeneratedCode("xsd", "2.0.50727.3038")]
[Serializable()]
[XmlType(AnonymousType=true)]
[XmlRoot(Namespace="", IsNullable=false)]
public enum AttributeModule
{
	GeneralLedger = 0,
	Inventory = 1,
}
#pragma warning restore 1591
