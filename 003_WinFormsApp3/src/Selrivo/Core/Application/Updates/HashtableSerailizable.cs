using System;
using System.Collections;

using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Drawing;

namespace Selrivo.Core.Application.Updates
{
    // Class to implement a hashtable that can serialize and deserialize.
    // This class implements a standard IXmlSerializable interface.
    // The hashtable itself has key/value combinations which contain
    // objects that can be serailized to and deserialized from XML.
    // Throws exception if types cannot be serialized
    // to serialize the contents of the key/value pairs the same style is
    // used where the object is serialized, but since the types for the
    // key and vale can be pre-determined we need only serailize and read
    // the xml here
    public class HashtableSerailizable : Hashtable, IXmlSerializable
    {
        #region IXmlSerializable Members

        /// <summary>
        /// Returning null is allowed by IXmlSerializable and means no schema is offered for this
        /// type.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        // Read hashtable xml
        public void ReadXml(XmlReader reader)
        {
            // Are we on Xml element?
            reader.Read();

            // An empty dictionary is written as <dictionary />, with no closing tag to read.
            bool emptyDictionary = reader.IsEmptyElement;
            reader.ReadStartElement("dictionary");

            // Stops at the closing dictionary tag.
            while (!emptyDictionary && reader.NodeType != XmlNodeType.EndElement)
            {
                // Starting element
                reader.ReadStartElement("item");
                
                //the value of the key property determines the type
                //of the key and value and determines how serialize
                //the item
                object key = ReadUnknownElement("key", reader); 
                // Key must be read before value, matching the order WriteXml emits them.
                object val = ReadUnknownElement("value", reader); 

                // Ending element
                reader.ReadEndElement();

                // Skips whitespace between items so the loop test sees the next item or the
                // closing tag.
                reader.MoveToContent();

                // Add entry to hashtable
                Add(key, val);
            }

            // Ending element
            if (!emptyDictionary)
                reader.ReadEndElement();

            // Advance pass end tag
            reader.Read();
        }

        // Write hashtable xml
        public void WriteXml(XmlWriter writer)
        {
            // Add dictionary tag
            writer.WriteStartElement("dictionary");

            // Check each key
            foreach (object key in Keys)
            {
                object item = this[key];
                
                // Add element
                writer.WriteStartElement("item");

                //write the key out
                WriteUnknownElement("key", key, writer);

                //write the value out
                WriteUnknownElement("value", item, writer);
                
                // End primary entry
                writer.WriteEndElement();
            }

            // End dictionary
            writer.WriteEndElement();
        }

        private void WriteUnknownElement(string strName, object param, XmlWriter writer)
        {
            writer.WriteStartElement(strName);
            // The type attribute holds only the full type name, with no assembly, which
            // ReadUnknownElement uses to choose the serializer.
            writer.WriteAttributeString("type", param.GetType().ToString()); //write out the type of the object

            // A null key or value throws here, since its type cannot be taken; every value must
            // also be a type XmlSerializer accepts.
            XmlSerializer xmlSer = new XmlSerializer(param.GetType());
            xmlSer.Serialize(writer, param);

            writer.WriteEndElement();
        }

        private object ReadUnknownElement(string strName, XmlReader reader)
        {
            string strType = reader.GetAttribute("type");
            reader.ReadStartElement(strName);

            // the writer records names without assembly qualification, so
            // names are resolved only against the loaded core and calling
            // assemblies and never cause another assembly to be loaded
            // The type resolver is given so that Mono, which needs one for a name without an
            // assembly, resolves it the same way.
            Type t = Type.GetType(strType, assemblyName => null, (assembly, name, ignoreCase) => Type.GetType(name, false, ignoreCase));
            // Names outside the loaded core and calling assemblies come back null here, so the
            // local lookup gets a chance.
            if (t == null)
            {
                // A type that neither lookup knows leaves t null, and the XmlSerializer
                // constructor then throws.
                t = GetType(strType);
            }

             XmlSerializer xmlSer = new XmlSerializer(t);
            object param = xmlSer.Deserialize(reader);
            
            // Consumes the closing key or value tag so the caller sits on the next sibling.
            reader.ReadEndElement();

            return param;
        }

        //fallback for types that "Type.GetType(strType)" 
        //cannot resolve
        private Type GetType(string type)
        {
            // Only Point is mapped; any other unresolved name yields null.
            if (type == "System.Drawing.Point")
            {
                return typeof(Point);
            }

            return null;
        }

        
        #endregion
    }
}
