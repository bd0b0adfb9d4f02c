using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.MSProject;
using SPACommon;

namespace MSProjectPlugin
{
    /// <summary>
    /// The task driver for Microsoft Project: converts a Project task and, recursively, its outline children.
    /// </summary>
    public class MSProjectTask : IBelrovelTask
    {
        public string UniqueID { get; set; }
        public DateTime StatusDate { get; set; }
        public List<IBelrovelTask> OutlineChildren { get; private set; } = new List<IBelrovelTask>();

        public bool CanConvert(object task)
        {
            return task is Task;
        }

        public void Initialize()
        {
            UniqueID = null;
            // Without this reset, a second Convert would append children to those of the first.
            StatusDate = DateTime.MinValue;
            OutlineChildren = new List<IBelrovelTask>();
        }

        public bool Convert(object task, string fileName)
        {
            var projectTask = (Task)task;
            // the UniqueID as text: TaskAbstracter looks the outline children up by it
            UniqueID = projectTask.UniqueID.ToString();
            // The recursion covers the whole outline subtree, with one MSProjectTask per task.
            foreach (Task child in projectTask.OutlineChildren)
            {
                var childTask = new MSProjectTask();
                childTask.Convert(child, fileName);
                OutlineChildren.Add(childTask);
            }
            // This always returns true. A field Project can't read throws from its getter instead.
            return true;
        }

        public IBelrovelTask Copy()
        {
            // The copy is shallow: it has its own list but shares the child tasks.
            return new MSProjectTask { UniqueID = UniqueID, StatusDate = StatusDate, OutlineChildren = new List<IBelrovelTask>(OutlineChildren) };
        }
    }
}
