/*
 * Process-wide cache of the task driver plugins that convert source tasks into IBelrovelTask
 * objects. The private constructor leaves Instance as the only way to get a manager.
 * GetTaskDriverList loads the drivers through PluginLoader on its first call and returns that same
 * list afterwards, so every caller shares the same driver objects.
 */
using System.Collections.Generic;
using SPACommon;
using PluginManager;
using System.Xml.Serialization;
using SPAInternal.Properties;

namespace SPAInternal.Objects
{
    public sealed class TaskDriverPluginManager
    {
        #region "Properties"
        private List<IBelrovelTask> taskDriverList;
        #endregion
        #region "constructors"
        private TaskDriverPluginManager()
        {
        }
        #endregion

        #region singleton
        private static TaskDriverPluginManager instance = null;
        private static readonly object lockObject = new object();
        #endregion
        public static TaskDriverPluginManager Instance
        {
            get
            {
                lock (lockObject)
                {
                    if (instance == null)
                    {
                        instance = new TaskDriverPluginManager();
                    }
                    return instance;
                }
            }
        }

        #region task driver list methods
        public List<IBelrovelTask> GetTaskDriverList()
        {
            // The list is loaded only while the field is null; a non-null result, even an empty
            // one, is kept and not reloaded.
            if (taskDriverList == null)
            {
                taskDriverList = new List<IBelrovelTask>();

                PluginLoader pl = new PluginLoader();
                taskDriverList = pl.GetPluginList<IBelrovelTask>(typeof(IBelrovelTask));
            }
            return taskDriverList;
        }
        #endregion
    }
}
