/*
 * Reads and writes an Operations entry as XML by hand through IXmlSerializable, walking its public
 * properties by reflection. WriteXml emits value-type properties as elements and emits the
 * interface-typed Operation as an element that carries its runtime type name plus ID and Name
 * children. ReadXml matches child elements to properties by name and picks a conversion by
 * property kind. ReadClass and Convert rebuild the Operation object from its children. Null
 * Nullable values are written as empty elements and read back as null.
 */
using System;
using System.Reflection;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace PassportMU.Domain
{
    [Serializable]
    public class Operations : IXmlSerializable
    {
        /// <summary>
        /// XmlIgnore has no effect on the custom WriteXml and ReadXml, which pick properties by
        /// reflection, so ID is still written and read.
        /// </summary>
        [XmlIgnore]
        public int ID { get; set; }
        public IOperation Operation { get; set; }

        [XmlIgnore]
        public string OperationName
        {
            get { return PassportLpu.ReturnNameFromDictionary<IOperation>(Operation); }
        }
        public Nullable<double> CountOper { get; set; }
        public DateTime OperationDate { get; set; }

        /// <summary>
        /// No schema is supplied; the XML shape is set by WriteXml and ReadXml.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }
        #region Read_IXmlSerializable
        /// <summary>
        /// Starts on the wrapper element and steps into its children. For each element whose name
        /// matches a public property, it reads a value by property kind and assigns it; the element
        /// order does not matter. Elements named Role or Active are skipped, and any other
        /// unmatched node ends the loop. Any failure is rethrown as a plain Exception whose message
        /// is the full text of the original error.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            try
            {
            string nodeName = reader.Name;
            PropertyInfo[] properties = this.GetType().GetProperties();
            reader.Read();

            while (!reader.EOF)
            {
                object value = null;
                PropertyInfo prop = properties.SingleOrDefault(p => p.Name == reader.Name);
                if (prop != null && reader.NodeType != XmlNodeType.EndElement)
                {
                    string attrValue = reader.GetAttribute("type");
                    if (prop.PropertyType.IsInterface)
                    {
                        Type objType;
                        // An empty element is a null Operation. A missing type attribute is read
                        // as LicsOperation; every other value is read as DBedOperation.
                        if (attrValue == null ||
                            attrValue == "PassportMU.Domain.LicsOperation")
                        {
                            objType = typeof(LicsOperation);
                        }
                        else
                        {
                            objType = typeof(DBedOperation);
                        }
                        // An empty element leaves value null, so Operation is set to null; a
                        // non-empty one is built by ReadClass from its ID and Name children.
                        if (reader.IsEmptyElement)
                            reader.Skip();
                        else if (reader.NodeType == XmlNodeType.Element)
                            value = ReadClass(reader, objType);
                    }
                    else if (prop.PropertyType.IsValueType)
                    {
                        // Matches any Nullable<T> by its generic name. Empty text, which WriteXml
                        // emits for null, becomes null. Other text becomes a double, or an int for
                        // a property named InternetID, so the text 2.5 sets CountOper to 2.5.
                        // ToString in WriteXml and Double.Parse here both follow the current
                        // culture.
                        if (prop.PropertyType.Name.Equals(typeof(Nullable<>).Name))
                        {
                            value = reader.ReadElementContentAsObject();
                            if ((string)value == string.Empty)
                                value = null;
                            else if (value.GetType().Equals(typeof(string)) && prop.Name.Equals("InternetID"))
                            {
                                value = System.Convert.ToInt32(value);
                            }
                            else
                                value = Double.Parse((string)value);
                        }
                        else if (prop.PropertyType.Equals(typeof(Guid)))
                        {
                            // The stored text is discarded and a new Guid is created, so a Guid
                            // property does not keep its written value across a read.
                            reader.ReadElementContentAsString();
                            value = Guid.NewGuid();
                        }
                        else
                        {
                            // Other value types, such as OperationDate and ID, are read as the
                            // property's own type; WriteValue writes them in the matching XML
                            // format.
                            value = reader.ReadElementContentAs(prop.PropertyType, null);
                        }
                    }
                    else if (prop.PropertyType.Equals(typeof(string)))
                    {
                        value = reader.ReadElementContentAsString();
                    }
                    else if (prop.PropertyType.IsClass && !prop.PropertyType.Equals(typeof(string)))
                    {
                        value = ReadClass(reader, prop.PropertyType);
                    }
                    prop.SetValue(this, value, null);
                }
                else
                {
                    if (!reader.Name.Equals("Role") && !reader.Name.Equals("Active"))
                        break;
                    else
                        reader.Skip();
                }
                // After a value is read, the reader may sit on a closing tag. The wrapper's own
                // closing tag is consumed so the caller's reader continues past this element;
                // other closing tags are stepped over.
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    if (reader.Name == nodeName)
                    {
                        reader.ReadEndElement();
                        break;
                    }
                    else
                        reader.Read();
                }
            }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        #endregion
        #region Write_IXmlSerializable
        /// <summary>
        /// Writes each public property as a child element according to its kind. Guid is written as
        /// text, Nullable&lt;T&gt; as its value or as empty text when null, other value types
        /// through WriteValue, and the interface-typed Operation as an element with a type
        /// attribute and ID and Name children. String properties such as OperationName are not
        /// written. A null Operation gives an empty element, which ReadXml reads back as null.
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            PropertyInfo[] myPropertyInfo = this.GetType().GetProperties();
            foreach (PropertyInfo prop in myPropertyInfo)
            {
                if (prop.PropertyType.IsValueType)
                {
                    if (prop.PropertyType == typeof(Guid))
                    {
                        writer.WriteElementString(prop.Name, prop.GetValue(this, null).ToString());
                    }
                    else if (prop.PropertyType.Name.Equals(typeof(Nullable<>).Name))
                    {
                        object value = prop.GetValue(this, null);
                        if (value == null)
                            value = String.Empty;
                        writer.WriteElementString(prop.Name, value.ToString());
                    }
                    else
                    {
                        writer.WriteStartElement(prop.Name);
                        writer.WriteValue(prop.GetValue(this, null));
                        writer.WriteEndElement();
                    }

                }
                else if (prop.PropertyType.IsInterface)
                {
                    writer.WriteStartElement(prop.Name);
                    object value = prop.GetValue(this, null);
                    if (value != null)
                    {
                        // ReadXml tests this full type name: only the LicsOperation name is
                        // matched there, and any other value is read back as DBedOperation.
                        string type = value.GetType().FullName;
                        writer.WriteAttributeString("type", type);
                        // ID and Name are taken from Operation directly; ConvertToString turns a
                        // null Name into an empty string.
                        writer.WriteElementString("ID", ConvertToString(Operation.ID.ToString()));
                        writer.WriteElementString("Name", ConvertToString(Operation.Name));
                    }
                    writer.WriteEndElement();
                }
            }
        }
        #endregion

        #region Static methods
        public static string ConvertToString(object value)
        {
            if (value == null)
                return String.Empty;
            return value.ToString();
        }
        /// <summary>
        /// Turns element text into the target property type. For Nullable&lt;T&gt;, null or empty
        /// text gives null and other text converts to T, so "12" for decimal? gives 12m. Other
        /// targets go straight to System.Convert.ChangeType, which follows the current culture.
        /// </summary>
        private static object Convert(object source, Type destinationType)
        {
            if (destinationType == null)
                throw new ArgumentNullException("destinationType");

            if (destinationType.IsGenericType && destinationType.GetGenericTypeDefinition().Equals(typeof(System.Nullable<>)))
            {
                if (source == null || (string)source == String.Empty)
                    return null;
                // It's a nullable type, and not null, so that the 
                // behavior is same as if it was a mandatory type
                // we get the instance of the underlying type
                // by calling Nullable.GetUnderlyingType
                destinationType = Nullable.GetUnderlyingType(destinationType);
            }

            return System.Convert.ChangeType(source, destinationType);
        }

        /// <summary>
        /// Creates an object of the given type through its parameterless constructor and fills each
        /// property whose name matches a child element, converting the text with Convert. It starts
        /// on the opening tag and records its name and depth. It stops once the reader climbs back
        /// to that depth, or when it reaches the matching closing tag, which it consumes.
        /// </summary>
        private static object ReadClass(XmlReader reader, Type type)
        {
            string nodeName = reader.Name;
            int depth = reader.Depth;
            PropertyInfo[] properties = type.GetProperties();
            object obj = Activator.CreateInstance(type);
            reader.Read();
            while (reader.Depth > depth)
            {
                foreach (PropertyInfo property in properties)
                {
                    if (property.Name == reader.Name)
                    {
                        object objectValue = reader.ReadElementContentAsObject();
                        object convertedValue = Convert(objectValue, property.PropertyType);
                        obj.GetType().GetProperty(property.Name).SetValue(obj, convertedValue, null);
                    }
                }
                reader.Read();
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    if (reader.Name == nodeName)
                    {
                        reader.ReadEndElement();
                        break;
                    }
                    else 
                        reader.Read();
                }
            }
            return obj;
        }
        /// <summary>
        /// Reads one element by property kind, as ReadXml does: raw text for Nullable&lt;T&gt;
        /// (null when empty), a new Guid for Guid, and the property's own type otherwise. Nullable
        /// text is returned as a string and is not converted to a number.
        /// </summary>
        public object ReadInt(PropertyInfo prop, XmlReader reader)
        {
            object value = null;
            if (prop.PropertyType.Name.Equals(typeof(Nullable<>).Name))
            {
                value = reader.ReadElementContentAsObject();
                if ((string)value == string.Empty)
                    value = null;
            }
            else if (prop.PropertyType.Equals(typeof(Guid)))
            {
                reader.ReadElementContentAsString();
                value = Guid.NewGuid();
            }
            else
            {
                value = reader.ReadElementContentAs(prop.PropertyType, null);
            }
            return value;
        }
        #endregion

    }
}
