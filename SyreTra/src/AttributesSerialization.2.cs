/*
 * Converts AttributeGroup and AttributeQuantity objects to and from XML strings with
 * XmlSerializer, and trims that XML for line-level and item-level use. The serialize methods write
 * the root element with no XML declaration and no xsi/xsd namespace declarations. The deserialize
 * methods first pass the text through RemoveLeadingChar, which strips the underscore that
 * InsertLeadingChar puts in front of TypeName values, and they parse with DTDs prohibited. The
 * IBT, job, order-detail and inventory-transaction methods have AttributesHelper build an
 * AttributeGroup, serialize it, and hand the string to ParseAttributeQuantity or
 * ParseAttributeTxQuantity, which delete zero quantities and the AttributeEntryType,
 * TrackBalances, TrackQuantity and TrackCost children of attributes. Every method is static, so
 * the class keeps no shared state.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlTypes;

namespace SyreTra
{
    /// <summary>
    /// This class handles the de-/serialisation of Attribute Group.
    /// </summary>
    /// <remarks>
    /// <para>Serializing and Deserializing data are processed using the XmlSerializer class within the System.Xml.Serialization namespace.</para>
    /// <para>
    /// A few notes about the serialization process in general:
    /// <list type="bullet">
    /// <item>An attribute must be public and settable in order to serialize it.</item>
    /// </list>
    /// </para>
    /// </remarks>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class AttributesSerialization : AttributeWrappers
    {
        /// <summary>
        /// Parses stored attribute-group XML back into an AttributeGroup. One leading underscore is
        /// removed from each TypeName value, undoing the prefix that InsertLeadingChar adds. Other
        /// underscores in element names and values are kept.
        /// </summary>
        internal static AttributeGroup DeserializeGroup(string xmlString)
        {
            // Only the leading underscore of TypeName values is removed: a value "A_B" comes back
            // as "A_B".
            string xqXml = RemoveLeadingChar(xmlString);
            
            // A new serializer is made on each call. The XML root must be the element
            // XmlSerializer maps to AttributeGroup, otherwise Deserialize throws
            // InvalidOperationException.
            XmlSerializer serializer = new XmlSerializer(typeof(AttributeGroup));
           
            // The cleaned string is re-encoded as UTF-8 bytes. RemoveLeadingChar returns it
            // without an XML declaration, so no conflicting encoding attribute is present in the
            // text.
            MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xqXml));
            // Prohibiting DTD processing makes any DOCTYPE in the input raise an exception instead
            // of being processed. RemoveLeadingChar has already parsed the text under the same
            // setting.
            XmlReader reader = new XmlTextReader(memoryStream) { DtdProcessing = DtdProcessing.Prohibit };
            AttributeGroup deserializedGroup = (AttributeGroup) serializer.Deserialize(reader);

            memoryStream.Close();

            return deserializedGroup;
        }

        /// <summary>
        /// Turns an AttributeGroup into a single XML string with no declaration and no xmlns
        /// attributes for xsi and xsd. This is the form that the Parse methods and
        /// InsertLeadingChar read back with XElement.Parse.
        /// </summary>
        internal static string SerializeGroup(AttributeGroup attGroup)
        {
          
            string validateData = string.Empty;
            
            XmlSerializer serializer = new XmlSerializer(typeof(AttributeGroup));
            XmlSerializerNamespaces emptyNamespaces = new XmlSerializerNamespaces();
          
            // Registering the empty prefix with an empty namespace is the XmlSerializer idiom that
            // stops it from writing the default xmlns:xsi and xmlns:xsd declarations on the root.
            emptyNamespaces.Add(string.Empty, string.Empty);            

            // Without this setting the string would start with an XML declaration naming utf-16,
            // the StringWriter's encoding, which would not match the UTF-8 bytes the deserializers
            // build from it.
            XmlWriterSettings settings = new XmlWriterSettings() {OmitXmlDeclaration = true};

            using (StringWriter  memoryStream = new StringWriter ()) {

                // Indent is left at its default of false, so the output is written on one line.
                XmlWriter writer = XmlWriter.Create(memoryStream, settings);

                serializer.Serialize(writer, attGroup, emptyNamespaces);

                validateData = memoryStream.ToString();
                memoryStream.Close();
            }   

            return validateData;
        }

        /// <summary>
        /// Same rules as DeserializeGroup, for a single AttributeQuantity: the leading underscore
        /// of TypeName values is removed before parsing and DTDs are rejected.
        /// </summary>
        internal static AttributeQuantity DeserializeQuantity(string xmlString)
        {
            // Runs the same TypeName underscore strip as DeserializeGroup, so a TypeName value
            // "_Colour" is read back as "Colour".
            string xqXml = RemoveLeadingChar(xmlString);

            XmlSerializer serializer = new XmlSerializer(typeof(AttributeQuantity));

            MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xqXml));
            XmlReader reader = new XmlTextReader(memoryStream) { DtdProcessing = DtdProcessing.Prohibit };
            AttributeQuantity deserializedQty = (AttributeQuantity) serializer.Deserialize(reader);
            
            memoryStream.Close();

            return deserializedQty;
        }

        /// <summary>
        /// Removes one leading underscore from each TypeName value. DTDs are rejected.
        /// </summary>
        private static string RemoveLeadingChar(string xmlString)
        {
            XElement root;
            // With DTD processing prohibited, a DOCTYPE throws XmlException before any element is
            // loaded.
            XmlReaderSettings readerSettings = new XmlReaderSettings() { DtdProcessing = DtdProcessing.Prohibit };
            using (XmlReader reader = XmlReader.Create(new StringReader(xmlString), readerSettings))
            {
                // PreserveWhitespace keeps whitespace-only text nodes, and DisableFormatting below
                // adds no indentation, so the layout of the input survives the round trip.
                root = XElement.Load(reader, LoadOptions.PreserveWhitespace);
            }

            // DescendantsAndSelf matches a TypeName element at any depth, including the root
            // itself. This is wider than InsertLeadingChar, which prefixes only TypeName children
            // of nested Attribute elements.
            foreach (var el in root.DescendantsAndSelf("TypeName"))
            {
                // Only one character is taken off: "__Grade" becomes "_Grade", and "Grade" is left
                // as it is.
                if (el.Value.StartsWith("_"))
                {
                    // Setting Value replaces the element's content with a single text node.
                    el.Value = el.Value.Substring(1);
                }
            }

            // DisableFormatting writes the tree without added indentation. The result carries no
            // XML declaration.
            return root.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Same as SerializeGroup for a single AttributeQuantity: the returned string has no XML
        /// declaration and no xsi/xsd namespace declarations.
        /// </summary>
        internal static string SerializeQuantity(AttributeQuantity attQuantity)
        {

            string validateData = string.Empty;

            XmlSerializer serializer = new XmlSerializer(typeof(AttributeQuantity));
            XmlSerializerNamespaces emptyNamespaces = new XmlSerializerNamespaces();

            emptyNamespaces.Add(string.Empty, string.Empty);

            XmlWriterSettings settings = new XmlWriterSettings() { OmitXmlDeclaration = true };

            using (StringWriter memoryStream = new StringWriter())
            {

                XmlWriter writer = XmlWriter.Create(memoryStream, settings);

                serializer.Serialize(writer, attQuantity, emptyNamespaces);

                validateData = memoryStream.ToString();
                memoryStream.Close();
            }

            return validateData;
        }

        /// <summary>
        /// Builds line-level attribute XML. AttributesHelper converts the group and its transaction
        /// quantities, and ParseAttributeTxQuantity strips zero Qty/TotalQty values and attribute
        /// flags from the result. JobLineAttribute and OrderDetailAttribute run the identical
        /// steps.
        /// </summary>
        internal static string IBTLineAttribute(AttributeGroup group, AttributeTxQuantityGroupCollection txQuantityGroup,
                                                QuantitySource source, QuantityGroupType groupType)
        {
            object txQtyForXML = AttributesHelper.AttributeTxQuantityGroupToXml(group, txQuantityGroup, source, groupType);
            // The helper's result is typed object; the as-cast yields null when it is not an
            // AttributeGroup.
            string xqXml =  SerializeGroup(txQtyForXML as AttributeGroup);
            return ParseAttributeTxQuantity(xqXml, XMLParseType.AttributeTxQuantityGroup);
        }

        /// <summary>
        /// Item-level variant. The XML is trimmed with the AttributeQuantityGroup rules instead of
        /// the transaction-quantity ones, and it takes an IBTAction in place of a source and group
        /// type.
        /// </summary>
        internal static string IBTItemAttribute(AttributeGroup group, AttributeTxQuantityGroupCollection txQuantityGroup, IBTAction ibtAction)
        {          
            object txQtyForXML = AttributesHelper.IBTItemAttributeQuantity(group, txQuantityGroup, ibtAction);
            string xqXml = SerializeGroup(txQtyForXML as AttributeGroup);
            return ParseAttributeQuantity(xqXml, XMLParseType.AttributeQuantityGroup);
        }

        internal static string JobLineAttribute(AttributeGroup group, AttributeTxQuantityGroupCollection txQuantityGroup,
                                                QuantitySource source, QuantityGroupType groupType)
        {
            object txQtyForXML = AttributesHelper.AttributeTxQuantityGroupToXml(group, txQuantityGroup, source, groupType);
            string xqXml = SerializeGroup(txQtyForXML as AttributeGroup);
            return ParseAttributeTxQuantity(xqXml, XMLParseType.AttributeTxQuantityGroup);
        }

        /// <summary>
        /// Same as IBTItemAttribute without an IBTAction, using the job-item quantity builder.
        /// </summary>
        internal static string JobItemAttribute(AttributeGroup group, AttributeTxQuantityGroupCollection txQuantityGroup)
        {
            object txQtyForXML = AttributesHelper.JobItemAttributeQuantity(group, txQuantityGroup);
            string xqXml = SerializeGroup(txQtyForXML as AttributeGroup);
            return ParseAttributeQuantity(xqXml, XMLParseType.AttributeQuantityGroup);
        }

        internal static string OrderDetailAttribute(AttributeGroup group, AttributeTxQuantityGroupCollection txQuantityGroup,
                                                QuantitySource source, QuantityGroupType groupType)
        {
            object txQtyForXML = AttributesHelper.AttributeTxQuantityGroupToXml(group, txQuantityGroup, source, groupType);
            string xqXml = SerializeGroup(txQtyForXML as AttributeGroup);
            return ParseAttributeTxQuantity(xqXml, XMLParseType.AttributeTxQuantityGroup);
        }
        /// <summary>
        /// Same steps as the line-level methods, except that the trimmed string is handed to
        /// Utils.StringToSqlXML so it can be passed on as an SqlXml value.
        /// </summary>
        internal static SqlXml InventoryTransactionAttribute(AttributeGroup group, AttributeTxQuantityGroupCollection txQuantityGroup,
                                                QuantitySource source, QuantityGroupType groupType)
        {
            object txQtyForXML = AttributesHelper.AttributeTxQuantityGroupToXml(group, txQuantityGroup, source, groupType);
            string xqXml = SerializeGroup(txQtyForXML as AttributeGroup);

            string ivXml = ParseAttributeTxQuantity(xqXml, XMLParseType.AttributeTxQuantityGroup);

            return Utils.StringToSqlXML(ivXml);
        }

        /// <summary>
        /// Differs from InventoryTransactionAttribute only in building the group with
        /// AttributeTxQuantityGroupToXmlInverse.
        /// </summary>
        internal static SqlXml InventoryTransactionAttributeInverse(AttributeGroup group, AttributeTxQuantityGroupCollection txQuantityGroup,
                                                QuantitySource source, QuantityGroupType groupType)
        {
            object txQtyForXML = AttributesHelper.AttributeTxQuantityGroupToXmlInverse(group, txQuantityGroup, source, groupType);
            string xqXml = SerializeGroup(txQtyForXML as AttributeGroup);

            string ivXml = ParseAttributeTxQuantity(xqXml, XMLParseType.AttributeTxQuantityGroup);
            
            return Utils.StringToSqlXML(ivXml);
        }

        /// <summary>
        /// Trims quantity XML. xmlObject must be a string, or the cast throws InvalidCastException.
        /// parseType chooses whether group totals are cleaned as well as per-quantity values. Any
        /// other parseType returns the input re-serialized but otherwise unchanged.
        /// </summary>
        internal static string ParseAttributeQuantity(Object xmlObject, XMLParseType parseType)
        {
            // XElement.Parse throws XmlException on malformed text.
            XElement group = XElement.Parse((string)xmlObject);

            switch (parseType)
            {
               // In the group case, totals are checked on each AttributeQuantityGroup, quantities
               // on each AttributeQuantity under it, and flags on each Attribute under those.
               case XMLParseType.AttributeQuantityGroup:
                    // DescendantsAndSelf includes the root, so a document whose root is itself an
                    // AttributeQuantityGroup is handled.
                    foreach (var level1GroupElement in group.DescendantsAndSelf("AttributeQuantityGroup"))
                    {
                        // Only direct children with these names are tested, so a TotalQty element
                        // nested deeper is not touched by this pass.
                        List<string> level1QuantityGroupNames = new List<string>() { 
                            "TotalQtyOnHand", "TotalQtyOnSO", "TotalQtyOnPO", "TotalQtyReserved",                                                                                                                                               
							 "TotalQtyToDeliver", "TotalQtyJCWIP", "TotalQtyMFPWIP",                                                                                                                                                                                                            
							 "TotalQtyLastGrvCount", "TotalQtyIBTToIssue", "TotalQtyIBTToReceive", "TotalQtyIBTIssued","TotalQtyIBTReceived"
						};

                        for (int i = 0; i < level1QuantityGroupNames.Count; i++)
                        {
                            // The cast to double parses the text with XmlConvert. "0", "0.0" and
                            // "-0" all count as zero and are removed, "0.5" stays, and empty or
                            // non-numeric text throws FormatException.
                            IEnumerable<XElement> toDelTotalQty = from elemet in level1GroupElement.Elements(level1QuantityGroupNames[i])
                                where (double) elemet == 0
                                select elemet;
                            // The query is lazy: it is evaluated while this loop runs, and Remove
                            // detaches each match from level1GroupElement.
                            foreach (var el in toDelTotalQty)
                            {
                                el.Remove();
                            }

                        }
 
                        // Quantities anywhere below the group are visited, not just its direct
                        // children.
                        foreach (var level1QuantityElement in level1GroupElement.DescendantsAndSelf("AttributeQuantity"))
                        {
                            List<string> level1QuantityNames = new List<string>() { 
							"QtyOnHand", "QtyOnSO", "QtyOnPO", "QtyReserved",                                                                                                                                               
							 "QtyToDeliver", "QtyJCWIP", "QtyMFPWIP",                                                                                                                                                                                                            
							 "QtyLastGrvCount", "QtyIBTToIssue", "QtyIBTToReceive", "QtyIBTIssued","QtyIBTReceived"
						};


                            // Worked example: an AttributeQuantity holding QtyOnHand 0 and QtyOnSO
                            // 4 keeps only QtyOnSO.
                            for (int j = 0; j < level1QuantityNames.Count; j++)
                            {
                                IEnumerable<XElement> toDelTotalQty = from elemet in level1QuantityElement.Elements(level1QuantityNames[j])
                                    where (double) elemet == 0
                                    select elemet;
                                foreach (var el in toDelTotalQty)
                                {
                                    el.Remove();
                                }

                            }
                    

                            // The four listed children of an Attribute are removed whatever their
                            // value, so a TrackCost of true is dropped as well as one of false.
                            foreach (var level1AttributeElement in level1QuantityElement.DescendantsAndSelf("Attribute"))
                            {
                                List<string> level1AttributeNames =
                                    new List<string>()
                                        {
                                            "AttributeEntryType", "TrackBalances", "TrackQuantity", "TrackCost"
                                        };

                                for (int k = 0; k < level1AttributeNames.Count; k++)
                                {
                                    IEnumerable<XElement> toDel = from elemet in level1AttributeElement.Elements(level1AttributeNames[k])
                                        select elemet;
                                    foreach (var el in toDel)
                                    {
                                        el.Remove();
                                    }
                                }
                            }


                        }
                    }
                    break;
               // In the quantity case, the same per-quantity and Attribute rules apply to
               // AttributeQuantity elements found anywhere, with no TotalQty pass.
               case XMLParseType.AttributeQuantity:
                    foreach (var level1QuantityElement in group.DescendantsAndSelf("AttributeQuantity"))
                    {
                        List<string> level1QuantityNames = new List<string>() { 
							"QtyOnHand", "QtyOnSO", "QtyOnPO", "QtyReserved",                                                                                                                                               
							 "QtyToDeliver", "QtyJCWIP", "QtyMFPWIP",                                                                                                                                                                                                            
							 "QtyLastGrvCount", "QtyIBTToIssue", "QtyIBTToReceive", "QtyIBTIssued","QtyIBTReceived"
						};


                        for (int j = 0; j < level1QuantityNames.Count; j++)
                        {
                            IEnumerable<XElement> toDelTotalQty = from elemet in level1QuantityElement.Elements(level1QuantityNames[j])
                                where (double) elemet == 0
                                select elemet;
                            foreach (var el in toDelTotalQty)
                            {
                                el.Remove();
                            }

                        }
                    

                        foreach (var level1AttributeElement in level1QuantityElement.DescendantsAndSelf("Attribute"))
                        {
                            List<string> level1AttributeNames = new List<string>() { "AttributeEntryType", "TrackBalances", "TrackQuantity", "TrackCost" };

                            for (int k = 0; k < level1AttributeNames.Count; k++)
                            {
                                IEnumerable<XElement> toDel = from elemet in level1AttributeElement.Elements(level1AttributeNames[k])
                                    select elemet;
                                foreach (var el in toDel)
                                {
                                    el.Remove();
                                }
                            }
                        }
                    }
                    break;
                default:
                    break;
            }

            // ToString without options indents the output, unlike the DisableFormatting output of
            // RemoveLeadingChar.
            return group.ToString();
        }

        /// <summary>
        /// Transaction-quantity counterpart of ParseAttributeQuantity. It runs the same three-level
        /// trim over AttributeTxQuantityGroup, AttributeTxQuantity and Attribute, using the
        /// transaction Qty and TotalQty names. Any other parseType returns the input re-serialized.
        /// </summary>
        internal static string ParseAttributeTxQuantity(Object xmlObject, XMLParseType parseType)
        {
            XElement group = XElement.Parse((string)xmlObject);

            switch (parseType)
            {
                case XMLParseType.AttributeTxQuantityGroup:
                    foreach (var level1GroupElement in group.DescendantsAndSelf("AttributeTxQuantityGroup"))
                    {
                        // The zero test is the same numeric one as in ParseAttributeQuantity: a
                        // TotalQtyIn of "0.000" is removed and one of "1" is kept.
                        List<string> level1TxQuantityGroupNames =
                            new List<string>()
                                {
                                    "TotalQty", "TotalQtyPrevious", "TotalQtyToProcess", "TotalQtyLastProcessed",
                                    "TotalQtyProcessed",
                                    "TotalQtyReserved", "TotalQtyReservedPrevious", "TotalQtyDeliver",
                                    "TotalQtyForDeliver", "TotalQtyIn", "TotalQtyOut",
                                    "TotalQtyIssued", "TotalQtyReceived", "TotalQtyDamaged", "TotalQtyVariance",
                                    "TotalQtyOverDelivered", "TotalQtyOverDamaged", "TotalQtyRequired",
                                    "TotalQtyApproved"
                                };

                        for (int i = 0; i < level1TxQuantityGroupNames.Count; i++)
                        {
                            IEnumerable<XElement> toDelTotalQty = from elemet in level1GroupElement.Elements(level1TxQuantityGroupNames[i])
                                where (double) elemet == 0
                                select elemet;
                            foreach (var el in toDelTotalQty)
                            {
                                el.Remove();
                            }

                        }
                    

                        foreach (var level1TxQuantityElement in level1GroupElement.DescendantsAndSelf("AttributeTxQuantity"))
                        {
                            List<string> level1TxQuantityNames =
                                new List<string>()
                                    {
                                        "Qty", "QtyPrevious", "QtyToProcess", "QtyLastProcessed", "QtyProcessed",
                                        "QtyReserved", "QtyReservedPrevious", "QtyDeliver", "QtyForDeliver",
                                        "QtyIn", "QtyOut",
                                        "QtyIssued", "QtyReceived", "QtyDamaged", "QtyVariance", "QtyOverDelivered",
                                        "QtyOverDamaged",
                                        "QtyRequired", "QtyApproved"
                                    };

                            for (int j = 0; j < level1TxQuantityNames.Count; j++)
                            {
                                IEnumerable<XElement> toDelTotalQty = from elemet in level1TxQuantityElement.Elements(level1TxQuantityNames[j])
                                    where (double) elemet == 0
                                    select elemet;
                                foreach (var el in toDelTotalQty)
                                {
                                    el.Remove();
                                }

                            }
                        

                            // The four flag children are removed from Attribute elements beneath
                            // each transaction quantity, regardless of their value.
                            foreach (var level1AttributeElement in level1TxQuantityElement.DescendantsAndSelf("Attribute"))
                            {
                                List<string> level1AttributeNames = new List<string>() { "AttributeEntryType", "TrackBalances", "TrackQuantity", "TrackCost" };

                                for (int k = 0; k < level1AttributeNames.Count; k++)
                                {
                                    IEnumerable<XElement> toDel = from elemet in level1AttributeElement.Elements(level1AttributeNames[k])
                                        select elemet;
                                    foreach (var el in toDel)
                                    {
                                        el.Remove();
                                    }
                                }
                            }

                        }
                    }
                    break;
                // This case handles XML that holds AttributeTxQuantity elements without a group,
                // so no TotalQty pass runs.
                case XMLParseType.AttributeTxQuantity:
                    foreach (var level1TxQuantityElement in group.DescendantsAndSelf("AttributeTxQuantity"))
                    {
                        List<string> level1TxQuantityNames = new List<string>() { "Qty", "QtyPrevious", "QtyToProcess", "QtyLastProcessed", "QtyProcessed",
                                "QtyReserved", "QtyReservedPrevious", "QtyDeliver", "QtyForDeliver", "QtyIn", "QtyOut", 
                                "QtyIssued", "QtyReceived", "QtyDamaged", "QtyVariance", "QtyOverDelivered", "QtyOverDamaged", 
                                "QtyRequired", "QtyApproved"};

                        for (int j = 0; j < level1TxQuantityNames.Count; j++)
                        {
                            IEnumerable<XElement> toDelTotalQty = from elemet in level1TxQuantityElement.Elements(level1TxQuantityNames[j])
                                where (double) elemet == 0
                                select elemet;
                            foreach (var el in toDelTotalQty)
                            {
                                el.Remove();
                            }

                        }
                    

                        foreach (var level1AttributeElement in level1TxQuantityElement.DescendantsAndSelf("Attribute"))
                        {
                            List<string> level1AttributeNames = new List<string>() { "AttributeEntryType", "TrackBalances", "TrackQuantity", "TrackCost" };

                            for (int k = 0; k < level1AttributeNames.Count; k++)
                            {
                                IEnumerable<XElement> toDel = from elemet in level1AttributeElement.Elements(level1AttributeNames[k])
                                    select elemet;
                                foreach (var el in toDel)
                                {
                                    el.Remove();
                                }
                            }
                        }

                    }
                    break;
                default:
                    break;
            }

            return group.ToString();
        }

        /// <summary>
        /// Marks attribute type names. xmlObject must be a string, and only TypeName children of
        /// Attribute elements nested in an AttributeQuantity inside an AttributeQuantityGroup get
        /// an underscore prefix.
        /// </summary>
        internal static string InsertLeadingChar(Object xmlObject)
        {
            XElement group = XElement.Parse((string)xmlObject);

            // Only the first character of this string is compared below, while the whole string is
            // prepended.
            string str = "_";

            // Each DescendantsAndSelf call starts from the previous level, so a TypeName outside
            // this group/quantity/attribute nesting keeps its value.
            foreach (var level1GroupElement in group.DescendantsAndSelf("AttributeQuantityGroup"))
            {
                foreach (var level1QuantityElement in level1GroupElement.DescendantsAndSelf("AttributeQuantity"))
                {
                    foreach (var level1AttributeElement in level1QuantityElement.DescendantsAndSelf("Attribute"))
                    {
                        List<string> level1AttributeNames = new List<string>() { "TypeName"};

                        for (int k = 0; k < level1AttributeNames.Count; k++)
                        {
                            IEnumerable<XElement> toAdd = from elemet in level1AttributeElement.Elements(level1AttributeNames[k])
                                select elemet;
                            // A value that already starts with "_" is not prefixed again: "Grade"
                            // becomes "_Grade" and "_Grade" stays "_Grade", so repeated calls add
                            // at most one underscore.
                            foreach (var el in toAdd)
                            {
                                // An empty TypeName value also gets the prefix.
                                if (el.Value.Length == 0 || !(el.Value[0]).Equals(str[0]))
                                {
                                    el.Value = str + el.Value;
                                }
                            }
                        }
                    }
                }
            }

            // Returns indented XML. DeserializeGroup and DeserializeQuantity reverse the prefix
            // through RemoveLeadingChar.
            return group.ToString();
        }
    }
    
}
