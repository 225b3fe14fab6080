/*
 * Adds a snippets panel to the host's sidebar plugin during Initialize, and on Dispose saves the
 * snippets and then removes that panel. Initialize builds the panel only when the sidebar exists
 * and holds no control keyed by this plugin's name. The shared PluginContainer field links the two
 * calls. Both calls swallow any exception from the sidebar lookup and panel handling.
 */
using System;
using Notepad_X.Plugin;

namespace SnippetsSidebarPlugin
{
    public class plugin : IPlugin
    {
        private Snippets PluginContainer;
        private SideBarPlugin.plugin Sidebar;
        public string Name
        {
            get { return "Snippets Sidebar Plugin"; }
        }

        public string Author
        {
            get { return "Jordan Sample"; }
        }

        public string Description
        {
            get { return "Notepad X Sidebar Plugin\n\r Snippets Plugin \n\r Requires Notepad X 2.1 or newer"; }
        }

        public string Version
        {
            get { return "0.0"; }
        }

        public void Initialize()
        {
            try
            {
                Sidebar = SideBarPlugin.Functions.GetSidebarPlugin();
                if (Sidebar != null)
                {
                    // The key matches Name, which is also given to the panel below, so repeated
                    // calls add no second panel.
                    if (!Sidebar.Controls.ContainsKey("Snippets Sidebar Plugin"))
                    {
                        PluginContainer = new Snippets();
                        PluginContainer.Text = this.Name;
                        PluginContainer.Name = this.Name;
                        PluginContainer.Dock = System.Windows.Forms.DockStyle.Fill;
                        Sidebar.AddSidebarPlugin(PluginContainer);
                    }
                }
            }
            catch
            {
            }
        }

        public void Dispose()
        {
            // Saving runs before the try, so an exception from it leaves Dispose and skips the
            // removal below.
            if (PluginContainer != null)
            {
                PluginContainer.SaveSnippets();
            }

            try
            {
                Sidebar = SideBarPlugin.Functions.GetSidebarPlugin();
                if (Sidebar != null)
                {
                    if (PluginContainer != null)
                    {
                        if (Sidebar.Controls.ContainsKey(PluginContainer.Name))
                        {
                            Sidebar.RemoveSidebarPlugin(PluginContainer);
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
