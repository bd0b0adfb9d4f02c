/*
 * Value type pairing a task ID with its project name; the constructor sets all three fields, and
 * only TaskName can be changed afterwards.
 */
namespace SPAInternal.Objects
{
    public struct ErrorTasks
    {
        public ErrorTasks(int taskID, string project, string taskName)
        {
            this.taskID = taskID;
            this._project = project;
            this._taskName = taskName;
        }
        int taskID;

        public int TaskID
        {
            get { return taskID; }
        }

        string _project;
        public string Project
        {
            get { return _project; }
        }

        string _taskName;
        public string TaskName
        {
            get { return _taskName; }
            set { _taskName = value; }
        }

    }

}
