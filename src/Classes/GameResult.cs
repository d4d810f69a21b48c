/*
 * Holds a registered player's finished hunt (contest, contact details, birth date, completion time
 * and points) and moves it to and from XML, one child element per property. Reading uses the same
 * loop as the other game classes. Known children set their property, unknown ones are read and
 * dropped, and a child that fails to parse is logged while its property keeps its previous value.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TorsaBex.Classes
{
    /// <summary>
    /// A finished hunt of a registered player, kept in GameSave.XML.
    /// </summary>
    internal class GameResult : IXmlSerializable
    {
        /// <summary>
        /// The strings start empty so that a result read from XML with a missing element holds ""
        /// instead of null; dates stay DateTime.MinValue and numbers 0 in that case.
        /// </summary>
        public GameResult()
        {
            FirstName = string.Empty;
            LastName = string.Empty;
            Email = string.Empty;
            PostalCode = string.Empty;
        }

        public int ContestId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string PostalCode { get; set; }
        public DateTime BirthDate { get; set; }
        public DateTime DateCompleted { get; set; }
        public int TotalPoints { get; set; }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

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
                            // Names are matched exactly and case-sensitively, so they must stay
                            // the same as the element names WriteXml uses.
                            if (reader.Name.Equals("ContestId"))
                                ContestId = reader.ReadElementContentAsInt();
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
                            else if (reader.Name.Equals("DateCompleted"))
                                DateCompleted = Convert.ToDateTime(reader.ReadElementContentAsString());
                            else if (reader.Name.Equals("TotalPoints"))
                                TotalPoints = reader.ReadElementContentAsInt();
                            else reader.ReadElementContentAsString();
                        }
                        catch (Exception ex)
                        {
                            // Only this child is lost: the loop goes on with the following nodes,
                            // so one bad value, such as text in TotalPoints, does not stop the
                            // other fields from being read.
                            Utils.Log.WriteLog("GameResult.ReadXml Error: " + ex.Message);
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
                        // Text, whitespace and comment nodes are stepped over one at a time;
                        // reaching the end of input stops reading without an error.
                        if (!reader.Read()) return;
                        break;
                }
            }
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // ReadXml reads the numbers back with ReadElementContentAsInt, so plain digits as
            // int.ToString gives them are what it expects, e.g. "2" or "15".
            writer.WriteElementString("ContestId", ContestId.ToString());
            writer.WriteElementString("FirstName", FirstName);
            writer.WriteElementString("LastName", LastName);
            writer.WriteElementString("Email", Email);
            writer.WriteElementString("PostalCode", PostalCode);
            // The "o" round-trip format writes the full date and time, e.g.
            // "2001-02-03T04:05:06.0000000", in a culture-independent form that Convert.ToDateTime
            // in ReadXml parses back.
            writer.WriteElementString("BirthDate", BirthDate.ToString("o"));
            writer.WriteElementString("DateCompleted", DateCompleted.ToString("o"));
            writer.WriteElementString("TotalPoints", TotalPoints.ToString());
        }
    }
}
