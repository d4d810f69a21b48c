/*
 * Holds one answer's text and correct flag and moves them to and from XML, one child element per
 * property. ReadXml walks the children of the element it starts on until that element's own end
 * tag. Known children set their property, and any other child is read and dropped.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TorsaBex.Classes
{
    /// <summary>
    /// One answer to a trivia question; IsCorrect marks the right one.
    /// </summary>
    public class Answer : IXmlSerializable, ICloneable
    {
        /// <summary>
        /// Starts empty rather than null, so an answer read from XML without a Text child still
        /// gives a usable string.
        /// </summary>
        private string text = string.Empty;
        private bool isCorrect;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public bool IsCorrect
        {
            get { return isCorrect; }
            set { isCorrect = value; }
        }

        /// <summary>
        /// MemberwiseClone gives a shallow copy; both fields are a string and a bool, so changing
        /// the copy's properties leaves the original unchanged.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            reader.MoveToContent();
            // An empty element such as <Answer /> has no children; reading past it leaves the
            // caller's reader after this answer, with both properties left as they were.
            if (reader.IsEmptyElement) { reader.Read(); return; }
            // Kept so that only the closing tag of this same element ends the loop; closing tags
            // of other names are consumed and skipped.
            String objectName = reader.Name;
            reader.Read();
            while (true)
            {
                switch (reader.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:
                        // A value that Convert.ToBoolean cannot read, such as "yes", throws after
                        // the element is consumed; the exception is swallowed and IsCorrect keeps
                        // its old value.
                        try
                        {
                            if (reader.Name.Equals("Text"))
                                Text = reader.ReadElementContentAsString();
                            else if (reader.Name.Equals("IsCorrect"))
                                IsCorrect = Convert.ToBoolean(reader.ReadElementContentAsString());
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
                        // Text, whitespace and comment nodes are stepped over one at a time;
                        // running out of input ends reading without an error.
                        if (!reader.Read()) return;
                        break;
                }
            }
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // Writes only the child elements; the enclosing element and its name come from the
            // caller.
            writer.WriteElementString("Text", Text);
            // bool.ToString gives "True" or "False", which Convert.ToBoolean in ReadXml reads
            // back.
            writer.WriteElementString("IsCorrect", IsCorrect.ToString());
        }
    }
}
