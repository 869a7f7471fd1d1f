using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

#pragma warning disable 1591
[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(AnonymousType = true)]
[XmlRoot(Namespace = "", IsNullable = false)]
public enum ClientType
{
	[XmlEnum("1")]
	Item1,

	[XmlEnum("2")]
	Item2,

	[XmlEnum("3")]
	Item3,
}
#pragma warning restore 1591
