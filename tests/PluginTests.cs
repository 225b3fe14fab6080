/*
 * Loads the editor's plug-ins from the Plugins folder and checks how they are found, hooked into
 * the Tools menu, shown through the Sidebar and taken down on exit. Plug-in objects are looked up
 * by name through Global.Plugins, and their private fields and handlers are reached through
 * UI.Field and UI.Call. With wraps each body so the form is closed even on failure. The Snippets
 * tests delete Snippets.xml first so the list starts empty, and the exit test runs UI.Run three
 * times to show that the list saved on exit is read back by later launches.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using Notepad_X;
using Notepad_X.Plugin;
using Xunit;

namespace NotepadX.Tests
{
    public class PluginTests
    {
        /// <summary>
        /// Find looks the plug-in up by name among the available ones; Instance comes back as
        /// object, and its members are reached by reflection below.
        /// </summary>
        static object Plugin(string name) { return Global.Plugins.colAvailablePlugins.Find(name).Instance; }

        /// <summary>
        /// Counts Tools items with this caption, so an item added twice reads 2 and one left behind
        /// after closing reads nonzero.
        /// </summary>
        static int ToolsItems(Main main, string text)
        {
            int n = 0;
            foreach (ToolStripItem item in main.system_menuItem_Get("Menu_Tools").DropDownItems)
                if (item.Text == text) n++;
            return n;
        }

        // The Snippets panel as the Sidebar registered it, and its list.
        static UserControl SnippetsPanel() { return (UserControl)((Hashtable)UI.Field<object>(Plugin("Sidebar Plugin"), "Controls"))["Snippets Sidebar Plugin"]; }
        static ListView SnippetList() { return (ListView)UI.Field<object>(SnippetsPanel(), "SnippetList"); }

        static void Drop(string text)
        {
            // Invokes the private drop handler with a DataObject carrying the text and a Copy
            // effect; each call adds one row, as the count checks show.
            UI.Call(SnippetsPanel(), "SnippetList_DragDrop", SnippetList(), new DragEventArgs(new DataObject(text), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        // Starts the editor (keeping Config.xml with launch) and closes it even when the body fails,
        // so a failure leaves no plug-ins loaded for the next test.
        static void With(bool launch, Action<Main> body)
        {
            Main main = launch ? UI.Launch() : UI.Start();
            try { body(main); } finally { UI.Close(main); }
        }

        [Fact]
        public void Start_initializes_each_plugin_once_and_finds_them_by_name()
        {
            UI.Run(() => With(false, main =>
            {
                // Plugins/ also holds GoogleTranslateAPI, DotNetZip, ICSharpCode and System.* DLLs.
                Assert.Equal(5, Global.Plugins.AvailablePlugins.Count);
                // Each of these plug-ins adding its Tools item exactly once shows it was
                // initialized once.
                Assert.Equal(1, ToolsItems(main, "Icon Pack Editor"));
                Assert.Equal(1, ToolsItems(main, "Google Translate"));
                // The Sidebar places the tab Panel inside a SplitContainer: Panel's parent is a
                // split panel, and that panel's parent is the container.
                Assert.IsType<SplitContainer>(main.Panel.Parent.Parent);
                // The Sidebar finds the Snippets plug-in among those loaded and lists it.
                Assert.Single(((ComboBox)UI.Field<object>(Plugin("Sidebar Plugin"), "PluginsBox")).Items);
            }));
        }

        [Fact]
        public void Sidebar_shows_the_chosen_companion_and_keeps_its_side_175_wide()
        {
            UI.Run(() => With(false, main =>
            {
                // The box lists the Snippets plug-in at index 0, and selecting it makes its panel
                // the container's first control.
                ComboBox box = (ComboBox)UI.Field<object>(Plugin("Sidebar Plugin"), "PluginsBox");
                Assert.Equal("Snippets Sidebar Plugin", box.Items[0]);
                box.SelectedIndex = 0;
                Assert.Same(SnippetsPanel(), ((Panel)UI.Field<object>(Plugin("Sidebar Plugin"), "SidebarContainer")).Controls[0]);
                // A companion is listed and found by its Name, whatever its Text, and
                // GetControls gives every registered one.
                object sidebar = Plugin("Sidebar Plugin");
                UserControl other = new UserControl();
                other.Name = "Other";
                UI.Call(sidebar, "AddSidebarPlugin", other);
                box.SelectedItem = "Other";
                Assert.Same(other, ((Panel)UI.Field<object>(sidebar, "SidebarContainer")).Controls[0]);
                Assert.Contains(other, (UserControl[])sidebar.GetType().GetMethod("GetControls").Invoke(sidebar, null));
                // Removing the shown one empties the panel.
                UI.Call(sidebar, "RemoveSidebarPlugin", other);
                Assert.Empty(((Panel)UI.Field<object>(sidebar, "SidebarContainer")).Controls);
                // Resizing after the panel is emptied checks that the side keeps its width at the
                // new window size.
                main.Width = 900;
                // Mono's SplitContainer may round a distance down by one pixel (725 reads back 724).
                Assert.InRange(main.Width - ((SplitContainer)main.Panel.Parent.Parent).SplitterDistance, 175, 176);
            }));
        }

        [Fact]
        public void Snippets_takes_a_drop_inserts_at_the_caret_and_removes()
        {
            // Deleting the saved list first leaves the two drops as the only rows.
            File.Delete(UI.Root + "/Plugins/Snippets.xml");
            UI.Run(() => With(false, main =>
            {
                ((ComboBox)UI.Field<object>(Plugin("Sidebar Plugin"), "PluginsBox")).SelectedIndex = 0;
                Drop("first");
                Drop("SNIP");
                Assert.Equal(2, SnippetList().Items.Count);

                main.system_menuItem_Get("Menu_File_New").PerformClick();
                TextEditorControl text_box = main.Documents[main.get_selectedID()].text_box;
                text_box.Document.TextContent = "abcd";
                text_box.ActiveTextAreaControl.Caret.Position = new TextLocation(2, 0);
                // Row 1 is SNIP, the second drop, since drops append in order.
                SnippetList().Items[1].Selected = true;
                ((ToolStripMenuItem)UI.Field<object>(SnippetsPanel(), "menu_select")).PerformClick();
                Assert.Equal("abSNIPcd", text_box.Document.TextContent);

                SnippetList().Items[0].Selected = true;
                ((ToolStripMenuItem)UI.Field<object>(SnippetsPanel(), "menu_remove")).PerformClick();
                // After row 0 is removed, the remaining row's second column holds SNIP.
                Assert.Equal("SNIP", SnippetList().Items[0].SubItems[1].Text);
                Assert.Single(SnippetList().Items);
            }));
        }

        [Fact]
        public void Exit_disposes_every_plugin_and_the_next_start_has_the_snippets()
        {
            File.Delete(UI.Root + "/Plugins/Snippets.xml");
            bool editor_back = false;
            int plugin_items = -1;
            UI.Run(() => With(false, main =>
            {
                ((ComboBox)UI.Field<object>(Plugin("Sidebar Plugin"), "PluginsBox")).SelectedIndex = 0;
                // The text holds a newline and ]]>, and later launches must read it back
                // unchanged.
                Drop("kept\nsnippet ]]> end");
                // Runs after Main_FormClosing has closed the plug-ins, before the form is disposed.
                main.FormClosed += (s, e) =>
                {
                    // Main as Panel's parent again shows the Sidebar's SplitContainer was taken
                    // down before the form is disposed.
                    editor_back = main.Panel.Parent == main;
                    plugin_items = ToolsItems(main, "Icon Pack Editor") + ToolsItems(main, "Google Translate")
                        + (main.Menu_Content.Items.ContainsKey("Google_Translate_Translate_Context") ? 1 : 0);
                };
            }));
            // Read after UI.Run returns, from values the FormClosed handler captured.
            Assert.True(editor_back);
            Assert.Equal(0, plugin_items);
            // No plug-in is left loaded once the editor has closed.
            Assert.Equal(0, Global.Plugins.AvailablePlugins.Count);
            // The panel is never shown now: the list still comes from Snippets.xml, and the exit
            // saves it again for the start after.
            UI.Run(() => With(true, main => Assert.Equal("kept\nsnippet ]]> end", SnippetList().Items[0].SubItems[1].Text)));
            // The next launch still has one snippet, so saving again on exit did not duplicate it.
            UI.Run(() => With(true, main => Assert.Single(SnippetList().Items)));
        }

        [Fact]
        public void Libraries_without_plugins_are_passed_over_and_deactivated_ones_only_listed()
        {
            UI.Run(() => With(false, main =>
            {
                UI.Answer(DialogResult.OK); // GoogleTranslatePlugin says "Disposing"
                // Closing first lets FindPlugins load again into an empty set, now with Snippets
                // disabled and a file that is not an assembly in the folder.
                Global.Plugins.ClosePlugins();
                Main.app_settings.disabled_plugins.Add("Snippets Sidebar Plugin");
                // The broken file must be passed over without ending the scan; the finally block
                // deletes it even if FindPlugins throws.
                File.WriteAllText(UI.Root + "/Plugins/Broken.dll", "not an assembly");
                try
                {
                    Global.Plugins.FindPlugins(UI.Root + "/Plugins");
                }
                finally
                {
                    File.Delete(UI.Root + "/Plugins/Broken.dll");
                }
                // The count is back at 5: the broken file adds nothing and the disabled Snippets
                // plug-in is still listed.
                Assert.Equal(5, Global.Plugins.AvailablePlugins.Count);
                // The reload adds the Google Translate item once more and leaves no duplicate from
                // the first load.
                Assert.Equal(1, ToolsItems(main, "Google Translate"));
                // The disabled Snippets plug-in is listed but not offered to the Sidebar, so its
                // box stays empty.
                Assert.Empty(((ComboBox)UI.Field<object>(Plugin("Sidebar Plugin"), "PluginsBox")).Items);
            }));
        }
    }
}
