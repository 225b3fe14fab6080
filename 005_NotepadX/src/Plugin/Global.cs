/*
 * Exposes one shared PluginServices instance through a static field.
 */
using System.Windows.Forms;

namespace Notepad_X.Plugin
{
    public class Global
    {
        #region BackingFields

        public static PluginServices Plugins = new PluginServices();
        #endregion
    }
}
