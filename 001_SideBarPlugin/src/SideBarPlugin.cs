/*
 * Adds a sidebar to the main window by moving the editor panel into the left pane of a split
 * container and filling the right pane with a drop-down and a content panel. Companion plugins
 * started from Initialize register their UserControls through AddSidebarPlugin, and picking a name
 * in the drop-down shows the matching control. Functions.GetSidebarPlugin finds this plugin by its
 * Name so other plugins can reach it. Initialize must run before AddSidebarPlugin,
 * RemoveSidebarPlugin or GetControls, because it creates the drop-down and the table they use, and
 * Dispose undoes the layout and disposes the companions.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using Notepad_X.Plugin;

namespace SideBarPlugin
{
    public class plugin : IPlugin
    {
        #region Vars
        //Variables
        Notepad_X.Main main;

        //Objects
        public System.Windows.Forms.SplitContainer SidebarSplit;
        private System.Windows.Forms.ComboBox PluginsBox;
        private System.Windows.Forms.Panel SidebarContainer;
        private Panel PluginsMenu;

        //Misc
        public Hashtable Controls;
        #endregion

        #region Basics
        //Basics
            public string Name
            {
                get
                {
                        // GetSidebarPlugin looks the plugin up by this exact text, so changing one
                        // without the other makes that lookup return null.
                        return "Sidebar Plugin";
                        
                }
            }
            public string Author
            {
                get
                {

                        return "SampleAuthor";
                        
                }
            }
            public string Description
            {
                get
                {

                        return "Sidebar Plugin Holder";
                        
                }
            }
            public string Version
            {
                get
                {

                        return "1.0";
                        
                }
            }
        #endregion

            public void Initialize()
            {
                #region Object Creation and Settings
                main = Notepad_X.Static.MainInstance;
                
                //Objects Creation
                Controls = new Hashtable();
                SidebarSplit = new SplitContainer();
                main.Controls.Add(SidebarSplit);
                
                //Objects config
                SidebarSplit.Dock = DockStyle.Fill;
                SidebarSplit.BringToFront();
                // Moving the editor panel into Panel1 puts it on the left of the sidebar and makes
                // its visibility follow SidebarSplit.
                main.Panel.Parent = SidebarSplit.Panel1;
                // This keeps the right pane about 175 pixels wide; for example, a width of 800
                // gives a splitter distance of 625.
                SidebarSplit.SplitterDistance = main.Width - 175;
                main.Resize += new EventHandler(main_Resize);



                PluginsBox = new ComboBox();
                PluginsBox.DropDownStyle = ComboBoxStyle.DropDownList;
                PluginsMenu = new Panel();
                PluginsBox.SelectedIndexChanged += new EventHandler(box_SelectedIndexChanged);
                SidebarSplit.Panel2.Controls.Add(PluginsBox);
                SidebarContainer = new Panel();
                // WinForms lets a control have only one parent, so this moves the box out of
                // Panel2 and into PluginsMenu.
                PluginsMenu.Controls.Add(PluginsBox);
                SidebarSplit.Panel2.Controls.Add(PluginsMenu);
                PluginsMenu.Location = new System.Drawing.Point(10, 5);
                PluginsMenu.Dock = DockStyle.Top;
                PluginsBox.Location = new System.Drawing.Point(10, 5);
                PluginsMenu.Size = new System.Drawing.Size(130, 35);
                SidebarSplit.Panel2.Controls.Add(SidebarContainer);
                SidebarContainer.Dock = DockStyle.Fill;
                // Docked controls are laid out from the back of the z-order, so bringing the Fill
                // panel to the front lets it take only the space below the top-docked menu.
                SidebarContainer.BringToFront();
                #endregion

                #region Initialize sidebar plugins
                // Companions are started only after the drop-down and table exist, so they can
                // register their controls while initializing.
                foreach (Notepad_X.Plugin.AvailablePlugin p in Notepad_X.Plugin.Global.Plugins.AvailablePlugins)
                {
                    // Companion add-ons are picked by this text in their description, leaving out
                    // those deactivated in Options; Dispose disposes every companion, which does
                    // nothing to the Snippets one when it was never started.
                    if (p.Instance.Description.Contains("Notepad X Sidebar Plugin")
                        && !Notepad_X.Main.app_settings.disabled_plugins.Contains(p.Instance.Name))
                    {
                        p.Instance.Initialize();
                    }
                }
                #endregion
            }

        void box_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing first means at most one companion control is shown at a time.
            SidebarContainer.Controls.Clear();
            // Looks the control up by the selected name, the key AddSidebarPlugin stores it under;
            // removing the shown control leaves nothing selected and the panel empty.
            if (PluginsBox.SelectedItem != null)
                SidebarContainer.Controls.Add((System.Windows.Forms.UserControl)Controls[PluginsBox.SelectedItem.ToString()]);
        }

        void main_Resize(object sender, EventArgs e)
        {
            // At 200 pixels or less the whole split is hidden, and the editor inside Panel1 is
            // hidden with it; at a width of 300 the splitter distance becomes 125.
            if (main.Width > 200)
            {
                SidebarSplit.SplitterDistance = main.Width - 175;
                SidebarSplit.Visible = true;
                return;
            }
            SidebarSplit.Visible = false;
        }

        #region Misc Functions
            public void AddSidebarPlugin(UserControl control)
            {
                // The drop-down lists the control's Name and the table is keyed by it; two
                // controls with the same Name make Hashtable.Add throw.
                PluginsBox.Items.Add(control.Name);
                Controls.Add(control.Name, control);
            }
            public void RemoveSidebarPlugin(UserControl control)
            {
                if (PluginsBox.SelectedItem != null && PluginsBox.SelectedItem.ToString() == control.Name)
                    SidebarContainer.Controls.Clear();
                // Removing a name that is not listed changes neither the drop-down items nor the
                // table.
                PluginsBox.Items.Remove(control.Name);
                Controls.Remove(control.Name);
            }
            public UserControl[] GetControls()
            {
                // The array follows the Hashtable's enumeration order, which is not the order in
                // which the controls were added.
                UserControl[] temp = new UserControl[Controls.Count];
                int i = 0;
                foreach (UserControl gb in Controls.Values)
                {
                    temp[i] = gb;
                    i++;
                }
                return temp;
            }
        #endregion

            public void Dispose()
            {
                // The editor panel is handed back to the main form before the split is removed, so
                // it is not taken off the form along with the split.
                main.Panel.Parent = main;
                main.Panel.BringToFront();
                main.Controls.Remove(SidebarSplit);
                // Removal works with a new delegate because delegates compare equal when their
                // target and method match.
                main.Resize -= new EventHandler(main_Resize);

                foreach (Notepad_X.Plugin.AvailablePlugin p in Notepad_X.Plugin.Global.Plugins.AvailablePlugins)
                {
                    if (p.Instance.Description.Contains("Notepad X Sidebar Plugin"))
                    {
                        p.Instance.Dispose();
                    }
                }
                SidebarSplit.Dispose();
            }
    }
    public static class Functions
    {
        /// <summary>
        /// Returns null when no plugin named "Sidebar Plugin" is loaded, so callers must check for
        /// null before using the result.
        /// </summary>
        public static plugin GetSidebarPlugin()
        {
            plugin ret = null;

            if (Notepad_X.Plugin.Global.Plugins.colAvailablePlugins.Exist("Sidebar Plugin"))
            {
                ret = (plugin)(Notepad_X.Plugin.Global.Plugins.colAvailablePlugins.Find("Sidebar Plugin").Instance);
            }

            return ret;
        }
    }
}
