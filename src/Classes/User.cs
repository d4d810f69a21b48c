/*
 * Holds a player's id, name, email, postal code and birth date. It reads and writes them as XML by
 * hand, using the same read-by-name loop as the other game types.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TorsaBex.Classes
{
    public class User : IXmlSerializable
    {
        /// <summary>
        /// Every string starts empty and BirthDate starts at DateTime.MaxValue. A User that is
        /// never filled in, or is read from XML that lacks those elements, therefore has no null
        /// fields.
        /// </summary>
        public User()
        {
            FirstName = string.Empty;
            LastName = string.Empty;
            Email = string.Empty;
            PostalCode = string.Empty;
            BirthDate = DateTime.MaxValue;
        }

        public int Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string PostalCode { get; set; }
        public DateTime BirthDate { get; set; }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads child elements by name in any order and discards unknown ones. If a value fails to
        /// parse, such as a non-numeric Id or an unreadable BirthDate, the catch swallows the error
        /// and the property keeps its earlier value. Reading stops after the wrapper's own end tag
        /// or at the end of the input.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            reader.MoveToContent();
            if (reader.IsEmptyElement) { reader.Read(); return; }
            String objectName = reader.Name;
            reader.Read();
            while (true)
            {
                switch (reader.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:
                        try
                        {
                            if (reader.Name.Equals("Id"))
                                Id = reader.ReadElementContentAsInt();
                            else if (reader.Name.Equals("FirstName"))
                                FirstName = reader.ReadElementContentAsString();
                            else if (reader.Name.Equals("LastName"))
                                LastName = reader.ReadElementContentAsString();
                            else if (reader.Name.Equals("Email"))
                                Email = reader.ReadElementContentAsString();
                            else if (reader.Name.Equals("PostalCode"))
                                PostalCode = reader.ReadElementContentAsString();
                            else if (reader.Name.Equals("BirthDate"))
                                BirthDate = Convert.ToDateTime(reader.ReadElementContentAsString());
                            else reader.ReadElementContentAsString();
                        }
                        catch
                        {

                        }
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

        /// <summary>
        /// Writes child elements only, and the caller adds the wrapper, as VelreniaGameSave does
        /// for CurrentUser. The element names match those ReadXml checks for.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteElementString("Id", Id.ToString());
            writer.WriteElementString("FirstName", FirstName);
            writer.WriteElementString("LastName", LastName);
            writer.WriteElementString("Email", Email);
            writer.WriteElementString("PostalCode", PostalCode);
            // Round-trip format, so it reads back the same whatever the culture.
            writer.WriteElementString("BirthDate", BirthDate.ToString("o"));
        }
    }
}
