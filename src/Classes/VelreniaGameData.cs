/*
 * Holds the game's configuration: service URL and public key, FacebookApplicationID, contest id,
 * version number, an optional Event and the list of scavenger tasks. It is filled either by
 * ReadXml or by GenerateDemoData with placeholder values. IsValid runs Validate again on each
 * access. GenerateNewScavengerHunt turns the task list into a new hunt of copied tasks with
 * shuffled answers. ReadXml and WriteXml use the same element names, and the version uses the
 * invariant culture both ways so it reads back the same under any locale.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using TorsaBex.Classes.Utils;

namespace TorsaBex.Classes
{
    internal class VelreniaGameData : IXmlSerializable
    {
        private string facebookApplicationID = string.Empty;
        /// <summary>
        /// Starts non-empty, so a newly built instance passes Validate's URL check. XML or
        /// GenerateDemoData overwrite it.
        /// </summary>
        private string gameServiceURL = "http://www.gameservice.example/TorsaBex";
        private string gameServicePublicKey = string.Empty;
        /// <summary>
        /// Stays non-null unless the Tasks setter assigns null. ReadXml_Tasks appends to it, so a
        /// new instance holds exactly the tasks it reads.
        /// </summary>
        private List<Task> scavengerTasks = new List<Task>();
        private Event velreniaEvent;
        /// <summary>
        /// VelreniaGameManager compares this number to choose between bundled, local and downloaded
        /// data, and the higher valid version wins.
        /// </summary>
        private float versionNumber;

        /// <summary>
        /// Computed on every read, so changes made through the setters show up at once.
        /// </summary>
        public bool IsValid
        {
            get { return Validate(); }
        }

        public string FacebookApplicationID
        {
            get { return facebookApplicationID; }
            set { facebookApplicationID = value; }
        }

        public string GameServiceURL
        {
            get { return gameServiceURL; }
            set { gameServiceURL = value; }
        }

        public string GameServicePublicKey
        {
            get { return gameServicePublicKey; }
            set { gameServicePublicKey = value; }
        }

        public Event VelreniaEvent
        {
            get { return velreniaEvent; }
            set { velreniaEvent = value; }
        }
        public List<Task> Tasks
        {
            get { return scavengerTasks; }
            set { scavengerTasks = value; }
        }
        public float VersionNumber
        {
            get { return versionNumber; }
            set { versionNumber = value; }
        }

        public int ContestId { get; set; }

        /// <summary>
        /// Sets the version to 0 and replaces the ID, service URL, key and task list with
        /// placeholders, then adds ten demo tasks. The first is a PhotoShare task with no video and
        /// the rest are TriviaQuestion tasks. ContestId and the event are left as they were. With
        /// version 0, VelreniaGameManager replaces this data with any valid bundled or downloaded
        /// data whose version is higher. Errors are logged, not thrown, so a failure partway
        /// through keeps the tasks added so far.
        /// </summary>
        public void GenerateDemoData()
        {
            try
            {
                versionNumber = 0.0f;
                facebookApplicationID = "YOUR_FACEBOOK_APP_ID";
                gameServiceURL = "http://demo.gameservice.example/velrenia";
                gameServicePublicKey = "YOUR_GAME_SERVICE_PUBLIC_KEY";
                scavengerTasks = new List<Task>();

                scavengerTasks.Add(GenerateDemoTask("VELRENIA.CA", "http://www.carmaker.example", "", TaskType.PhotoShare));
                scavengerTasks.Add(GenerateDemoTask("BRZ 2015", "http://carmaker.example/WebPage.aspx?WebSiteID=282&WebPageID=19282&Range=BRZ&ModelYear=2015", "PercentExample.mp4", TaskType.TriviaQuestion));
                scavengerTasks.Add(GenerateDemoTask("CROSSTREK 2014", "http://carmaker.example/WebPage.aspx?WebSiteID=282&WebPageID=18734&Range=XV%20Crosstrek&ModelYear=2014", "FeatureChecklistExample.mp4", TaskType.TriviaQuestion));
                scavengerTasks.Add(GenerateDemoTask("FORESTER 2015", "http://carmaker.example/WebPage.aspx?WebSiteID=282&WebPageID=19198&Range=Forester&ModelYear=2015", "WheelIntroExample.mp4", TaskType.TriviaQuestion));
                scavengerTasks.Add(GenerateDemoTask("IMPREZA 2014", "http://carmaker.example/WebPage.aspx?WebSiteID=282&WebPageID=18680&Range=Impreza&ModelYear=2014", "ZeroLandfillExample.mp4", TaskType.TriviaQuestion));
                scavengerTasks.Add(GenerateDemoTask("LEGACY 2015", "http://carmaker.example/WebPage.aspx?WebSiteID=282&WebPageID=19394&Range=Legacy&ModelYear=2015", "PercentExample.3gp", TaskType.TriviaQuestion));
                scavengerTasks.Add(GenerateDemoTask("OUTBACK 2015", "http://carmaker.example/WebPage.aspx?WebSiteID=282&WebPageID=19453&Range=Outback&ModelYear=2015", "FeatureChecklistExample.3gp", TaskType.TriviaQuestion));
                scavengerTasks.Add(GenerateDemoTask("TRIBECA 2014", "http://carmaker.example/WebPage.aspx?WebSiteID=282&WebPageID=17852&Range=Tribeca&ModelYear=2014", "WheelIntroExample.3gp", TaskType.TriviaQuestion));
                scavengerTasks.Add(GenerateDemoTask("WRX 2015", "http://carmaker.example/WebPage.aspx?WebSiteID=282&WebPageID=19144&Range=WRX%20%26%20WRX%20STI&ModelYear=2015", "ZeroLandfillExample.3gp", TaskType.TriviaQuestion));
                scavengerTasks.Add(GenerateDemoTask("WHY BUY VELRENIA", "http://carmaker.example/WebPage.aspx?WebSiteID=282&WebPageID=16281", "", TaskType.TriviaQuestion));
            }
            catch (Exception ex)
            {
                Log.WriteLog("VelreniaGameData.GenerateDemoData Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Copies each task with CloneAndShuffle and adds them in stored order, so only the answer
        /// order differs between hunts and the stored tasks are never changed. Returns null after
        /// logging if anything throws, for example when the task list is null.
        /// </summary>
        public ScavengerHunt GenerateNewScavengerHunt()
        {
            try
            {
                ScavengerHunt scavengerHunt = new ScavengerHunt();
                var tasks = scavengerTasks.Select(t => t).ToList();
                foreach (var task in tasks)
                {
                    Task taskToAdd = (Task)task.CloneAndShuffle();
                    scavengerHunt.AddTask(taskToAdd);
                }
                return scavengerHunt;
            }
            catch (Exception ex)
            {
                Log.WriteLog("VelreniaGameData.GenerateNewScavengerHunt Error: " + ex.Message);
                return null;
            }
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Uses the same read-by-name loop as Task.ReadXml, but logs parse errors. An Event element
        /// replaces any existing event with a new one. VersionNumber is parsed with the invariant
        /// culture to match WriteXml, so "1.5" reads as 1.5 even where the comma is the decimal
        /// separator. Tasks are appended, not replaced.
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
                            if (reader.Name.Equals("Tasks"))
                                ReadXml_Tasks(reader);
                            else if (reader.Name.Equals("Event"))
                            {
                                velreniaEvent = new Event();
                                velreniaEvent.ReadXml(reader);
                            }
                            else if (reader.Name.Equals("ContestId"))
                                ContestId = reader.ReadElementContentAsInt();
                            else if (reader.Name.Equals("FacebookApplicationID"))
                                facebookApplicationID = reader.ReadElementContentAsString();
                            else if (reader.Name.Equals("GameServiceURL"))
                                gameServiceURL = reader.ReadElementContentAsString();
                            else if (reader.Name.Equals("GameServicePublicKey"))
                                gameServicePublicKey = reader.ReadElementContentAsString();
                            else if (reader.Name.Equals("VersionNumber"))
                                versionNumber = Convert.ToSingle(reader.ReadElementContentAsString(), CultureInfo.InvariantCulture);
                            else reader.ReadElementContentAsString();

                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog("VelreniaGameData.ReadXML Error: " + ex.Message);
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
        /// Writes the plain settings first, then Event only when it is set and Tasks only when the
        /// list is not empty. The caller supplies the root element. Each task is wrapped in a Task
        /// element, which is the name ReadXml_Tasks looks for.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteElementString("VersionNumber", VersionNumber.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString("ContestId", ContestId.ToString());
            writer.WriteElementString("FacebookApplicationID", FacebookApplicationID);
            writer.WriteElementString("GameServiceURL", GameServiceURL);
            writer.WriteElementString("GameServicePublicKey", GameServicePublicKey);
            if (velreniaEvent != null)
            {
                writer.WriteStartElement("Event");
                velreniaEvent.WriteXml(writer);
                writer.WriteEndElement();
            }
            if (scavengerTasks != null && scavengerTasks.Count > 0)
            {
                writer.WriteStartElement("Tasks");
                foreach (Task task in scavengerTasks)
                {
                    writer.WriteStartElement("Task");
                    task.WriteXml(writer);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Builds the clue, hint and question by appending " Clue", " Hint" and " Question" to the
        /// name. Only TriviaQuestion tasks get answers: four of them, numbered 1 to 4, with the
        /// first marked correct. Example: the name "T" gives the question "T Question" and the
        /// answers "T Question A1 Text" (correct) through "T Question A4 Text".
        /// </summary>
        private Task GenerateDemoTask(string taskName, string taskQRCode, string videoFileName, TaskType taskType)
        {
            Task task = new Task()
            {
                Clue = taskName + " Clue",
                Hint = taskName + " Hint",
                QRCode = taskQRCode,
                Question = taskName + " Question",
                Type = taskType,
                VideoFileName = videoFileName
            };
            if (task.Type == TaskType.TriviaQuestion)
            {
                for (int j = 1; j <= 4; j++)
                {
                    Answer answer = new Answer()
                    {
                        Text = task.Question + " A" + j.ToString() + " Text",
                        IsCorrect = (j == 1)
                    };
                    task.Answers.Add(answer);
                }
            }
            return task;
        }

        /// <summary>
        /// Called on the Tasks start tag. Each Task child is read by a new Task's ReadXml and
        /// appended, other children are discarded, and failures are logged one element at a time.
        /// Returns after the closing Tasks tag so the outer loop resumes on the next sibling.
        /// </summary>
        private void ReadXml_Tasks(System.Xml.XmlReader reader)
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
                            if (reader.Name.Equals("Task"))
                            {
                                Task task = new Task();
                                task.ReadXml(reader);
                                scavengerTasks.Add(task);
                            }
                            else reader.ReadElementContentAsString();

                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog("VelreniaGameData.ReadXML_Tasks Error: " + ex.Message);
                        }
                        break;
                    case System.Xml.XmlNodeType.EndElement:
                        if (reader.Name.Equals("Tasks"))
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
        /// Requires a non-empty FacebookApplicationID, a service URL that is not blank or
        /// whitespace, and at least one task. The public key, version, ContestId and event are not
        /// checked. Demo data passes because its placeholders are non-empty and it has ten tasks.
        /// </summary>
        private bool Validate()
        {
            try
            {
                if (string.IsNullOrEmpty(facebookApplicationID)) return false;
                if (string.IsNullOrWhiteSpace(gameServiceURL)) return false;
                if (scavengerTasks == null || scavengerTasks.Count <= 0) return false;

                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("VelreniaGameData.Validate Error: " + ex.Message);
                return false;
            }
        }
    }
}
