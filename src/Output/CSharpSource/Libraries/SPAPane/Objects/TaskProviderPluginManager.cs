/*
 * Keeps one shared manager, created on first use under a lock, which loads the task providers
 * once. The first GetTaskProviderList call has PluginLoader create every public concrete
 * ITaskProvider in the application folder's assemblies, and later calls return that same cached
 * list.
 */
using System.Collections.Generic;
using SPACommon;
using PluginManager;

namespace SPAInternal.Objects
{
    public sealed class TaskProviderPluginManager
    {
        #region "Properties"
        private List<ITaskProvider> taskProviderList;
        #endregion
        #region "constructors"
        /// <summary>
        /// Private, so Instance is the only way to get a manager.
        /// </summary>
        private TaskProviderPluginManager()
        {
        }
        #endregion

        #region singleton
        private static TaskProviderPluginManager instance = null;
        private static readonly object lockObject = new object();
        #endregion
        public static TaskProviderPluginManager Instance
        {
            get
            {
                lock (lockObject)
                {
                    if (instance == null)
                    {
                        instance = new TaskProviderPluginManager();
                    }
                    return instance;
                }
            }
        }

        #region task provider list methods
        public List<ITaskProvider> GetTaskProviderList()
        {
            if (taskProviderList == null)
            {
                taskProviderList = new List<ITaskProvider>();

                PluginLoader pl = new PluginLoader();
                // Replaces the empty list set above; when no assembly yields a provider, the
                // cached list stays empty rather than null, so loading isn't tried again.
                taskProviderList = pl.GetPluginList<ITaskProvider>(typeof(ITaskProvider));
            }
            return taskProviderList;
        }
        #endregion
    }
}
