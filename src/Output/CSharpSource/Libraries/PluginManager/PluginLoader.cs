using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace PluginManager
{
    /// <summary>
    /// Finds the plug-ins in the assemblies of the application's folder.
    /// </summary>
    public class PluginLoader
    {
        /// <summary>
        /// Creates one instance of each public, concrete class that implements pluginType.
        /// An assembly that can't be loaded or read is passed over.
        /// </summary>
        public List<T> GetPluginList<T>(Type pluginType)
        {
            var plugins = new List<T>();
            // Only the application's own folder is searched, not its subfolders, so a plug-in
            // placed deeper is never found.
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                try
                {
                    // loaded by name, so that an assembly the application already holds is not loaded twice
                    Assembly assembly = Assembly.Load(AssemblyName.GetAssemblyName(file));
                    foreach (Type type in assembly.GetTypes())
                    {
                        if (type.IsPublic && !type.IsAbstract && pluginType.IsAssignableFrom(type))
                        {
                            // A plug-in needs a public parameterless constructor. If one throws,
                            // the catch below also drops the rest of that assembly's types.
                            plugins.Add((T)Activator.CreateInstance(type));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            return plugins;
        }
    }
}
