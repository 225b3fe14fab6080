/*
 * Drives Tools > Options through the dialog's named controls and checks the effect on the main
 * window and on Main.app_settings. Options registers a UI.Answer callback first and then clicks
 * the menu item that shows the dialog. The callback selects the page, lets the test act on it,
 * then presses Apply or Cancel. Dialogs opened from inside a page, such as font, colour and
 * filter, are answered the same way, each registered right before the click that opens it. Each
 * test runs in UI.Run and starts and closes its own Main, and the translation and highlighter
 * tests delete the files they left under UI.Root afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Notepad_X;
using Notepad_X.Classes;
using Xunit;

namespace NotepadX.Tests
{
    /// <summary>
    /// Tools > Options: each page's Apply reaches the window, Cancel reaches nothing.
    /// </summary>
    public class OptionsTests
    {
        /// <summary>
        /// Finds the button through UI.Field by its field name, not its caption, and clicks it, so
        /// pages and buttons are addressed by names such as m_general or co_apply.
        /// </summary>
        static void Click(Form form, string name)
        {
            UI.Field<Button>(form, name).PerformClick();
        }

        /// <summary>
        /// Opens Tools > Options on the page of the menu button, lets drive work it, then presses
        /// button.
        /// </summary>
        static void Options(Main main, string page, Action<Options> drive, string button = "co_apply")
        {
            // The menu click on the next line shows the dialog, so its steps are registered first;
            // the page button is clicked before drive so the controls drive touches belong to that
            // page.
            UI.Answer(DialogResult.OK, f => { Click(f, page); drive((Options)f); Click(f, button); });
            main.system_menuItem_Get("Menu_Tools_Options").PerformClick();
        }

        /// <summary>
        /// Selects the row of the list whose first column is text.
        /// </summary>
        static ListViewItem Row(Options o, string list, string text)
        {
            // First throws when no row has this text, so a missing entry fails the test here; the
            // selected row is what the page's up, remove, set and deactivate buttons act on.
            ListViewItem row = UI.Field<ListView>(o, list).Items.Cast<ListViewItem>().First(r => r.Text == text);
            row.Selected = true;
            return row;
        }

        [Fact]
        public void General_hides_the_status_bar_and_sets_font_and_colours()
        {
            UI.Run(() =>
            {
                Main main = UI.Start();
                main.handler_new(null, null);
                // The font and colour dialogs open from inside Options, so each gets its own
                // UI.Answer just before the button that shows it is clicked.
                Options(main, "m_general", o =>
                {
                    UI.Field<CheckBox>(o, "g_statusbar").Checked = false;
                    // The callback sets the FontDialog field held by the Options form, not the
                    // shown dialog d, so the page reads the chosen font from that field once the
                    // dialog returns OK.
                    UI.Answer(DialogResult.OK, d => UI.Field<FontDialog>(o, "g_fontdialog").Font = new Font("Serif", 14));
                    Click(o, "g_font");
                    UI.Answer(DialogResult.OK, d => UI.Field<ColorDialog>(o, "g_colordialog").Color = Color.Red);
                    Click(o, "g_textcolor");
                });
                Assert.False(main.StatusBar.Visible);
                // A document exists to receive the 14 point font only because handler_new created
                // one before Options applied.
                Assert.Equal(14, main.Documents[0].text_box.Font.Size);
                Assert.Equal(Color.Red.ToArgb(), Settings.ParseColor(Main.app_settings.TextColor).ToArgb());
                // Only the text colour was chosen, so the background colour is expected to stay
                // null after Apply.
                Assert.Null(Main.app_settings.BackgroundColor);
                UI.Close(main);
            });
        }

        [Fact]
        public void A_translation_changes_the_menu_captions()
        {
            // The list shows the Language element, Testish, while app_settings.language keeps the
            // file name, x.xml, as the two asserts show.
            string file = UI.Root + "/translations/x.xml";
            Directory.CreateDirectory(UI.Root + "/translations");
            // Only the File string is translated, and the assert expects it as the caption of
            // Menu_File.
            File.WriteAllText(file, "<NotepadX><Information><Language>Testish</Language><Author>t</Author><Version>1</Version></Information><String id=\"File\">Fichier</String></NotepadX>");
            UI.Run(() =>
            {
                Main main = UI.Start();
                Options(main, "m_translation", o => Row(o, "t_list", "Testish"));
                Assert.Equal("Fichier", main.system_menuItem_Get("Menu_File").Text);
                Assert.Equal("x.xml", Main.app_settings.language);
                UI.Close(main);
            });
            // Removed after the run so the translations folder no longer holds the test file.
            File.Delete(file);
        }

        static string ToolbarFile(string name)
        {
            // The toolbar's Name and its single button text are both name, so list rows and
            // Toolbar.Name can be matched by that one letter.
            return UI.Temp(name + ".xml", "<Toolbar><Information><Name>" + name + "</Name><Author>t</Author><Version>1</Version><Description>d</Description></Information><Item><Type>Button</Type><Style>Text</Style><Text>" + name + "</Text></Item></Toolbar>");
        }

        [Fact]
        public void Toolbars_are_added_moved_and_removed_and_a_non_toolbar_is_refused()
        {
            // bad.xml has no Information block and is refused, so four picks list only A, B and C;
            // putting it second shows that a refusal does not stop the later adds.
            string[] files = { ToolbarFile("A"), UI.Temp("bad.xml", "<Toolbar/>"), ToolbarFile("B"), ToolbarFile("C") };
            UI.Run(() =>
            {
                Main main = UI.Start();
                int listed = 0;
                Options(main, "m_toolbars", o =>
                {
                    foreach (string file in files)
                    {
                        // UI.Pick supplies the path for the file dialog that the add button opens.
                        UI.Pick(file);
                        Click(o, "tl_add");
                    }
                    listed = UI.Field<ListView>(o, "tl_list").Items.Count;
                });
                // The count is read inside the dialog; toolbars[0] is A because it was added
                // first.
                Assert.Equal(3, listed);
                // A is kept before the second dialog so its strip can be checked after removal.
                Toolbar a = (Toolbar)Main.app_settings.toolbars[0];
                Assert.True(main.Controls.Contains(a.nToolbar));
                Options(main, "m_toolbars", o =>
                {
                    // Moving C up from the third row gives A C B; removing A then leaves C B.
                    Row(o, "tl_list", "C");
                    Click(o, "tl_up");
                    Row(o, "tl_list", "A");
                    Click(o, "tl_remove");
                });
                Assert.Equal("C B", string.Join(" ", Main.app_settings.toolbars.Cast<Toolbar>().Select(t => t.Name)));
                // Removing A also clears its strip reference.
                Assert.Null(a.nToolbar);
                // Strips dock from the last control up, so the first toolbar has the higher index.
                Toolbar c = (Toolbar)Main.app_settings.toolbars[0], b = (Toolbar)Main.app_settings.toolbars[1];
                Assert.True(main.Controls.GetChildIndex(c.nToolbar) > main.Controls.GetChildIndex(b.nToolbar));
                UI.Close(main);
            });
        }

        [Fact]
        public void A_highlighter_added_appears_in_the_highlight_menu()
        {
            // A definition with only a name and an extension is enough to be added.
            string file = UI.Temp("Zed.xshd", "<SyntaxDefinition name=\"Zed\" extensions=\".zed\"></SyntaxDefinition>");
            UI.Run(() =>
            {
                Main main = UI.Start();
                Options(main, "m_highlighters", o =>
                {
                    UI.Pick(file);
                    Click(o, "h_add");
                });
                // The highlight menu gains an item keyed by the definition's name.
                Assert.True(main.system_menuItem_Get("Menu_Tools_Highlight").DropDownItems.ContainsKey("Menu_Tools_Hightlight_Zed"));
                UI.Close(main);
            });
            // The add leaves a copy in Highlighters under UI.Root, and that copy is what gets
            // deleted here.
            File.Delete(UI.Root + "/Highlighters/Zed.xshd");
        }

        [Fact]
        public void A_filter_added_is_offered_by_the_open_dialog()
        {
            UI.Run(() =>
            {
                Main main = UI.Start();
                Options(main, "m_extensions", o =>
                {
                    // The filter dialog's d and e boxes take the description and the pattern,
                    // which are stored joined by a bar, as the next assert expects.
                    UI.Answer(DialogResult.OK, d => { UI.Field<TextBox>(d, "d").Text = "Zed files"; UI.Field<TextBox>(d, "e").Text = "*.zed"; });
                    Click(o, "e_o_add");
                });
                Assert.Equal("Zed files|*.zed", Main.app_settings.extension_open);
                string[] offered = null;
                // Cancel closes the open dialog without opening anything; the callback gathers the
                // entries of every ComboBox directly on the dialog so the new description can be
                // found among them.
                UI.Answer(DialogResult.Cancel, d => offered = d.Controls.OfType<ComboBox>().SelectMany(c => c.Items.Cast<object>()).Select(i => i.ToString()).ToArray());
                main.system_menuItem_Get("Menu_File_Open").PerformClick();
                Assert.Contains("Zed files", offered);
                UI.Close(main);
            });
        }

        [Fact]
        public void A_new_shortcut_lands_on_the_menu_item()
        {
            UI.Run(() =>
            {
                Main main = UI.Start();
                Options(main, "m_shortcuts", o =>
                {
                    // Shortcut rows are keyed by menu item name; Control and Alt with O must
                    // combine into one Keys value on that item.
                    Row(o, "sc_list", "Menu_Tools_Options");
                    UI.Field<CheckBox>(o, "sc_control").Checked = true;
                    UI.Field<CheckBox>(o, "sc_alt").Checked = true;
                    UI.Field<ComboBox>(o, "sc_key").SelectedItem = Keys.O;
                    Click(o, "sc_set");
                });
                Assert.Equal(Keys.Control | Keys.Alt | Keys.O, main.system_menuItem_Get("Menu_Tools_Options").ShortcutKeys);
                UI.Close(main);
            });
        }

        [Fact]
        public void A_plugin_deactivated_stays_off_after_a_restart()
        {
            UI.Run(() =>
            {
                Main main = UI.Start();
                // The group is taken from the existing Options_Dialog, so the same control is
                // checked before and after its single button goes with the deactivated plug-in.
                Control group = main.Options_Dialog.tab_i.Controls["i_group"];
                Assert.Single(group.Controls.OfType<Button>());
                Options(main, "m_plugins", o =>
                {
                    Row(o, "p_list", "Icon Pack Import Plugin");
                    Click(o, "p_deactivate");
                });
                Assert.Empty(group.Controls.OfType<Button>());
                UI.Close(main);
                // UI.Launch starts again from the saved settings, so the deactivation has to come
                // back from there, both in the panel and in disabled_plugins.
                main = UI.Launch();
                Assert.Empty(main.Options_Dialog.tab_i.Controls["i_group"].Controls.OfType<Button>());
                Assert.Contains("Icon Pack Import Plugin", Main.app_settings.disabled_plugins.Cast<string>());
                UI.Close(main);
            });
        }

        [Fact]
        public void Cancel_changes_nothing()
        {
            UI.Run(() =>
            {
                Main main = UI.Start();
                // The unchecked status bar and the removed Menu_File_New shortcut are both dropped
                // by co_cancel.
                Options(main, "m_general", o => UI.Field<CheckBox>(o, "g_statusbar").Checked = false, "co_cancel");
                Options(main, "m_shortcuts", o =>
                {
                    Row(o, "sc_list", "Menu_File_New");
                    Click(o, "sc_remove");
                }, "co_cancel");
                Assert.True(main.StatusBar.Visible);
                Assert.True(Main.app_settings.status_bar);
                // Ctrl+N is the shortcut expected on Menu_File_New, left as it was before the
                // cancelled removal.
                Assert.Equal(Keys.Control | Keys.N, main.system_menuItem_Get("Menu_File_New").ShortcutKeys);
                bool shown = false;
                // Reopening finds the box still checked, so Cancel also drops the dialog's own
                // pending state, not only the window's.
                Options(main, "m_general", o => shown = UI.Field<CheckBox>(o, "g_statusbar").Checked, "co_cancel");
                Assert.True(shown);
                UI.Close(main);
            });
        }
    }
}
