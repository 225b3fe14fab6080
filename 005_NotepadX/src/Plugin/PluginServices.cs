using System;
using System.Collections;
using System.IO;
using System.Reflection;

namespace Notepad_X.Plugin
{
    /// <summary>
    /// Loads the plug-ins of a folder, initializes them and disposes them on exit.
    /// </summary>
    public class PluginServices
    {
        public AvailablePlugins colAvailablePlugins = new AvailablePlugins();
        public AvailablePlugins AvailablePlugins { get { return colAvailablePlugins; } }
        /// <summary>
        /// Lists every public, non-abstract IPlugin class in the folder's DLLs, then initializes
        /// each one not deactivated in Options.
        /// </summary>
        public void FindPlugins(string path)
        {
            foreach (string file in Directory.GetFiles(path, "*.dll"))
            {
                try
                {
                    foreach (Type type in Assembly.LoadFrom(file).GetTypes())
                    {
                        if (type.IsPublic && !type.IsAbstract && typeof(IPlugin).IsAssignableFrom(type))
                        {
                            AvailablePlugin plugin = new AvailablePlugin();
                            plugin.Instance = (IPlugin)Activator.CreateInstance(type);
                            plugin.AssemblyPath = file;
                            colAvailablePlugins.Add(plugin);
                        }
                    }
                }
                catch (Exception)
                {
                    // A library that cannot be loaded or inspected (ReflectionTypeLoadException,
                    // BadImageFormatException...) is passed over like one holding no plug-in.
                }
            }
            foreach (AvailablePlugin plugin in colAvailablePlugins)
            {
                if (HostStarts(plugin))
                    plugin.Instance.Initialize();
            }
        }

        /// <summary>
        /// The Sidebar plug-in initializes and disposes its companions itself, so while it is
        /// loaded the host leaves them to it: each plug-in is initialized once and disposed once (a
        /// deactivated Sidebar leaves them unstarted). Options keeps disabled_plugins up to date
        /// when it activates or deactivates one.
        /// </summary>
        private bool HostStarts(AvailablePlugin plugin)
        {
            return !Main.app_settings.disabled_plugins.Contains(plugin.Instance.Name)
                && !(colAvailablePlugins.Exist("Sidebar Plugin") && plugin.Instance.Description.Contains("Notepad X Sidebar Plugin"));
        }

        /// <summary>
        /// Disposes the plug-ins running now, then empties the list, so that a later FindPlugins
        /// starts afresh.
        /// </summary>
        public void ClosePlugins()
        {
            foreach (AvailablePlugin plugin in colAvailablePlugins)
            {
                if (HostStarts(plugin))
                    plugin.Instance.Dispose();
            }
            colAvailablePlugins.Clear();
        }
    }

    /// <summary>
    /// The loaded plug-ins, looked up by their Name.
    /// </summary>
    public class AvailablePlugins : CollectionBase
    {
        public void Add(AvailablePlugin plugin) { List.Add(plugin); }

        public bool Exist(string name) { return Find(name) != null; }

        public AvailablePlugin Find(string name)
        {
            foreach (AvailablePlugin plugin in List)
                if (plugin.Instance.Name == name)
                    return plugin;
            return null;
        }
    }
}
