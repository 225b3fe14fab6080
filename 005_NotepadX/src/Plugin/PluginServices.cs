// BARE: issue 6 writes this class for real.
using System.Collections;

namespace Notepad_X.Plugin
{
    public class PluginServices
    {
        public AvailablePlugins colAvailablePlugins = new AvailablePlugins();
        public AvailablePlugins AvailablePlugins { get { return colAvailablePlugins; } }
        public void FindPlugins(string path) { }
        public void ClosePlugins() { }
    }

    public class AvailablePlugins : CollectionBase
    {
        public bool Exist(string name) { return false; }
        public AvailablePlugin Find(string name) { return null; }
    }
}
