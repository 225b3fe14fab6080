/*
 * Adds an "Icon Pack Editor" entry to the host's Tools menu and opens a new editor window on each
 * click. Dispose removes the entry and disposes the window opened last.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Notepad_X.Plugin;
using Notepad_X;
namespace IconPackEditor
{
    public class Plugin:IPlugin
    {
        /// <summary>
        /// Holds only the window from the latest click.
        /// </summary>
        private Application app;
        public string Name
        {
            get { return "Icon Pack Editor"; }
        }

        public string Author
        {
            get { return "Sample Author"; }
        }

        public string Description
        {
            get { return "Notepad X IconPack Editor"; }
        }

        public string Version
        {
            get { return "1.0"; }
        }
        private ToolStripMenuItem _menuItem;
        public void Initialize()
        {
            _menuItem = new System.Windows.Forms.ToolStripMenuItem("Icon Pack Editor");
            if (Static.MainInstance.IconsCollection.Images.ContainsKey("icons"))
            {
                _menuItem.Image = Static.MainInstance.IconsCollection.Images["icons"];
            }
            _menuItem.Click += _menuItem_Click;
            // The entry goes in at position 2 of the Tools drop-down and uses the host's "icons"
            // image when one exists.
            Static.MainInstance.system_menuItem_Get("Menu_Tools").DropDownItems.Insert(2, _menuItem);

        }

        void _menuItem_Click(object sender, EventArgs e)
        {
            app = new Application();
            app.Show();
        }

        public void Dispose()
        {

            Static.MainInstance.system_menuItem_Get("Menu_Tools").DropDownItems.Remove(_menuItem);
            if (app != null)
            {
                app.Dispose();
            }
            app = null;
            
        }
    }
}
