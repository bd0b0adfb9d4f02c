// A plain stand-in for Microsoft Project's project and task objects (see Application.cs): a project read from an
// MSPDI file, with Project's standard task filters.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.MSProject
{
    public class Project
    {
        internal Project(string fileName)
        {
            XElement root = XDocument.Load(fileName).Root;
            XNamespace ns = root.Name.Namespace;
            XElement statusDate = root.Element(ns + "StatusDate");
            StatusDate = statusDate == null ? (object)"NA" : (DateTime)statusDate;
            Tasks = new List<Task>();
            TaskFilterList = new List<string> { "All Tasks", "Critical", "Milestones" };
            // a task's outline children are the tasks one level below it, up to the next task at its own level or above
            var lastTaskAtLevel = new Dictionary<int, Task>();
            foreach (XElement element in root.Elements(ns + "Tasks").Elements(ns + "Task"))
            {
                int level = (int)element.Element(ns + "OutlineLevel");
                if (level == 0)
                {
                    // the project's summary task is not one of its tasks
                    continue;
                }
                var task = new Task((string)element.Element(ns + "UID"), (string)element.Element(ns + "Name"));
                Task parent;
                if (lastTaskAtLevel.TryGetValue(level - 1, out parent))
                {
                    parent.OutlineChildren.Add(task);
                }
                lastTaskAtLevel[level] = task;
                Tasks.Add(task);
            }
        }

        public object StatusDate { get; private set; }
        /// <summary>
        /// This is a zero-based list with no null entries. Project's Tasks collection is one-based
        /// and gives null for a blank row.
        /// </summary>
        public List<Task> Tasks { get; private set; }
        public List<string> TaskFilterList { get; private set; }
    }

    /// <summary>
    /// As in Project, reading a field whose value is #ERROR throws, from that field's own getter.
    /// </summary>
    public class Task
    {
        private const string FieldError = "#ERROR";
        private readonly string uniqueID;
        private readonly string name;

        internal Task(string uniqueID, string name)
        {
            this.uniqueID = uniqueID;
            this.name = name;
            OutlineChildren = new List<Task>();
        }

        public string Name
        {
            get
            {
                if (name == FieldError)
                {
                    throw new COMException("The field holds " + FieldError + ".");
                }
                return name;
            }
        }

        public int UniqueID
        {
            get
            {
                if (uniqueID == FieldError)
                {
                    throw new COMException("The field holds " + FieldError + ".");
                }
                return int.Parse(uniqueID);
            }
        }

        public List<Task> OutlineChildren { get; private set; }
    }
}
