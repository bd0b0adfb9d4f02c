/*
 * Pulls tasks out of Microsoft Project files through COM interop and turns them into IBelrovelTask
 * objects. For each Project set, ExtractTasks calls ConvertProjectFiles, which attaches to or
 * launches Project, opens each file once per call, applies the optional global prefilter and
 * passes every task to the loaded drivers. Converted tasks go into one flat list and into per-file
 * lists, and TaskExtractionEvent reports progress. Failures stop the run and leave a message in
 * LastError.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SPACommon;
using pculib;
using System.Runtime.InteropServices;
using System.Reflection;
using Microsoft.Office.Interop.MSProject;
using SPAInternal.Objects;


namespace SPAInternal
{
    /// <summary>
    /// Progress data sent with TaskExtractionEvent: the set and file being processed, plus a status
    /// line.
    /// </summary>
    public class TaskExtractionArgs : EventArgs
    {
        public TaskExtractionArgs()
        {
        }

        public ProjectSetItem ProjectSet { get; set; }
        public string ProjectFile { get; set; }
        public string StatusText { get; set; }
    }

    public class TaskAbstracter
    {
        #region "Vars and Props"
        object missing = System.Type.Missing;
        Microsoft.Office.Interop.MSProject._MSProject app;
        pculib.PCUtil pcUtil;
        /// <summary>
        /// File names already processed during the current ExtractTasks call, stored as both key
        /// and value, so a file listed in several sets is converted only once.
        /// </summary>
        private Dictionary<string, string> projectFilesExtracted = new Dictionary<string, string>();
        /// <summary>
        /// Message from the last failed prefilter, Project launch or extraction; a successful
        /// extraction does not clear it.
        /// </summary>
        public string LastError { get; set; }

        #endregion
        #region "events"
        /// <summary>
        /// Public delegate field raised synchronously when each file of a set is reached, including
        /// a file later skipped as already extracted, and again for each non-null task read.
        /// </summary>
        public EventHandler<TaskExtractionArgs> TaskExtractionEvent;
        #endregion
        #region "functions"

        public TaskAbstracter()
        {
            pcUtil = new PCUtil();
        }

        /// <summary>
        /// Only Microsoft Project sets run a prefilter. A Primavera set records a message and
        /// returns false, and any other set type returns false with LastError left unchanged.
        /// </summary>
        public bool RunPrefilter(bool quickFilter, List<string> arguments, ProjectSetType setType)
        {
            switch(setType)
            {
                case ProjectSetType.MicrosoftProject:
                    return RunProjectPrefilter(quickFilter, arguments);
                case ProjectSetType.Primavera:
                    LastError = "Primavera not supported";
                    break;
            }
            return false;
        }

        /// <summary>
        /// Uses only the task provider whose Id equals the fixed GUID string. A quick filter passes
        /// all arguments to RunCustomFilter; otherwise arguments[0] names the filter for RunFilter,
        /// so the list must not be empty. The provider's LastError is copied over, and the result
        /// is false when no provider matches.
        /// </summary>
        private bool RunProjectPrefilter(bool quickFilter, List<string> arguments)
        {
            List<ITaskProvider> tpList = TaskProviderPluginManager.Instance.GetTaskProviderList();
            bool bRV = false;
            foreach (ITaskProvider tp in tpList)
            {
                if (tp.Id != "E42E8CE9-86BB-4e9a-9241-A5DA8D04CCD7")
                {
                    continue;
                }
                if (quickFilter)
                {

                    bRV = tp.RunCustomFilter(arguments);
                    this.LastError = tp.LastError;
                }
                else
                {
                    bRV = tp.RunFilter(arguments[0]);
                    this.LastError = tp.LastError;
                }
                break;
            }
            return bRV;
        }

        /// <summary>
        /// Acts only while app is null. It first tries to attach to a running Project instance
        /// through the COM running object table, ignoring any failure, and then launches a new
        /// instance through PCUtil. A failed launch leaves app null and puts the message in
        /// LastError.
        /// </summary>
        public void CreateInstance()
        {
            if (app == null)
            {
                //try to grab the instance if MSP is already running
                try
                {
                    app = Marshal.GetActiveObject("MSProject.Application") as Microsoft.Office.Interop.MSProject.Application;

                }
                catch (Exception)
                {

                }
                if (app == null)
                {
                    try
                    {
                        //open new instance
                        app = pcUtil.LaunchProject();
                    }
                    catch (Exception ex)
                    {
                        this.LastError = ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Processes the sets in order and returns false at the first failing set; a Primavera set
        /// fails at once with a message. Tasks added from earlier files stay in the caller's
        /// collections after a failure, and sets of other types leave the result unchanged.
        /// </summary>
        public bool ExtractTasks(ref List<IBelrovelTask> tasks, ref Dictionary<string, List<IBelrovelTask>> tasksByFile, List<ProjectSetItem> projectSets)
        {

            // Clearing here makes duplicate-file detection cover every set in this call, but not
            // files from earlier calls.
            projectFilesExtracted.Clear();
            bool bRV = true;
            foreach (ProjectSetItem psi in projectSets)
            {
                switch(psi.ProjectSetType)
                {
                    case ProjectSetType.MicrosoftProject:
                        bRV = ConvertProjectFiles(ref tasks, ref tasksByFile, psi);
                        break;
                    case ProjectSetType.Primavera:
                        this.LastError = "Primavera not supported in this release.";
                        return false;
                }
                if (!bRV)
                {
                    return false;
                }
            }
            return bRV;
        }

        /// <summary>
        /// Does nothing unless the file set uses a prefilter. A custom filter is applied by name. A
        /// quick filter is rewritten by FilterEdit into the filter named SPA: Global Filter, built
        /// from the quick filter field, the mapped operator and the value, and then applied. app
        /// must already be set.
        /// </summary>
        private void RunProjectGlobalPrefilter(ProjectFileSet projectSet)
        {
            if (projectSet.UsingPrefilter)
            {
                if (!projectSet.UseQuickFilter)
                {
                    app.FilterApply(projectSet.CustomFilterName);
                }
                else
                {
                    string op = "=";
                    // Turns the stored comparison symbol into the wording that Project's filter
                    // test uses; any other symbol leaves "=" in place.
                    switch (projectSet.OperatorType)
                    {
                        case "=":
                            op = "equals";
                            break;
                        case "<>":
                            op = "does not equal";
                            break;
                        case "<":
                            op = "is less than";
                            break;
                        case "<=":
                            op = "is less than or equal to";
                            break;
                        case ">":
                            op = "is greater than";
                            break;
                        case ">=":
                            op = "is greater than or equal to";
                            break;
                    }


                    app.FilterEdit("SPA: Global Filter", true, true, true, false, "", projectSet.QuickFilterName,
                        "", op, projectSet.QuickFilterValue, "And", false, false);
                    
                    app.FilterApply("SPA: Global Filter");
                }
            }
        }

        /// <summary>
        /// Opens each new file of the set, prefilters it and walks its tasks, converting each task
        /// once, stamping it with the status date and adding it to both lists. The first exception
        /// stops the loop, fills LastError and makes the method return false. If no Project
        /// instance could be obtained, nothing is done and the method returns true.
        /// </summary>
        private bool ConvertProjectFiles(ref List<IBelrovelTask> tasks, ref Dictionary<string, List<IBelrovelTask>> tasksByFile, ProjectSetItem projectSet)
        {
            CreateInstance();
            var bErrors = false;
            if (!bErrors && app != null)
            {
                foreach (ProjectFileSet pfSet in projectSet.ProjectFiles)
                {
                    string fileName = pfSet.FileName;
                    //fire an event to notify the project extraction is starting
                    if (TaskExtractionEvent != null)
                    {
                        TaskExtractionEvent(this, new TaskExtractionArgs { ProjectFile = pfSet.FileName, ProjectSet = projectSet, StatusText = "Beginning extraction" });
                    }
                    List<IBelrovelTask> fileTasks = new List<IBelrovelTask>();
                    // A file already handled earlier in this call is skipped and gets no new entry
                    // in tasksByFile.
                    if (!projectFilesExtracted.ContainsKey(fileName))
                    {
                        // We only want to extract a project file one time.
                        projectFilesExtracted.Add(fileName, fileName);
                        try
                        {
                            app.FileOpen(fileName, true, false, true, false, missing, missing, missing, missing, missing, missing, PjPoolOpen.pjPromptPool, missing, missing, missing, missing);
                            RunProjectGlobalPrefilter(pfSet);


                            //Get a reference to the project
                            var project = app.ActiveProject;

                            // this map is necessary to eliminate a very obscure but real problem with phantom tasks.  Phantom
                            // tasks are implicitly created by the PM application in order to reconcile grouped tasks that have
                            // children in other groups than that of the user-created parent.  
                            Dictionary<string, SPACommon.IBelrovelTask> convertedProjectTaskMap = new Dictionary<string, SPACommon.IBelrovelTask>();
                            
                            //Extract the statusdate of the project
                            var start = DateTime.MinValue;
                            // A null or NA status date leaves DateTime.MinValue on every task from
                            // this file.
                            if (project.StatusDate != null && project.StatusDate.ToString() != "NA")
                            {
                                start = Convert.ToDateTime(project.StatusDate);
                            }
                            foreach (object t in project.Tasks)
                            {
                                //iterate the file's project tasks   
                                var projectTask = (Task)t;
                                if (projectTask != null)
                                {
                                    SPACommon.IBelrovelTask convertedTask = null;

                                    //fire an event to notify that a task is being extracted
                                    if (TaskExtractionEvent != null)
                                    {
                                        TaskExtractionEvent(this, new TaskExtractionArgs { ProjectFile = fileName, ProjectSet = projectSet, StatusText = "Extracting task " + projectTask.Name });
                                    }
                                    // A task first met as an outline child of an earlier converted
                                    // task is taken from the map, so that object is reused instead
                                    // of being converted again. Either way, its UniqueID then
                                    // becomes the file name, a bar and Project's ID, for example
                                    // C:\plan.mpp|12.
                                    if (convertedProjectTaskMap.ContainsKey(projectTask.UniqueID.ToString()))
                                    {
                                        convertedTask = convertedProjectTaskMap[projectTask.UniqueID.ToString()];
                                    }
                                    else
                                    {
                                        convertedTask = ConvertTask(projectTask, fileName);
                                        AddToTaskDictionary(projectTask.UniqueID.ToString(), convertedProjectTaskMap, convertedTask);
                                    }
                                    //prepend the file name to the unique ID so we can tell the difference
                                    //between ID's in these modified plans and don't accidently modify the wrong file
                                    convertedTask.UniqueID = fileName + "|" + projectTask.UniqueID;
                                    if (convertedTask != null)
                                    {
                                        //add status date
                                        convertedTask.StatusDate = start;
                                        tasks.Add(convertedTask);
                                        fileTasks.Add(convertedTask);
                                    }
                                }
                            }
                            // The file's list is added only after the whole file succeeds. An
                            // existing entry for this name in the caller's dictionary makes Add
                            // throw, which is reported as an error.
                            tasksByFile.Add(fileName, fileTasks);
                        }
                        catch (Exception ex)
                        {
                            bErrors = true;
                            if (ex.Message.Contains("#ERROR"))
                            {
                                this.LastError = "A field in the file " + fileName + " contains an #ERROR where a value was expected.";
                                if (ex.TargetSite != null)
                                {
                                    string targetSite = ex.TargetSite.ToString();
                                    // Takes the field name from the failing member's signature.
                                    // For a TargetSite such as Double get_Duration(), start moves
                                    // past the last underscore and end stops at the last
                                    // parenthesis, which gives Duration.
                                    int start = targetSite.LastIndexOf('_');
                                    int end = targetSite.LastIndexOf('(');
                                    if (start > -1 && end > -1)
                                    {
                                        start++;
                                        string field = targetSite.Substring(start, end - start);
                                        this.LastError = LastError + " The field in error is " + field + ".";
                                    }
                                }
                            }
                            else
                            {
                                this.LastError = ex.Message;
                            }
                        }
                        // If we hit an error, stop and return
                        if(bErrors)
                        {
                            break;
                        }
                    }
                }
            }
            return !bErrors;
        }

        /// <summary>
        /// This method is necessary to prevent certain obscure problems that arise when tasks are changed.
        /// The problem has to do with the phantom tasks that are created when explicit child tasks are 
        /// defined in an implicit parent task in another outline.
        /// </summary>
        /// <param name="projectUniqueId"></param>
        /// <param name="taskDictionary"></param>
        /// <param name="convertedTask"></param>
        private void AddToTaskDictionary(String projectUniqueId, Dictionary<String, IBelrovelTask> taskDictionary, IBelrovelTask convertedTask)
        {
            // Records the task unless its key is already taken, then recurses into its outline
            // children, each keyed by its own UniqueID. A child is found later in the Project task
            // list only if that UniqueID equals the Project ID string used as the key.
            if (!taskDictionary.ContainsKey(projectUniqueId))
            {
                taskDictionary.Add(projectUniqueId, convertedTask);
            }
            if (convertedTask.OutlineChildren != null && convertedTask.OutlineChildren.Count > 0)
            {
                foreach (IBelrovelTask child in convertedTask.OutlineChildren)
                {
                    AddToTaskDictionary(child.UniqueID, taskDictionary, child);
                }
            }
        }
        
        /// <summary>
        /// Offers the task to each loaded driver. Every driver that accepts the task is initialized
        /// and asked to convert it, and each successful conversion yields a copy of the driver's
        /// result. If several drivers succeed, the last copy is returned; if none succeeds, the
        /// result is null.
        /// </summary>
        private IBelrovelTask ConvertTask(Object task, string fileName)
        {
            IBelrovelTask retTask = null;
            List<IBelrovelTask> taskDriverList = TaskDriverPluginManager.Instance.GetTaskDriverList();
            foreach (IBelrovelTask tsk in taskDriverList)
            {
                if (tsk.CanConvert(task))
                {
                    tsk.Initialize();
                    if (tsk.Convert(task, fileName))
                    {
                        retTask = tsk.Copy();
                    }
                }
            }
            return retTask;
        }
        #endregion
    }
}
