/*
 * Models one scavenger-hunt task: its clue, hint, question, QR code text, type, video file name
 * and list of answers. It can copy itself and read and write itself as XML by hand. Clone gives
 * the copy its own answer list, and CloneAndShuffle also puts the answers in random order but
 * keeps an "ALL OF THE ABOVE" answer last. ReadXml picks child elements by name, so their order
 * does not matter and unknown elements are skipped. ReadXml_Answers reads the nested Answers
 * wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using TorsaBex.Classes.Utils;

namespace TorsaBex.Classes
{
    public class Task : IXmlSerializable, ICloneable
    {        
        private string clue = string.Empty;
        private string hint = string.Empty;
        private string question = string.Empty;
        private string qrCode = string.Empty;        
        private TaskType type;
        private string videoFileName = string.Empty;
        private List<Answer> answers = new List<Answer>();

        public List<Answer> Answers
        {
            get { return answers; }
            set { answers = value; }
        }

        /// <summary>
        /// Scans the answers in list order and returns the text of the first one flagged IsCorrect.
        /// It returns an empty string when no answer is correct, when the list is empty, or on any
        /// exception such as a null list. Example: answers [B false, C true, D true] give "C".
        /// </summary>
        public string CorrectAnswerText
        {
            get
            {
                try
                {
                    for (int i = 0; i < answers.Count; i++)
                    {
                        if (answers[i].IsCorrect)
                            return answers[i].Text;
                    }
                    return string.Empty;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        public string Clue
        {
            get { return clue; }
            set { clue = value; }
        }

        public string Hint
        {
            get { return hint; }
            set { hint = value; }
        }
        public string QRCode
        {
            get { return qrCode; }
            set { qrCode = value; }
        }

        public string Question
        {
            get { return question; }
            set { question = value; }
        }

        public TaskType Type
        {
            get { return type; }
            set { type = value; }
        }

        public string VideoFileName
        {
            get { return videoFileName; }
            set { videoFileName = value; }
        }

        /// <summary>
        /// MemberwiseClone is enough for the strings and the enum, but it would share the answers
        /// list. Replacing that list with Answer.Clone copies means that editing answers on the
        /// copy leaves this task's list alone.
        /// </summary>
        public object Clone()
        {
            Task task = (Task)MemberwiseClone();
            task.Answers = new List<Answer>();
            foreach (Answer answer in this.answers)
            {
                task.Answers.Add((Answer)answer.Clone());
            }
            return task;
        }

        /// <summary>
        /// Orders the answers by a fresh Guid per element, which gives a random order. It clones
        /// each answer into the copy, but holds back one whose text matches "ALL OF THE ABOVE"
        /// (ignoring case) and appends it last. Example: [A, B, All of the above, C] shuffled to
        /// [C, All of the above, A, B] becomes [C, A, B, All of the above].
        /// </summary>
        public object CloneAndShuffle()
        {
            Task task = (Task)MemberwiseClone();
            task.Answers = new List<Answer>();
            Answer allOfTheAbove = null;
            var tempAnswers = answers.Select(a => a).OrderBy(x => Guid.NewGuid()).ToList();
            foreach (Answer answer in tempAnswers)
            {
                if (answer.Text.Equals("ALL OF THE ABOVE", StringComparison.OrdinalIgnoreCase))
                {
                    allOfTheAbove = (Answer)answer.Clone();
                }
                else
                {
                    task.Answers.Add((Answer)answer.Clone());
                }
            }
            if (allOfTheAbove != null) task.Answers.Add(allOfTheAbove);
            return task;
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Expects the reader on the task's wrapper element. An empty wrapper is consumed and
        /// leaves every field as it was. Otherwise the wrapper's name is remembered so the loop can
        /// tell its closing tag from nested ones.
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
                    // ReadElementContentAsString reads each child and moves past its end tag, and
                    // unknown children are read and discarded the same way. Exceptions are
                    // swallowed, so an unknown Type name leaves Type unchanged.
                    case System.Xml.XmlNodeType.Element:
                        try
                        {
                            if (reader.Name.Equals("Answers"))
                                ReadXml_Answers(reader);                            
                            else if (reader.Name.Equals("Clue"))
                                Clue = reader.ReadElementContentAsString();
                            else if (reader.Name.Equals("Hint"))
                                Hint = reader.ReadElementContentAsString();
                            else if (reader.Name.Equals("QRCode"))
                                QRCode = reader.ReadElementContentAsString();
                            else if (reader.Name.Equals("Question"))
                                Question = reader.ReadElementContentAsString();                            
                            else if (reader.Name.Equals("Type"))
                                Type = (TaskType)Enum.Parse(typeof(TaskType), reader.ReadElementContentAsString(), true);
                            else if (reader.Name.Equals("VideoFileName"))
                                VideoFileName = reader.ReadElementContentAsString();
                            else reader.ReadElementContentAsString();
                        }
                        catch  
                        {

                        }
                        break;
                    // Closing the wrapper ends the read with the reader placed after it. Any other
                    // end tag is consumed and the loop continues.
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
        /// Writes child elements only, and the caller supplies the surrounding Task element. Type
        /// is written by enum name, which ReadXml parses back ignoring case. Answers is left out
        /// when the list is empty, and each answer is wrapped in an Answer element around what
        /// Answer.WriteXml writes.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteElementString("Clue", Clue);
            writer.WriteElementString("Hint", Hint);
            writer.WriteElementString("QRCode", QRCode);
            writer.WriteElementString("Question", Question);            
            writer.WriteElementString("Type", Type.ToString());
            writer.WriteElementString("VideoFileName", VideoFileName);
            if (answers != null && answers.Count > 0)
            {
                writer.WriteStartElement("Answers");
                foreach (Answer answer in answers)
                {
                    writer.WriteStartElement("Answer");
                    answer.WriteXml(writer);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Called with the reader on the Answers start tag. Each Answer child goes to a new
        /// Answer's ReadXml and is appended, so reading twice into one task doubles the list.
        /// Returns after the closing Answers tag, leaving the reader on the next sibling for the
        /// caller's loop.
        /// </summary>
        private void ReadXml_Answers(System.Xml.XmlReader reader)
        {
            reader.MoveToContent();
            reader.Read();
            while (true)
            {
                switch (reader.NodeType)
                {
                    case System.Xml.XmlNodeType.Element:
                        try
                        {
                            if (reader.Name.Equals("Answer"))
                            {
                                Answer answer = new Answer();
                                answer.ReadXml(reader);
                                answers.Add(answer);
                            }
                            else reader.ReadElementContentAsString();
                        }
                        catch
                        {

                        }
                        break;
                    case System.Xml.XmlNodeType.EndElement:
                        if (reader.Name.Equals("Answers"))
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
    }
}
