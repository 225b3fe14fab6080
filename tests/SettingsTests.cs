/*
 * Writes Config.xml, toolbar, icon-pack and translation files, starts the editor and checks that
 * settings, recent files, favourites, toolbars, icon packs, shortcuts, translations and
 * command-line arguments take effect. UI.Start takes file paths and switches to open, while
 * UI.Launch starts from the Config.xml on disk. Restart tests change state, close with UI.Close
 * and read it back after UI.Launch. Config replaces the whole file, so any field it leaves out
 * comes up at its default. Where files are deleted inside the run, values are copied from the
 * window first and asserted afterwards.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Notepad_X;
using Notepad_X.Classes;
using Notepad_X.Components;
using Xunit;

namespace NotepadX.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Wraps body in the NotepadX root element and overwrites Config.xml, so the config holds
        /// only the fields a test names.
        /// </summary>
        static void Config(string body) { File.WriteAllText(UI.Root + "/Config.xml", "<NotepadX>" + body + "</NotepadX>"); }

        static string Toolbar(string name, string items)
        {
            // Every toolbar file gets the same complete Information block, so only the items
            // differ between files.
            return UI.Temp(name, "<Toolbar><Information><Name>T</Name><Author>A</Author><Version>1</Version><Description>D</Description></Information>" + items + "</Toolbar>");
        }

        /// <summary>
        /// rest carries the item's Code, Text or Image elements, whichever it needs.
        /// </summary>
        static string Item(string type, string style, string rest) { return "<Item><Type>" + type + "</Type><Style>" + style + "</Style>" + rest + "</Item>"; }

        static ToolStripMenuItem Menu(Main main, string name) { return main.system_menuItem_Get(name); }

        static Document Selected(Main main) { return main.Documents[main.get_selectedID()]; }

        /// <summary>
        /// Keeps only RecentMenuItemX entries, skipping the menu's other items, so the result is
        /// just the listed paths in order.
        /// </summary>
        static string[] Paths(ToolStripMenuItem menu) { return menu.DropDownItems.OfType<RecentMenuItemX>().Select(r => r.path).ToArray(); }

        // A key press as it reaches the window's command keys (menu shortcuts).
        static bool Key(Main main, Keys keys)
        {
            // 0x100 is the Windows key-down message; WParam carries only the key code, while the
            // modifiers travel in the keys argument passed next.
            Message msg = Message.Create(main.Handle, 0x100, (IntPtr)(keys & Keys.KeyCode), IntPtr.Zero);
            // ProcessCmdKey is non-public, so it is reached by reflection; it returns true when a
            // shortcut took the key.
            return (bool)typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { msg, keys });
        }

        [Fact]
        public void Settings_survive_a_restart()
        {
            UI.Run(() =>
            {
                string a = UI.Temp("a.txt", "alpha");
                Main main = UI.Start(a);
                // Bounds, font, colours and status bar are set directly, and app_SetSettings
                // applies them to the window before close.
                main.Bounds = new Rectangle(40, 50, 700, 500);
                Settings settings = Main.app_settings;
                settings.font = new Font(FontFamily.GenericMonospace, 13F, FontStyle.Bold);
                settings.BackgroundColor = "#102030";
                settings.TextColor = "Red";
                settings.status_bar = false;
                main.app_SetSettings();
                // The LineNumbers click and the favourite added for a.txt are both expected back
                // after the restart.
                Menu(main, "Menu_Tools_LineNumbers").PerformClick();
                Menu(main, "Menu_Tools_Favourites_Add").PerformClick();
                UI.Close(main);

                main = UI.Launch();
                settings = Main.app_settings;
                Assert.Equal(new Rectangle(40, 50, 700, 500), main.Bounds);
                Assert.Equal(new object[] { FontFamily.GenericMonospace.Name, 13F, FontStyle.Bold, "#102030", "Red" }, new object[] { settings.font.Name, settings.font.Size, settings.font.Style, settings.BackgroundColor, settings.TextColor });
                Assert.False(main.StatusBar.Visible);
                Assert.False(Menu(main, "Menu_Tools_LineNumbers").Checked);
                // Opening a at start made it the first recent entry.
                Assert.Equal(a, settings.recent[0].path);
                Assert.Equal(new[] { a }, Paths(Menu(main, "Menu_Tools_Favourites")));
                // SaveAs still has Ctrl+Shift+S after the restart.
                Assert.Equal(Keys.Control | Keys.Shift | Keys.S, Menu(main, "Menu_File_SaveAs").ShortcutKeys);
                UI.Close(main);
            });
        }

        [Fact]
        public void Recent_list_grows_opens_and_clears()
        {
            UI.Run(() =>
            {
                string a = UI.Temp("r1.txt", "one"), b = UI.Temp("r2.txt", "two");
                Main main = UI.Start(a, b);
                RecentMenuItemX[] recent = Main.app_settings.recent;
                // b was opened last, so it heads the list; the third slot is empty, with a null
                // path and not Available.
                Assert.Equal(new[] { b, a, null }, recent.Take(3).Select(r => r.path));
                Assert.Equal(new[] { true, true, false }, recent.Take(3).Select(r => r.Available));
                // recent[0] is the Recent menu's item at index 2, after two other items.
                Assert.Same(recent[0], Menu(main, "Menu_File_Recent").DropDownItems[2]);

                // Opening a from the list selects its tab and moves it back to the front.
                recent[1].PerformClick();
                Assert.Equal(a, Selected(main).path);
                Assert.Equal(new[] { a, b }, recent.Take(2).Select(r => r.path));

                Menu(main, "Menu_File_Recent_Clear").PerformClick();
                // Clear leaves each slot of the same array with no path and not Available.
                Assert.All(recent, r => Assert.False(r.Available || r.path != null));
                UI.Close(main);
            });
        }

        [Fact]
        public void Favourites_add_open_and_organize()
        {
            UI.Run(() =>
            {
                string a = UI.Temp("f1.txt", "1"), b = UI.Temp("f2.txt", "2"), c = UI.Temp("f3.txt", "3");
                Main main = UI.Start(a, b, c);
                ToolStripMenuItem menu = Menu(main, "Menu_Tools_Favourites");
                // Adds each of the three tabs; the fourth add repeats c, still selected, and must
                // not list it twice.
                for (int i = 0; i < 3; i++)
                {
                    main.Panel.SelectedIndex = i;
                    Menu(main, "Menu_Tools_Favourites_Add").PerformClick();
                }
                Menu(main, "Menu_Tools_Favourites_Add").PerformClick();
                Assert.Equal(new[] { a, b, c }, Paths(menu));

                // Clicking the second favourite selects b's tab.
                menu.DropDownItems.OfType<RecentMenuItemX>().ElementAt(1).PerformClick();
                Assert.Equal(b, Selected(main).path);

                // The dialog is shown again: each favourite is listed once, every time.
                int rows = 0;
                // The first showing is cancelled, so the count on the second also checks that
                // showing again does not add rows twice.
                UI.Answer(DialogResult.Cancel);
                Menu(main, "Menu_Tools_Favourites_Organize").PerformClick();
                UI.Answer(DialogResult.OK, form =>
                {
                    rows = UI.Field<ListView>(form, "list").Items.Count;
                    // Selecting row 1, pressing l_r and then co_apply leaves a and c, as the
                    // assert after the dialog expects.
                    UI.Field<ListView>(form, "list").Items[1].Selected = true;
                    UI.Field<Button>(form, "l_r").PerformClick();
                    UI.Field<Button>(form, "co_apply").PerformClick();
                });
                Menu(main, "Menu_Tools_Favourites_Organize").PerformClick();
                Assert.Equal(3, rows);
                Assert.Equal(new[] { a, c }, Paths(menu));
                UI.Close(main);
            });
        }

        [Fact]
        public void Toolbar_file_loads_and_its_buttons_act()
        {
            UI.Run(() =>
            {
                // Six items cover each type; the Tag code wraps text in b tags, escaped as XML.
                string file = Toolbar("tb.xml",
                    Item("Button", "Text", "<Code>System|new</Code><Text>New</Text>") +
                    Item("Button", "Text", "<Code>Tag|&lt;b&gt;|&lt;/b&gt;</Code><Text>Bold</Text>") +
                    Item("Label", "Text", "<Text>Label</Text>") +
                    Item("Dropdown", "Text", "<Text>More</Text>") +
                    Item("Button", "Image", "<Image>pic.png</Image>") +
                    Item("Button", "Text", "<Code>System|pasteFormated</Code><Text>Paste</Text>"));
                // The image is saved next to the toolbar file, so the relative name pic.png is
                // found there.
                new Bitmap(16, 16).Save(Path.Combine(Path.GetDirectoryName(file), "pic.png"), ImageFormat.Png);
                Config("<Toolbars><File>" + file + "</File></Toolbars>");
                Main main = UI.Launch();
                ToolStrip strip = ((Toolbar)Main.app_settings.toolbars[0]).nToolbar;
                Assert.Same(main, strip.Parent);
                // Label becomes ToolBarLabelX and Dropdown MenuItemX, while each Button, text or
                // image, becomes ToolBarButtonX.
                Assert.Equal("ToolBarButtonX ToolBarButtonX ToolBarLabelX MenuItemX ToolBarButtonX ToolBarButtonX", string.Join(" ", strip.Items.Cast<ToolStripItem>().Select(i => i.GetType().Name)));
                Assert.NotNull(strip.Items[4].Image);

                strip.Items[0].PerformClick();
                // With no file given the editor starts with no tab, and the New button makes the
                // first one.
                Assert.Equal(1, main.Panel.TabCount);
                strip.Items[1].PerformClick();
                // In the empty document with nothing selected, the tag goes in as an empty pair.
                Assert.Equal("<b></b>", Selected(main).text_box.Document.TextContent);
                // With nothing selected the tag goes in at the caret.
                Selected(main).text_box.ActiveTextAreaControl.Caret.Position = Selected(main).text_box.Document.OffsetToPosition(3);
                strip.Items[1].PerformClick();
                Assert.Equal("<b><b></b></b>", Selected(main).text_box.Document.TextContent);
                Clipboard.SetText("pasted");
                // The pasteFormated button must put the clipboard text somewhere in the document.
                strip.Items[5].PerformClick();
                Assert.Contains("pasted", Selected(main).text_box.Document.TextContent);
                UI.Close(main);
            });
        }

        [Fact]
        public void Icon_pack_images_show_on_the_menus()
        {
            UI.Run(() =>
            {
                string pack = UI.Root + "/Icons/npxtest";
                Directory.CreateDirectory(pack);
                Bitmap red = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(red))
                    g.Clear(Color.Red);
                red.Save(pack + "/file.png", ImageFormat.Png);
                // The pack's XML sits next to its folder; ImageFolder names that folder and the
                // Icon entry maps key File to file.png.
                File.WriteAllText(pack + ".xml", "<NotepadX><Information><Name>npxtest</Name><Author>A</Author><Version>1</Version><Description>D</Description><Link>L</Link><ImageFolder>npxtest</ImageFolder></Information><Icon Key=\"File\" File=\"file.png\"/></NotepadX>");
                Config("<Icons>npxtest</Icons>");
                Main main = UI.Launch();
                // The image is taken before close, and the pack is removed before the assert, so a
                // failing assert still leaves no pack behind.
                Image image = Menu(main, "Menu_File").Image;
                UI.Close(main);
                File.Delete(pack + ".xml");
                Directory.Delete(pack, true);
                // A red centre pixel shows the File menu shows the pack's image.
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)image).GetPixel(8, 8).ToArgb());
            });
        }

        [Fact]
        public void Ctrl_S_saves_and_Ctrl_2_selects_the_second_tab()
        {
            UI.Run(() =>
            {
                string a = UI.Temp("k1.txt", "one"), b = UI.Temp("k2.txt", "two");
                Main main = UI.Start(a, b);
                // Tab 0 is selected first, so Ctrl+2 has to move the selection.
                main.Panel.SelectedIndex = 0;
                // Ctrl+2 selects the second tab, index 1.
                Assert.True(Key(main, Keys.Control | Keys.D2));
                Assert.Equal(1, main.Panel.SelectedIndex);

                Selected(main).text_box.Document.Insert(0, "new ");
                // Ctrl+S saves the edited b, so inserting "new " at offset 0 gives "new two" on
                // disk.
                Assert.True(Key(main, Keys.Control | Keys.S));
                Assert.Equal("new two", File.ReadAllText(b));
                UI.Close(main);
            });
        }

        [Fact]
        public void Translation_file_changes_the_menu_captions()
        {
            UI.Run(() =>
            {
                Directory.CreateDirectory(UI.Root + "/translations");
                File.WriteAllText(UI.Root + "/translations/npxtest.xml", "<NotepadX><Information><Language>Francais</Language><Author>A</Author><Version>1</Version></Information><String id=\"File\">Fichier</String></NotepadX>");
                // Config names the translation by its file name.
                Config("<Language>npxtest.xml</Language>");
                Main main = UI.Launch();
                string caption = Menu(main, "Menu_File").Text;
                UI.Close(main);
                File.Delete(UI.Root + "/translations/npxtest.xml");
                // Asserted after the file is deleted, from the caption read before close.
                Assert.Equal("Fichier", caption);
            });
        }

        [Fact]
        public void New_command_opens_a_document_beside_the_file()
        {
            UI.Run(() =>
            {
                // After /new the file would go into its empty tab (system_open reuses one).
                string a = UI.Temp("n.txt", "text");
                // Arguments are handled in order: a goes into the first tab, then /new adds
                // Document 2.
                Main main = UI.Start(a, "/new");
                Assert.Equal(new[] { "n.txt", "Document 2" }, main.Panel.TabPages.Cast<TabPage>().Select(t => t.Text));
                Assert.Equal(a, main.Documents[0].path);
                UI.Close(main);
            });
        }

        [Fact]
        public void Broken_toolbar_file_is_left_out()
        {
            UI.Run(() =>
            {
                // broken.xml's button has Code but no Text; the whole file is left out, its valid
                // label too, while good.xml still loads.
                string broken = Toolbar("broken.xml", Item("Label", "Text", "<Text>Broken</Text>") + Item("Button", "Text", "<Code>System|new</Code>"));
                string good = Toolbar("good.xml", Item("Button", "Text", "<Text>Good</Text>"));
                Config("<Toolbars><File>" + broken + "</File><File>" + good + "</File></Toolbars>");
                Main main = UI.Launch();
                Assert.Equal(new[] { good }, Main.app_settings.toolbars.Cast<Toolbar>().Select(t => t.file));
                // No strip starting with the Broken label was placed on the form.
                Assert.DoesNotContain(main.Controls.OfType<ToolStrip>(), s => s.Items.Count > 0 && s.Items[0].Text == "Broken");
                UI.Close(main);
            });
        }

        [Fact]
        public void Missing_config_field_keeps_its_default()
        {
            UI.Run(() =>
            {
                // Only StatusBar is given, so the font and the Save shortcut must come up at
                // Courier New 10 and Ctrl+S.
                Config("<StatusBar>False</StatusBar>");
                Main main = UI.Launch();
                Assert.False(main.StatusBar.Visible);
                Assert.Equal(new Font("Courier New", 10F), Main.app_settings.font);
                Assert.Equal(Keys.Control | Keys.S, Menu(main, "Menu_File_Save").ShortcutKeys);
                UI.Close(main);
            });
        }
    }
}
