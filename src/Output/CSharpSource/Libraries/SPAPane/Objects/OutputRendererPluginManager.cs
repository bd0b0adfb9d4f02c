/*
 * Process-wide cache of output renderer plugins. Instance hands out a shared manager,
 * GetOutputRendererList loads the renderers through PluginLoader on its first call and keeps them,
 * and GetOutputRenderer looks up one renderer by Id, loading the list first when needed.
 */
using System.Collections.Generic;
using System.Linq;
using PluginManager;
using SPACommon;
namespace SPAInternal.Objects
{
    public sealed class OutputRendererPluginManager
    {
        #region "Properties"
        private List<IOutputRenderer> outputRendererList;
        #endregion

        #region singleton
        private static OutputRendererPluginManager instance = null;
        private static readonly object lockObject = new object();
        #endregion
        public static OutputRendererPluginManager Instance
        {
            get
            {
                // The lock makes concurrent first calls to Instance create only one manager.
                lock (lockObject)
                {
                    if (instance == null)
                    {
                        instance = new OutputRendererPluginManager();
                    }
                    return instance;
                }
            }
        }

        #region task driver list methods
        public List<IOutputRenderer> GetOutputRendererList()
        {
            if (outputRendererList == null)
            {
                outputRendererList = new List<IOutputRenderer>();

                PluginLoader pl = new PluginLoader();
                outputRendererList = pl.GetPluginList<IOutputRenderer>(typeof(IOutputRenderer));
            }
            return outputRendererList;
        }

        public IOutputRenderer GetOutputRenderer(string id)
        {
            if (outputRendererList == null)
            {
                GetOutputRendererList();
            }
            // The dictionary is rebuilt from the list on every call. ToDictionary throws
            // ArgumentException if two renderers share an Id, and an unknown id returns null.
            var rendererDictionary = outputRendererList.ToDictionary(p => p.Id, p => p);
            if(rendererDictionary.ContainsKey(id))
            {
                return rendererDictionary[id];
            }
            return null;
        }
        #endregion
    }
}
