/*
 * Builds one Microsoft Project set from the file names given as arguments and hands it to
 * TaskAbstracter, printing each StatusText it reports. Then prints each extracted task's unique
 * ID, status date and number of outline children. On failure it prints the abstracter's LastError
 * and exits with 1; on success it exits with 0.
 */
using System;
using System.Collections.Generic;
using SPACommon;
using SPAInternal;
using SPAInternal.Objects;

namespace ExtractTasks
{
    /// <summary>
    /// Extracts the tasks of the Project XML (MSPDI) files named on the command line, as one project set.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            var projectSet = new ProjectSetItem { ProjectSetType = ProjectSetType.MicrosoftProject };
            foreach (string file in args)
            {
                projectSet.ProjectFiles.Add(new ProjectFileSet { FileName = file });
            }
            var abstracter = new TaskAbstracter();
            abstracter.TaskExtractionEvent += (sender, e) => Console.WriteLine(e.StatusText);
            var tasks = new List<IBelrovelTask>();
            var tasksByFile = new Dictionary<string, List<IBelrovelTask>>();
            Globals.Log.Write("Extracting the tasks of " + string.Join(", ", args));
            // Both lists go by ref, so the abstracter may replace them; tasks is read only after
            // the call.
            if (!abstracter.ExtractTasks(ref tasks, ref tasksByFile, new List<ProjectSetItem> { projectSet }))
            {
                Console.WriteLine(abstracter.LastError);
                return 1;
            }
            foreach (IBelrovelTask task in tasks)
            {
                Console.WriteLine(task.UniqueID + " " + task.StatusDate.ToString("yyyy-MM-dd") + " " + task.OutlineChildren.Count);
            }
            return 0;
        }
    }
}
