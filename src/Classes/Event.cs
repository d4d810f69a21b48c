/*
 * Lets a game-data element be read past without keeping anything: ReadXml consumes the element and
 * everything up to its own end tag, and WriteXml writes nothing, so the caller's enclosing element
 * comes out empty.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TorsaBex.Classes
{
    /// <summary>
    /// The show the game data is made for. The app reads none of its fields, so reading skips
    /// them all and writing writes none.
    /// </summary>
    internal class Event : IXmlSerializable
    {
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            reader.MoveToContent();
            // An empty element is consumed, so the caller's reader stands just after it.
            if (reader.IsEmptyElement) { reader.Read(); return; }
            String objectName = reader.Name;
            reader.Read();
            while (true)
            {
                switch (reader.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:
                        // Each child's text is read and thrown away; the XmlReader throws on a
                        // child that itself holds elements, and nothing here catches that.
                        reader.ReadElementContentAsString();
                        break;
                    case System.Xml.XmlNodeType.EndElement:
                        if (reader.Name.Equals(objectName))
                        {
                            reader.ReadEndElement();
                            return;
                        }
                        else
                        {
                            reader.ReadEndElement();
                        }
                        break;
                    default:
                        if (!reader.Read()) return;
                        break;
                }
            }
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
        }
    }
}
