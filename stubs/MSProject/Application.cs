// A plain stand-in for Microsoft Project's COM interop assembly, which no registry here serves: Project runs only on
// Windows. It holds only the members that the project calls; FileOpen reads Project's XML file format (MSPDI).
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.MSProject
{
    public enum PjPoolOpen
    {
        pjPromptPool
    }

    public interface _MSProject
    {
        Project ActiveProject { get; }
        bool FileOpen(object name, object readOnly, object merge, object taskInformation, object table, object sheet, object noAuto,
            object userID, object databasePassword, object formatID, object map, PjPoolOpen openPool, object password,
            object writeResPassword, object ignoreReadOnlyRecommended, object xmlName);
        bool FilterApply(string name);
        bool FilterEdit(string name, bool taskFilter, bool create, bool overwriteExisting, bool parenthesis, string newName,
            string fieldName, string newFieldName, string test, string value, string operation, bool showInMenu, bool showSummaryTasks);
    }

    /// <summary>
    /// Like Project, one running instance serves every caller: all Application objects share the open project and its filters.
    /// </summary>
    public class Application : _MSProject
    {
        private static Project activeProject;

        public Project ActiveProject
        {
            get { return activeProject; }
        }

        /// <summary>
        /// Only name is read here. This stub ignores readOnly, merge and every other argument,
        /// which Project honours.
        /// </summary>
        public bool FileOpen(object name, object readOnly, object merge, object taskInformation, object table, object sheet, object noAuto,
            object userID, object databasePassword, object formatID, object map, PjPoolOpen openPool, object password,
            object writeResPassword, object ignoreReadOnlyRecommended, object xmlName)
        {
            activeProject = new Project((string)name);
            return true;
        }

        public bool FilterApply(string name)
        {
            if (!OpenProject().TaskFilterList.Contains(name))
            {
                throw new COMException("The filter " + name + " does not exist.");
            }
            return true;
        }

        /// <summary>
        /// Keeps the filter's name only: the stand-in applies no filter criteria.
        /// </summary>
        public bool FilterEdit(string name, bool taskFilter, bool create, bool overwriteExisting, bool parenthesis, string newName,
            string fieldName, string newFieldName, string test, string value, string operation, bool showInMenu, bool showSummaryTasks)
        {
            var filters = OpenProject().TaskFilterList;
            if (create && !filters.Contains(name))
            {
                filters.Add(name);
            }
            return true;
        }

        private static Project OpenProject()
        {
            if (activeProject == null)
            {
                throw new COMException("No project is open.");
            }
            return activeProject;
        }
    }
}
