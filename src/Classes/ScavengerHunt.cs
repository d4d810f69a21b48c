/*
 * Tracks one player's run through a list of tasks. tasks holds every task, openTasks holds the
 * indexes still to do in the order they will be offered, and currentTaskIndex points at the task
 * on screen. Start and GoToNextTask move to the head of openTasks without removing it.
 * SubmitAnswer, SubmitPhotoShare and SkipTask take the current index out of openTasks, so a caller
 * must call GoToNextTask afterwards to move on. When openTasks empties, the completion time is
 * stamped, and the whole state, tasks included, round-trips through ReadXml and WriteXml.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using TorsaBex.Classes.Utils;

namespace TorsaBex.Classes
{
    /// <summary>
    /// One player's hunt: its tasks and the progress through them, kept in GameSave.XML. Open
    /// tasks come in order; a task skipped for now goes to the back of the open tasks, one
    /// skipped forever leaves them and earns nothing. Each completed task earns one point.
    /// </summary>
    internal class ScavengerHunt : IXmlSerializable
    {
        /// <summary>
        /// All tasks in the order they were added or read; openTasks and currentTaskIndex hold
        /// positions in this list.
        /// </summary>
        private List<Task> tasks = new List<Task>();
        /// <summary>
        /// Positions of tasks not yet done, head first; AddTask appends each new position once, and
        /// Remove takes out the first match.
        /// </summary>
        private List<int> openTasks = new List<int>();
        /// <summary>
        /// Is -1 until a task exists; CurrentTask treats any index outside tasks as no task.
        /// </summary>
        private int currentTaskIndex = -1;
        /// <summary>
        /// Cleared by every GoToNextTask, so a task's code must be scanned again after moving to
        /// it, even when the task comes back after a skip.
        /// </summary>
        private bool currentQRCodeScanned;
        private int totalPoints;
        /// <summary>
        /// Stays DateTime.MinValue until openTasks becomes empty.
        /// </summary>
        private DateTime dateCompleted = DateTime.MinValue;

        public Task CurrentTask
        {
            // The range check keeps an out-of-range index, for instance one read from a save that
            // holds fewer tasks, from throwing; it gives null instead.
            get { return currentTaskIndex >= 0 && currentTaskIndex < tasks.Count ? tasks[currentTaskIndex] : null; }
        }

        public bool IsCurrentQRCodeScanned
        {
            get { return currentQRCodeScanned; }
        }

        /// <summary>
        /// The current task is no longer open: answered, shared or skipped forever.
        /// </summary>
        public bool IsCurrentTaskCompleted
        {
            // Needs a current task, so a hunt with no tasks never reports its current task as
            // completed.
            get { return CurrentTask != null && !openTasks.Contains(currentTaskIndex); }
        }

        public bool IsScavengerHuntCompleted
        {
            // Also true for a hunt with no tasks, since openTasks starts empty.
            get { return openTasks.Count == 0; }
        }

        /// <summary>
        /// There is progress worth asking about: a code scanned or a task done with.
        /// </summary>
        public bool CanRestart
        {
            // Example: three tasks with one answered gives openTasks.Count 2 < 3, which is true.
            // Skipping for now puts the index back at the end, so the count stays at 3 and that
            // alone does not count as progress.
            get { return currentQRCodeScanned || openTasks.Count < tasks.Count; }
        }

        /// <summary>
        /// Index of the current task's first correct answer, or -1.
        /// </summary>
        public int CorrectAnswerIndex
        {
            // FindIndex gives -1 when no answer is marked correct.
            get { return CurrentTask == null ? -1 : CurrentTask.Answers.FindIndex(a => a.IsCorrect); }
        }

        public int TotalPoints
        {
            get { return totalPoints; }
        }

        public DateTime DateCompleted
        {
            get { return dateCompleted; }
        }

        public void AddTask(Task task)
        {
            tasks.Add(task);
            // The new task's position is the last index after the Add, e.g. 0 for the first task.
            openTasks.Add(tasks.Count - 1);
            // A hunt saved before Start already stands at its first task.
            if (currentTaskIndex < 0) currentTaskIndex = 0;
        }

        public void Start()
        {
            GoToNextTask();
        }

        /// <summary>
        /// Moves to the first open task; false only when none is left.
        /// </summary>
        public bool GoToNextTask()
        {
            if (openTasks.Count == 0) return false;

            // Taken but not removed: the task stays open until it is answered, shared or skipped.
            currentTaskIndex = openTasks[0];
            currentQRCodeScanned = false;
            return true;
        }

        public void SubmitQRCode(string qrCode, out bool success)
        {
            // An exact, case-sensitive string match; a wrong code leaves the scanned flag as it
            // was, so an earlier successful scan is not undone.
            success = CurrentTask != null && CurrentTask.QRCode == qrCode;
            if (success) currentQRCodeScanned = true;
        }

        public void SubmitAnswer(int answerIndex, out bool success)
        {
            // An out-of-range index gives false instead of throwing, e.g. index 3 when there are 3
            // answers. The scanned flag is not checked here.
            success = CurrentTask != null && answerIndex >= 0 && answerIndex < CurrentTask.Answers.Count && CurrentTask.Answers[answerIndex].IsCorrect;
            if (success) CompleteCurrentTask();
        }

        public void SubmitPhotoShare()
        {
            // No condition is checked: any share completes the current task, if it is still open.
            CompleteCurrentTask();
        }

        public void SkipTask(bool forever)
        {
            // Does nothing when the current task is no longer open. Example: openTasks [0,1,2]
            // with current 0 becomes [1,2,0] for now, or [1,2] forever. The current index is not
            // moved.
            if (!openTasks.Remove(currentTaskIndex)) return;
            if (!forever) openTasks.Add(currentTaskIndex);
            // A forever skip of the last open task ends the hunt without adding a point.
            CompleteHunt();
        }

        private void CompleteCurrentTask()
        {
            // Remove returns false for a task that is already done, which keeps a second answer or
            // share from scoring it twice.
            if (!openTasks.Remove(currentTaskIndex)) return;
            totalPoints++;
            CompleteHunt();
        }

        private void CompleteHunt()
        {
            // Stamped once: after openTasks is empty, both callers return before reaching this.
            if (openTasks.Count == 0) dateCompleted = DateTime.Now;
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Tasks read here are appended to the existing list, while the other fields are replaced,
        /// so this expects a fresh instance. Children may come in any order.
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
                            // OpenTasks is a comma list, e.g. "1,2,0"; an empty element gives an
                            // empty list, which means a finished hunt. A non-number entry throws,
                            // is logged, and leaves openTasks as it was.
                            if (reader.Name.Equals("Tasks"))
                                ReadXml_Tasks(reader);
                            else if (reader.Name.Equals("OpenTasks"))
                                openTasks = reader.ReadElementContentAsString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
                            else if (reader.Name.Equals("CurrentTaskIndex"))
                                currentTaskIndex = reader.ReadElementContentAsInt();
                            else if (reader.Name.Equals("CurrentQRCodeScanned"))
                                currentQRCodeScanned = Convert.ToBoolean(reader.ReadElementContentAsString());
                            else if (reader.Name.Equals("TotalPoints"))
                                totalPoints = reader.ReadElementContentAsInt();
                            else if (reader.Name.Equals("DateCompleted"))
                                dateCompleted = Convert.ToDateTime(reader.ReadElementContentAsString());
                            else reader.ReadElementContentAsString();
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog("ScavengerHunt.ReadXml Error: " + ex.Message);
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

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // string.Join gives the same comma list ReadXml parses, e.g. [1,2,0] becomes "1,2,0".
            writer.WriteElementString("OpenTasks", string.Join(",", openTasks));
            writer.WriteElementString("CurrentTaskIndex", currentTaskIndex.ToString());
            writer.WriteElementString("CurrentQRCodeScanned", currentQRCodeScanned.ToString());
            writer.WriteElementString("TotalPoints", totalPoints.ToString());
            // The "o" format writes DateTime.MinValue too, so an unfinished hunt reads back as
            // unfinished.
            writer.WriteElementString("DateCompleted", dateCompleted.ToString("o"));
            writer.WriteStartElement("Tasks");
            foreach (Task task in tasks)
            {
                // Each task gets its own Task wrapper, the element name ReadXml_Tasks looks for.
                writer.WriteStartElement("Task");
                task.WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads Task children until the closing Tasks tag; a Task that throws is logged and not
        /// added.
        /// </summary>
        private void ReadXml_Tasks(System.Xml.XmlReader reader)
        {
            reader.MoveToContent();
            if (reader.IsEmptyElement) { reader.Read(); return; }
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
                                // Reached only if the task's ReadXml did not throw, so a broken
                                // task is left out and later positions shift down by one.
                                tasks.Add(task);
                            }
                            else reader.ReadElementContentAsString();
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog("ScavengerHunt.ReadXml_Tasks Error: " + ex.Message);
                        }
                        break;
                    case System.Xml.XmlNodeType.EndElement:
                        // Ends on the Tasks closing tag by name; closing tags of other names are
                        // consumed and the loop goes on.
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
    }
}
