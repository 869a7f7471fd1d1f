/*
 * Converts attribute group and quantity objects to and from compact XML strings for stock
 * transactions and for order, job and IBT lines. The per-document helpers all follow one path.
 * First AttributesHelper builds an AttributeGroup. SerializeGroup then writes it as XML with no
 * declaration or namespace attributes. Finally one of the two Parse methods reparses that text and
 * drops zero-valued quantity and total elements, together with each attribute's entry-type and
 * tracking flags. InsertLeadingChar prefixes each attribute TypeName with an underscore, and the
 * Deserialize methods strip that leading underscore from each TypeName before reading, so text
 * produced that way reads back without the prefix.
 */
#region Using Directives
using SyreTra.Internal.Database;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Linq;
using System.Runtime.InteropServices;
#endregion

namespace SyreTra
{
    /// <summary>
    /// All members shown here are internal static methods that share no state, so they can be
    /// called in any order.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AttributesSerialization : AttributeWrappers
    {
        #region Internal Import XML Methods

        /// <summary>
        /// Imports a serialized XML string into instances of the AttributeGroup class.
        /// </summary>
        /// <param name="xmlString">The serialized XML string.</param>
        /// <returns>Returns a re-constituted instance of the AttributeGroup class.</returns>
        internal static AttributeGroup DeserializeGroup(String xmlString)
        {
            // Only the leading TypeName underscore added by InsertLeadingChar is removed, so other
            // text keeps its underscores; for example "_Size" becomes "Size".
            string stringToRemove = RemoveLeadingChar(xmlString);
            XmlSerializer XMLSerialisor = new XmlSerializer(typeof(AttributeGroup));
            byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(stringToRemove);
            MemoryStream stream = new MemoryStream(byteArray);
            // Setting XmlResolver to null stops the reader from resolving external entities or DTD
            // references found in the input.
            XmlReader xmlReader = new XmlTextReader(stream) { XmlResolver = null };
            // If the root element does not match the serialized form of AttributeGroup, or the
            // text is malformed, Deserialize throws InvalidOperationException.
            AttributeGroup instanceAttribute = (AttributeGroup)XMLSerialisor.Deserialize(xmlReader);
            stream.Close();
            return instanceAttribute;
        }

        /// <summary>
        /// Removes the single leading underscore from each TypeName value.
        /// </summary>
        private static string RemoveLeadingChar(string xmlString)
        {
            XElement xml = XElement.Parse(xmlString, LoadOptions.PreserveWhitespace);
            foreach (XElement par in xml.DescendantsAndSelf("TypeName"))
            {
                if (par.Value.StartsWith("_", StringComparison.Ordinal))
                    par.Value = par.Value.Substring(1);
            }
            return xml.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Serializes an instance of the AttributeGroup class to it's XML representation.
        /// </summary>
        /// <param name="attGroup">The class instance being serialized</param>
        /// <returns>Returns an XML representation.</returns>
        internal static String SerializeGroup(AttributeGroup attGroup)
        {
            string xmlString = string.Empty;
            XmlSerializer XMLSerializer = new XmlSerializer(typeof(AttributeGroup));
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // To omit all namespaces within tags, hence omit all namespace references within the xml tag
            ns.Add("", "");
            XmlWriterSettings settings = new XmlWriterSettings();
            // To remove the leading xml tag ie. <?xml v..
            settings.OmitXmlDeclaration = true;
            using (StringWriter sw = new StringWriter())
            {
                // The writer is built from settings without a declaration line, so the resulting
                // text can be handed straight to XElement.Parse in the Parse methods below.
                XmlWriter writer = XmlWriter.Create(sw, settings);
                // Passing ns replaces the xsi and xsd declarations XmlSerializer adds by default,
                // so the root tag carries no xmlns attributes.
                XMLSerializer.Serialize(writer, attGroup, ns);
                xmlString = sw.ToString();
                sw.Close();
                return xmlString;
            }
        }

        /// <summary>
        /// Imports a serialized XML string into instances of the AttributeQuantity class.
        /// </summary>
        /// <param name="xmlString">The serialized XML string.</param>
        /// <returns>Returns a re-constituted instance of the AttributeQuantity class.</returns>
        internal static AttributeQuantity DeserializeQuantity(String xmlString)
        {
            // Same steps as DeserializeGroup but for a single AttributeQuantity: the leading
            // TypeName underscore is stripped and external resolution is turned off.
            string stringToRemove = RemoveLeadingChar(xmlString);
            XmlSerializer XMLSerialisor = new XmlSerializer(typeof(AttributeQuantity));
            byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(stringToRemove);
            MemoryStream stream = new MemoryStream(byteArray);
            XmlReader xmlReader = new XmlTextReader(stream) { XmlResolver = null };
            AttributeQuantity instanceAttribute = (AttributeQuantity)XMLSerialisor.Deserialize(xmlReader);
            stream.Close();
            return instanceAttribute;
        }

        /// <summary>
        /// Serializes an instance of the AttributeQuantity class to it's XML representation.
        /// </summary>
        /// <param name="attQuantity">The class instance being serialized</param>
        /// <returns>Returns an XML representation.</returns>
        internal static String SerializeQuantity(AttributeQuantity attQuantity)
        {
            // Mirrors SerializeGroup for a single AttributeQuantity, producing XML without a
            // declaration or namespace attributes.
            string xmlString = string.Empty;
            XmlSerializer XMLSerializer = new XmlSerializer(typeof(AttributeQuantity));
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // To omit all namespaces within tags, hence omit all namespace references within the xml tag
            ns.Add("", "");
            XmlWriterSettings settings = new XmlWriterSettings();
            // To remove the leading xml tag ie. <?xml v..
            settings.OmitXmlDeclaration = true;
            using (StringWriter sw = new StringWriter())
            {
                XmlWriter writer = XmlWriter.Create(sw, settings);
                XMLSerializer.Serialize(writer, attQuantity, ns);
                xmlString = sw.ToString();
                sw.Close();
                return xmlString;
            }
        }

        /// <summary>
        /// AttributesHelper builds the transaction-quantity group for an IBT line, SerializeGroup
        /// writes it, and the AttributeTxQuantityGroup rules then strip zero quantities and
        /// attribute flags.
        /// </summary>
        internal static string IBTLineAttribute(AttributeGroup group, AttributeTxQuantityGroupCollection txQuantityGroup, QuantitySource source, QuantityGroupType groupType)
        {
            return ParseAttributeTxQuantity(SerializeGroup(AttributesHelper.AttributeTxQuantityGroupToXml(group, txQuantityGroup, source, groupType)), XMLParseType.AttributeTxQuantityGroup);
        }

        /// <summary>
        /// Item-level variant that uses ibtAction when building the group. The result is cleaned
        /// with the AttributeQuantityGroup rules, so stock-level fields such as QtyOnHand and
        /// TotalQtyOnSO are trimmed rather than transaction fields.
        /// </summary>
        internal static string IBTItemAttribute(AttributeGroup group, AttributeTxQuantityGroupCollection txQuantityGroup, IBTAction ibtAction)
        {
            return ParseAttributeQuantity(SerializeGroup(AttributesHelper.IBTItemAttributeQuantity(group, txQuantityGroup, ibtAction)), XMLParseType.AttributeQuantityGroup);
        }

        /// <summary>
        /// Runs the same pipeline as IBTLineAttribute and OrderDetailAttribute, so equal arguments
        /// give equal XML.
        /// </summary>
        internal static string JobLineAttribute(AttributeGroup group, AttributeTxQuantityGroupCollection txQuantityGroup, QuantitySource source, QuantityGroupType groupType)
        {
            return ParseAttributeTxQuantity(SerializeGroup(AttributesHelper.AttributeTxQuantityGroupToXml(group, txQuantityGroup, source, groupType)), XMLParseType.AttributeTxQuantityGroup);
        }

        /// <summary>
        /// Uses AttributesHelper.JobItemAttributeQuantity and the stock-level cleaning rules, as
        /// IBTItemAttribute does, but takes no action argument.
        /// </summary>
        internal static string JobItemAttribute(AttributeGroup group, AttributeTxQuantityGroupCollection txQuantityGroup)
        {
            return ParseAttributeQuantity(SerializeGroup(AttributesHelper.JobItemAttributeQuantity(group, txQuantityGroup)), XMLParseType.AttributeQuantityGroup);
        }

        /// <summary>
        /// Same build, serialize and transaction-cleaning pipeline as the other line helpers,
        /// applied to an order detail line.
        /// </summary>
        internal static string OrderDetailAttribute(AttributeGroup group, AttributeTxQuantityGroupCollection txQuantityGroup, QuantitySource source, QuantityGroupType groupType)
        {
            return ParseAttributeTxQuantity(SerializeGroup(AttributesHelper.AttributeTxQuantityGroupToXml(group, txQuantityGroup, source, groupType)), XMLParseType.AttributeTxQuantityGroup);
        }

        /// <summary>
        /// Returns the same cleaned XML as the line helpers, wrapped by Utils.StringToSqlXML as
        /// SqlXml, the ADO.NET type for SQL Server xml values.
        /// </summary>
        internal static SqlXml InventoryTransactionAttribute(AttributeGroup group, AttributeTxQuantityGroupCollection txQuantityGroup, QuantitySource source, QuantityGroupType groupType)
        {
            return Utils.StringToSqlXML(ParseAttributeTxQuantity(SerializeGroup(AttributesHelper.AttributeTxQuantityGroupToXml(group, txQuantityGroup, source, groupType)), XMLParseType.AttributeTxQuantityGroup));
        }

        /// <summary>
        /// Differs from InventoryTransactionAttribute only in building the group with
        /// AttributeTxQuantityGroupToXmlInverse; the cleaning and wrapping steps are the same.
        /// </summary>
        internal static SqlXml InventoryTransactionAttributeInverse(AttributeGroup group, AttributeTxQuantityGroupCollection txQuantityGroup, QuantitySource source, QuantityGroupType groupType)
        {
            return Utils.StringToSqlXML(ParseAttributeTxQuantity(SerializeGroup(AttributesHelper.AttributeTxQuantityGroupToXmlInverse(group, txQuantityGroup, source, groupType)), XMLParseType.AttributeTxQuantityGroup));
        }

        /// <summary>
        /// Strips XML tags that are irrelevant for the serialized attribute XML
        /// </summary>
        /// <param name="xmlObject">XML object</param>
        /// <param name="parseType">XMLType used</param>
        /// <returns>A string</returns>
        internal static string ParseAttributeQuantity(Object xmlObject, XMLParseType parseType)
        {
            // The object must be a string that holds well-formed XML. The cast throws
            // InvalidCastException for any other type, and XElement.Parse throws XmlException on
            // malformed text.
            XElement xml = XElement.Parse((string)xmlObject);
            // Only the two stock-level parse types are handled; any other XMLParseType falls
            // through with nothing removed, so the text is only reformatted by ToString.
            switch (parseType)
            {
                case XMLParseType.AttributeQuantityGroup:
                    // DescendantsAndSelf includes the root, so a root that is itself an
                    // AttributeQuantityGroup is cleaned along with any nested groups.
                    foreach (XElement elements in xml.DescendantsAndSelf("AttributeQuantityGroup"))
                    {
                        List<string> sections0 = new List<string>() { "TotalQtyOnHand", "TotalQtyOnSO", "TotalQtyOnPO", "TotalQtyReserved", "TotalQtyToDeliver", "TotalQtyJCWIP", "TotalQtyMFPWIP", "TotalQtyLastGrvCount", "TotalQtyIBTToIssue", "TotalQtyIBTToReceive", "TotalQtyIBTIssued", "TotalQtyIBTReceived" };
                        for (int x = 0; x < sections0.Count; x++)
                        {
                            // Only direct child elements are tested, and a total is dropped only
                            // when it equals zero: <TotalQtyOnHand>0</TotalQtyOnHand> is removed
                            // while <TotalQtyOnSO>5</TotalQtyOnSO> stays. The explicit double cast
                            // parses through XmlConvert, so a non-numeric value throws
                            // FormatException.
                            IEnumerable<XElement> pars = from elemet in elements.Elements(sections0[x]) where (double)elemet == 0 select elemet;
                            foreach (XElement par in pars)
                                par.Remove();
                        }
                        // Each AttributeQuantity under the group gets the same zero check, this
                        // time on its per-attribute Qty fields.
                        foreach (XElement elements0 in elements.DescendantsAndSelf("AttributeQuantity"))
                        {
                            List<string> sections = new List<string>() { "QtyOnHand", "QtyOnSO", "QtyOnPO", "QtyReserved", "QtyToDeliver", "QtyJCWIP", "QtyMFPWIP", "QtyLastGrvCount", "QtyIBTToIssue", "QtyIBTToReceive", "QtyIBTIssued", "QtyIBTReceived" };
                            for (int x = 0; x < sections.Count; x++)
                            {
                                IEnumerable<XElement> pars = from elemet in elements0.Elements(sections[x]) where (double)elemet == 0 select elemet;
                                foreach (XElement par in pars)
                                    par.Remove();
                            }
                            foreach (XElement elements1 in elements0.DescendantsAndSelf("Attribute"))
                            {
                                // These four attribute flags are removed whatever their value, so
                                // the output keeps only the remaining attribute fields and the
                                // non-zero quantities.
                                List<string> sections1 = new List<string>() { "AttributeEntryType", "TrackBalances", "TrackQuantity", "TrackCost" };
                                for (int x = 0; x < sections1.Count; x++)
                                {
                                    IEnumerable<XElement> pars =
                                        from elemet in elements1.Elements(sections1[x]) select elemet;
                                    foreach (XElement par in pars)
                                        par.Remove();
                                }
                            }
                        }
                    }
                    break;
                case XMLParseType.AttributeQuantity:
                    // Handles XML whose quantity nodes stand alone without group totals; the
                    // quantity and flag rules match the nested case above.
                    foreach (XElement elements in xml.DescendantsAndSelf("AttributeQuantity"))
                    {
                        List<string> sections =
                            new List<string>() { "QtyOnHand", "QtyOnSO", "QtyOnPO", "QtyReserved", "QtyToDeliver", "QtyJCWIP", "QtyMFPWIP", "QtyLastGrvCount", "QtyIBTToIssue", "QtyIBTToReceive", "QtyIBTIssued", "QtyIBTReceived" };
                        for (int x = 0; x < sections.Count; x++)
                        {
                            IEnumerable<XElement> pars = from elemet in elements.Elements(sections[x])
                                                         where (double)elemet == 0
                                                         select elemet;
                            foreach (XElement par in pars)
                                par.Remove();
                        }

                        foreach (XElement elements0 in elements.DescendantsAndSelf("Attribute"))
                        {
                            List<string> sections0 = new List<string>() { "AttributeEntryType", "TrackBalances", "TrackQuantity", "TrackCost" };

                            for (int x = 0; x < sections0.Count; x++)
                            {
                                IEnumerable<XElement> pars =
                                    from elemet in elements0.Elements(sections0[x])
                                    select elemet;
                                foreach (XElement par in pars)
                                    par.Remove();
                            }
                        }
                    }
                    break;
            }
            // XElement.ToString writes indented XML without a declaration, and this string is what
            // the wrapper methods return.
            string xmlString = xml.ToString();

            return xmlString;
        }

        /// <summary>
        /// Strips XML tags that are irrelevant for the serialized attribute XML
        /// </summary>
        /// <param name="xmlObject">XML object</param>
        /// <param name="parseType">XMLType used</param>
        /// <returns>A string</returns>
        internal static string ParseAttributeTxQuantity(Object xmlObject, XMLParseType parseType)
        {
            // Follows the same steps as ParseAttributeQuantity but uses the transaction field
            // names (Qty, QtyPrevious, QtyToProcess and so on) instead of the stock-level ones.
            // Other parse types leave the XML unchanged apart from formatting.
            XElement xml = XElement.Parse((string)xmlObject);
            switch (parseType)
            {
                case XMLParseType.AttributeTxQuantityGroup:
                    foreach (XElement elements in xml.DescendantsAndSelf("AttributeTxQuantityGroup"))
                    {
                        // Example: a group with <TotalQty>3</TotalQty> and
                        // <TotalQtyDamaged>0</TotalQtyDamaged> keeps TotalQty and loses
                        // TotalQtyDamaged. A value such as -2 is kept because only exact zero is
                        // removed.
                        List<string> sections0 = new List<string>() { "TotalQty", "TotalQtyPrevious", "TotalQtyToProcess", "TotalQtyLastProcessed", "TotalQtyProcessed", "TotalQtyReserved", "TotalQtyReservedPrevious", "TotalQtyDeliver", "TotalQtyForDeliver", "TotalQtyIn", "TotalQtyOut", "TotalQtyIssued", "TotalQtyReceived", "TotalQtyDamaged", "TotalQtyVariance", "TotalQtyOverDelivered", "TotalQtyOverDamaged", "TotalQtyRequired", "TotalQtyApproved" };
                        for (int x = 0; x < sections0.Count; x++)
                        {
                            IEnumerable<XElement> pars = from elemet in elements.Elements(sections0[x]) where (double)elemet == 0 select elemet;
                            foreach (XElement par in pars)
                                par.Remove();
                        }
                        foreach (XElement elements0 in elements.DescendantsAndSelf("AttributeTxQuantity"))
                        {
                            List<string> sections = new List<string>() { "Qty", "QtyPrevious", "QtyToProcess", "QtyLastProcessed", "QtyProcessed", "QtyReserved", "QtyReservedPrevious", "QtyDeliver", "QtyForDeliver", "QtyIn", "QtyOut", "QtyIssued", "QtyReceived", "QtyDamaged", "QtyVariance", "QtyOverDelivered", "QtyOverDamaged", "QtyRequired", "QtyApproved" };
                            for (int x = 0; x < sections.Count; x++)
                            {
                                IEnumerable<XElement> pars = from elemet in elements0.Elements(sections[x]) where (double)elemet == 0 select elemet;
                                foreach (XElement par in pars)
                                    par.Remove();
                            }
                            foreach (XElement elements1 in elements0.DescendantsAndSelf("Attribute"))
                            {
                                List<string> sections1 = new List<string>() { "AttributeEntryType", "TrackBalances", "TrackQuantity", "TrackCost" };
                                for (int x = 0; x < sections1.Count; x++)
                                {
                                    IEnumerable<XElement> pars =
                                        from elemet in elements1.Elements(sections1[x]) select elemet;
                                    foreach (XElement par in pars)
                                        par.Remove();
                                }
                            }
                        }
                    }
                    break;
                case XMLParseType.AttributeTxQuantity:
                    // Covers XML where AttributeTxQuantity elements appear without an enclosing
                    // group, applying the same zero and flag removal.
                    foreach (XElement elements in xml.DescendantsAndSelf("AttributeTxQuantity"))
                    {
                        List<string> sections = new List<string>() { "Qty", "QtyPrevious", "QtyToProcess", "QtyLastProcessed", "QtyProcessed", "QtyReserved", "QtyReservedPrevious", "QtyDeliver", "QtyForDeliver", "QtyIn", "QtyOut", "QtyIssued", "QtyReceived", "QtyDamaged", "QtyVariance", "QtyOverDelivered", "QtyOverDamaged", "QtyRequired", "QtyApproved" };
                        for (int x = 0; x < sections.Count; x++)
                        {
                            IEnumerable<XElement> pars = from elemet in elements.Elements(sections[x])
                                                         where (double)elemet == 0
                                                         select elemet;
                            foreach (XElement par in pars)
                                par.Remove();
                        }

                        foreach (XElement elements0 in elements.DescendantsAndSelf("Attribute"))
                        {
                            List<string> sections0 = new List<string>() { "AttributeEntryType", "TrackBalances", "TrackQuantity", "TrackCost" };

                            for (int x = 0; x < sections0.Count; x++)
                            {
                                IEnumerable<XElement> pars =
                                    from elemet in elements0.Elements(sections0[x])
                                    select elemet;
                                foreach (XElement par in pars)
                                    par.Remove();
                            }
                        }
                    }
                    break;
            }
            string xmlString = xml.ToString();

            return xmlString;
        }

        /// <summary>
        /// Prefixes the TypeName of every attribute with a leading underscore
        /// </summary>
        /// <param name="xmlObject">Xml Object</param>
        /// <returns>A string</returns>
        internal static string InsertLeadingChar(Object xmlObject)
        {
            // Walks the group, quantity and attribute levels in turn, so a TypeName changes only
            // when its Attribute lies inside an AttributeQuantity that lies inside an
            // AttributeQuantityGroup (the root counts as one of these).
            XElement xml = XElement.Parse((string)xmlObject);

            String insertChar = "_";
            foreach (XElement elements in xml.DescendantsAndSelf("AttributeQuantityGroup"))
            {
                foreach (XElement elements0 in elements.DescendantsAndSelf("AttributeQuantity"))
                {
                    foreach (XElement elements1 in elements0.DescendantsAndSelf("Attribute"))
                    {
                        List<string> sections = new List<string>() { "TypeName" };

                        for (int x = 0; x < sections.Count; x++)
                        {
                            IEnumerable<XElement> pars =
                                from elemet in elements1.Elements(sections[x])
                                select elemet;
                            foreach (XElement par in pars)
                            {
                                // The StartsWith check keeps the prefix single: "Colour" becomes
                                // "_Colour", while "_Colour" is left alone if the text is
                                // processed again or the element is reached through more than one
                                // nesting level.
                                if (!par.Value.StartsWith(insertChar, StringComparison.Ordinal))
                                    par.Value = insertChar + par.Value;
                            }
                        }
                    }
                }
            }
            // The returned XML is reformatted by ToString; DeserializeGroup and
            // DeserializeQuantity remove these underscores again when the text is read back.
            string xmlString = xml.ToString();

            return xmlString;
        }
        #endregion Internal Import XML Methods
    }
}
