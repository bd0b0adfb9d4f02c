using Microsoft.Office.Interop.MSProject;

namespace pculib
{
    public class PCUtil
    {
        /// <summary>
        /// Starts Microsoft Project and returns its application object.
        /// </summary>
        public Application LaunchProject()
        {
            // Each call makes a new Application. MSProjectTaskProvider calls this once per filter
            // call.
            return new Application();
        }
    }
}
