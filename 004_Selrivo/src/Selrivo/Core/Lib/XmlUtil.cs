/*
 * Deserializes an XML text into a T with a new XmlSerializer for T; malformed or mismatched XML
 * throws.
 */
using System.IO;
using System.Xml.Serialization;

namespace Selrivo.Core.Lib
{
    public static class XmlUtil
    {
        public static T ConvertXmlToModel<T>(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
