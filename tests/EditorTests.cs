/*
 * Drives the Main form end to end, one xUnit fact per area: tabs, the tab context menu, opening,
 * saving, editing, find, replace and go-to, highlighting, line numbers with printing, and help.
 * Each fact wraps its steps in UI.Run, starts with UI.Start and ends with UI.Close. In between it
 * clicks menu items found by name through system_menuItem_Get, or calls Main's handlers directly
 * with UI.Call. Wherever a step opens a dialog, the UI.Answer or UI.Pick call for it comes before
 * that step. Assertions read tab texts, the window title, the selected tab's ImageKey, editor text
 * and files written under temporary paths.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using Notepad_X;
using Xunit;

namespace NotepadX.Tests
{
    /// <summary>
    /// The editor's own jobs: tabs, files, editing, the find, replace and go-to bars, highlighting,
    /// printing and the help menu.
    /// </summary>
    public class EditorTests
    {
        /// <summary>
        /// Clicks a menu item of Main, looked up by its name, so the same Click handlers run as for
        /// a user's click.
        /// </summary>
        static void Click(Main main, string item)
        {
            main.system_menuItem_Get(item).PerformClick();
        }

        /// <summary>
        /// Finds the selected tab's editor: get_selectedID gives the key into Documents, which
        /// later steps also index directly, such as Documents[0].
        /// </summary>
        static TextEditorControl Editor(Main main)
        {
            return main.Documents[main.get_selectedID()].text_box;
        }

        // The middle of the mark the selected tab shows: green when saved, red when changed.
        static Color Mark(Main main)
        {
            // Takes the ImageList entry stored under the selected tab's ImageKey and reads one
            // pixel, so callers compare its R and G channels rather than an exact colour.
            return ((Bitmap)main.Panel.ImageList.Images[main.Panel.SelectedTab.ImageKey]).GetPixel(8, 8);
        }

        /// <summary>
        /// Three documents come from File &gt; New, Tabs &gt; New and File &gt; New, so the tabs
        /// are Document 1 to 3 and the selected third one names the window. Next from index 2 wraps
        /// to 0, and Previous from 0 wraps back to 2.
        /// </summary>
        [Fact]
        public void Tabs_new_next_previous_rename_and_close()
        {
            UI.Run(() =>
            {
                Main main = UI.Start();
                Assert.Equal("Notepad X v2", main.Text);
                Assert.Equal(0, main.Panel.TabCount);
                Click(main, "Menu_File_New");
                Click(main, "Menu_Tabs_New");
                Click(main, "Menu_File_New");
                Assert.Equal("Document 2", main.Panel.TabPages[1].Text);
                Assert.Equal("Document 3 - Notepad X v2", main.Text);
                Click(main, "Menu_Tabs_Next");
                Assert.Equal(0, main.Panel.SelectedIndex);
                Click(main, "Menu_Tabs_Previous");
                Assert.Equal(2, main.Panel.SelectedIndex);

                // The new name comes from the Rename_Name box and takes effect when
                // handler_Rename_OK is called; the window title follows at once.
                Click(main, "Menu_Tabs_Rename");
                UI.Field<ToolStripTextBox>(main, "Rename_Name").Text = "notes";
                UI.Call(main, "handler_Rename_OK", null, null);
                Assert.Equal("notes - Notepad X v2", main.Text);

                // An edit switches the tab's ImageKey to documentchanged. On close, the Text read
                // in the UI.Answer callback must be the tab name "notes", and Cancel must keep all
                // three tabs.
                Editor(main).Document.Insert(0, "changed");
                Assert.Equal("documentchanged", main.Panel.SelectedTab.ImageKey);
                string asked = null;
                UI.Answer(DialogResult.Cancel, f => asked = f.Text);
                Click(main, "Menu_Tabs_Close");
                Assert.Equal("notes", asked);
                Assert.Equal(3, main.Panel.TabCount);
                // The slot of a closed document is reused without touching the open tabs.
                main.Panel.SelectedIndex = 1;
                // Document 2 at index 1 has no edits, so it closes without a question, and "notes"
                // moves to index 1.
                Click(main, "Menu_File_Close");
                // The tab that follows the closed one shows its page and names the window.
                Assert.True(main.Panel.SelectedTab.Visible);
                Assert.Equal("notes - Notepad X v2", main.Text);
                // The next New takes the freed name Document 2 but sits after the open tabs,
                // giving the order Document 1, notes, Document 2.
                Click(main, "Menu_File_New");
                Assert.Equal(new[] { "Document 1", "notes", "Document 2" }, new[] { main.Panel.TabPages[0].Text, main.Panel.TabPages[1].Text, main.Panel.TabPages[2].Text });
                // "notes" still holds its edit, so closing it asks first; No closes it without
                // saving and leaves two tabs.
                main.Panel.SelectedIndex = 1;
                UI.Answer(DialogResult.No);
                Click(main, "Menu_File_Close");
                Assert.Equal(2, main.Panel.TabCount);

                // Index 1 is Document 2; handler_closeOthers keeps only it, so it ends up alone at
                // index 0.
                main.Panel.SelectedIndex = 1;
                main.handler_closeOthers(null, null);
                Assert.Equal("Document 2", main.Panel.TabPages[0].Text);
                Assert.Equal(1, main.Panel.TabCount);
                // Close All after a fresh tab empties the panel, and with no document the title
                // drops the " - name" part.
                Click(main, "Menu_Tabs_New");
                Click(main, "Menu_Tabs_CloseAll");
                Assert.Equal(0, main.Panel.TabCount);
                Assert.Equal("Notepad X v2", main.Text);
                UI.Close(main);
            });
        }

        [Fact]
        public void Tab_context_menu_acts_on_the_right_clicked_tab_and_hidden_tab_keys_stay_in_range()
        {
            UI.Run(() =>
            {
                Main main = UI.Start();
                main.handler_new(null, null);
                main.handler_new(null, null);
                // The right-click lands 2 pixels inside tab 0's rectangle, so the context menu
                // must name Document 1 and its Close must act on that tab.
                Rectangle first = main.Panel.GetTabRect(0);
                UI.Call(main, "handler_PanelMouseDown", main.Panel, new MouseEventArgs(MouseButtons.Right, 1, first.X + 2, first.Y + 2, 0));
                UI.Call(main, "Menu_Context_Opening", null, null);
                ToolStripItem close = main.Menu_Context.Items["Menu_Context_Close"];
                Assert.Equal("Document 1", main.Menu_Context.Items["Menu_Context_SelectedDocument"].Text);
                // For every context close, this test first calls the ItemClicked handler with the
                // item and then clicks the item itself.
                UI.Call(main, "Menu_Context_ItemClicked", main.Menu_Context, new ToolStripItemClickedEventArgs(close));
                close.PerformClick();
                Assert.Equal(1, main.Panel.TabCount);
                Assert.Equal("Document 2", main.Panel.TabPages[0].Text);

                // With one tab open, Tabs_Select_1 must leave the selection at 0 rather than point
                // past the last tab; with two tabs, Tabs_Select_0 picks the first.
                Click(main, "Tabs_Select_1");
                Assert.Equal(0, main.Panel.SelectedIndex);
                main.handler_new(null, null);
                Click(main, "Tabs_Select_0");
                Assert.Equal(0, main.Panel.SelectedIndex);

                // Yes to saving a changed tab closed from its menu saves that tab, not the
                // selected one; a cancelled Save dialog keeps it open.
                main.Documents[main.get_selectedID()].text_box.Document.Insert(0, "first");
                // The file is created and then deleted, so only the save below can make it and the
                // content check reads only what this test wrote.
                string target = UI.Temp("closed.txt", "");
                File.Delete(target);
                main.Panel.SelectedIndex = 1;
                UI.Call(main, "handler_PanelMouseDown", main.Panel, new MouseEventArgs(MouseButtons.Right, 1, first.X + 2, first.Y + 2, 0));
                // First try: Yes, and the callback then sets up Cancel; the count staying at 2
                // shows the close was abandoned. Second try: Yes, then the target path, which must
                // write "first" and close tab 0, leaving Document 1.
                UI.Answer(DialogResult.Yes, f => UI.Answer(DialogResult.Cancel));
                UI.Call(main, "Menu_Context_ItemClicked", main.Menu_Context, new ToolStripItemClickedEventArgs(close));
                close.PerformClick();
                Assert.Equal(2, main.Panel.TabCount);
                UI.Answer(DialogResult.Yes, f => UI.Pick(target));
                UI.Call(main, "Menu_Context_ItemClicked", main.Menu_Context, new ToolStripItemClickedEventArgs(close));
                close.PerformClick();
                Assert.Equal("first", File.ReadAllText(target));
                Assert.Equal("Document 1", main.Panel.TabPages[0].Text);

                // With no tab open the menu does not open.
                Click(main, "Menu_Tabs_CloseAll");
                // After Close All, (5, 5) hits no tab, and Menu_Context_Opening must set Cancel on
                // the args it is given.
                UI.Call(main, "handler_PanelMouseDown", main.Panel, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                CancelEventArgs opening = new CancelEventArgs();
                UI.Call(main, "Menu_Context_Opening", null, opening);
                Assert.True(opening.Cancel);
                UI.Close(main);
            });
        }

        /// <summary>
        /// a.txt comes from the command line through UI.Start(a). b and c come from one pick
        /// written as two quoted paths, which must give two more tabs, with c ("gamma") selected
        /// and marked as saved.
        /// </summary>
        [Fact]
        public void Open_from_the_dialog_the_command_line_and_a_drop_then_reload_a_changed_file()
        {
            string a = UI.Temp("a.txt", "alpha"), b = UI.Temp("b.txt", "beta"), c = UI.Temp("c.txt", "gamma");
            UI.Run(() =>
            {
                Main main = UI.Start(a);
                Assert.Equal("a.txt - Notepad X v2", main.Text);
                UI.Pick("\"" + b + "\" \"" + c + "\"");
                Click(main, "Menu_File_Open");
                Assert.Equal(3, main.Panel.TabCount);
                Assert.Equal("gamma", Editor(main).Text);
                Assert.Equal("documentok", main.Panel.SelectedTab.ImageKey);
                Assert.True(Mark(main).G > Mark(main).R);

                string d = UI.Temp("d.txt", "delta");
                DataObject drop = new DataObject(DataFormats.FileDrop, new string[] { d });
                // The drop goes to the inner TextArea's OnDragDrop with FileDrop data holding
                // d.txt, and the test expects a tab named after that file.
                UI.Call(Editor(main).ActiveTextAreaControl.TextArea, "OnDragDrop", new DragEventArgs(drop, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
                Assert.Equal("d.txt", main.Panel.SelectedTab.Text);

                // The "x" goes into d.txt, the selected tab, so a.txt has no unsaved edit when its
                // file changes on disk.
                Editor(main).Document.Insert(0, "x");
                Assert.Equal("documentchanged", main.Panel.SelectedTab.ImageKey);
                Assert.True(Mark(main).R > Mark(main).G);

                // The file of a tab in the background changes: that tab is reloaded.
                main.Panel.SelectedIndex = 1;
                // One write can raise the watcher more than once, so each question is answered.
                Timer yes = UI.Answer(DialogResult.Yes, null, true);
                // After the write, messages are pumped with Application.DoEvents for up to 10
                // seconds, until the first document shows the new text; the Windows Forms timer
                // returned by UI.Answer only ticks while messages are pumped.
                File.WriteAllText(a, "changed outside");
                DateTime end = DateTime.Now.AddSeconds(10);
                while (main.Documents[0].text_box.Text != "changed outside" && DateTime.Now < end)
                    Application.DoEvents();
                // A further second of pumping lets any later change events be answered before the
                // timer is stopped.
                for (DateTime settle = DateTime.Now.AddSeconds(1); DateTime.Now < settle; )
                    Application.DoEvents();
                yes.Stop();
                Assert.Equal("changed outside", main.Documents[0].text_box.Text);
                // The background reload must not change the selection, which still shows b.txt's
                // "beta".
                Assert.Equal("beta", Editor(main).Text);
                UI.Close(main);
            });
        }

        /// <summary>
        /// target is deleted so the untitled document's first Save goes to a new path. locked is
        /// made read-only, to check that Save As writes over it and the attribute survives.
        /// </summary>
        [Fact]
        public void Save_save_as_a_read_only_file_and_the_prompt_on_exit()
        {
            string target = UI.Temp("new.txt", "");
            File.Delete(target);
            string locked = UI.Temp("locked.txt", "old");
            File.SetAttributes(locked, FileAttributes.ReadOnly);
            UI.Run(() =>
            {
                Main main = UI.Start();
                main.handler_new(null, null);
                Editor(main).Document.Insert(0, "saved text");
                UI.Pick(target);
                Click(main, "Menu_File_Save");
                Assert.Equal("saved text", File.ReadAllText(target));
                Assert.Equal("new.txt - Notepad X v2", main.Text);
                Assert.Equal("documentok", main.Panel.SelectedTab.ImageKey);

                // A write that is refused, here onto a folder, shows why and keeps the document.
                Editor(main).Document.Insert(0, "x");
                string said = null;
                UI.Answer(DialogResult.OK, f => said = UI.MessageText(f));
                // system_savefile takes the path first and the document id second; here the path
                // is the temp folder itself.
                UI.Call(main, "system_savefile", Path.GetTempPath(), main.get_selectedID());
                Assert.NotNull(said);
                Assert.Equal("documentchanged", main.Panel.SelectedTab.ImageKey);
                // Removing the one inserted character returns the text to "saved text" for the
                // Save As check below.
                Editor(main).Document.Remove(0, 1);

                UI.Pick(locked, true);
                Click(main, "Menu_File_SaveAs");
                Assert.Equal("saved text", File.ReadAllText(locked));
                // The whole attribute set is compared, so after the write the file must be
                // ReadOnly with no other attribute.
                Assert.Equal(FileAttributes.ReadOnly, File.GetAttributes(locked));

                Editor(main).Document.Insert(0, "more ");
                UI.Answer(DialogResult.Yes, f => UI.Answer(DialogResult.OK));
                // Closing the window must prompt; the test expects Yes to save to the document's
                // current path, the read-only file from Save As, so its text gains the "more "
                // prefix.
                main.Close();
                Assert.Equal("more saved text", File.ReadAllText(locked));
                UI.Close(main);
            });
        }

        /// <summary>
        /// Trace: "hello" is copied from the context menu and cut from the Edit menu, leaving "".
        /// Pasting from both menus gives "hellohello". Undo removes only the second paste, giving
        /// "hello", and Redo brings it back. A context Select All and Cut empties the text, and
        /// Copy then changes nothing.
        /// </summary>
        [Fact]
        public void Edit_menu_and_editor_context_menu_undo_redo_cut_copy_paste_select_all()
        {
            UI.Run(() =>
            {
                Main main = UI.Start();
                main.handler_new(null, null);
                TextEditorControl editor = Editor(main);
                // Assert.Same requires Main's Menu_Content instance itself; the control passes it
                // on to its inner RichTextBox in OnContextMenuStripChanged.
                Assert.Same(main.Menu_Content, editor.ContextMenuStrip);
                editor.Document.Insert(0, "hello");
                Click(main, "Menu_Edit_SelectAll");
                main.Menu_Content.Items["Menu_Content_Copy"].PerformClick();
                Click(main, "Menu_Edit_Cut");
                Assert.Equal("", editor.Text);
                main.Menu_Content.Items["Menu_Content_Paste"].PerformClick();
                Click(main, "Menu_Edit_Paste");
                Assert.Equal("hellohello", editor.Text);
                Click(main, "Menu_Edit_Undo");
                Assert.Equal("hello", editor.Text);
                Click(main, "Menu_Edit_Redo");
                Assert.Equal("hellohello", editor.Text);
                main.Menu_Content.Items["Menu_Content_SelectAll"].PerformClick();
                main.Menu_Content.Items["Menu_Content_Cut"].PerformClick();
                Click(main, "Menu_Edit_Copy");
                Assert.Equal("", editor.Text);
                UI.Close(main);
            });
        }

        [Fact]
        public void Find_replace_go_to_and_the_status_bar()
        {
            UI.Run(() =>
            {
                Main main = UI.Start();
                main.handler_new(null, null);
                TextEditorControl editor = Editor(main);
                editor.Document.Insert(0, "a1 b2\na3");
                // The caret starts at offset 0, and the Find text is a regular expression: the C#
                // literal "a\\d" is a\d, an "a" followed by a digit.
                editor.ActiveTextAreaControl.Caret.Position = editor.Document.OffsetToPosition(0);
                Click(main, "Menu_Edit_Find");
                Assert.Equal(100, UI.Field<ToolStripTextBox>(main, "Find_Text").TextBox.Width);
                UI.Field<ToolStripTextBox>(main, "Find_Text").Text = "a\\d";
                UI.Call(main, "handler_FindEnterPressed", null, new KeyEventArgs(Keys.Enter));
                Assert.Equal("a1", editor.ActiveTextAreaControl.SelectionManager.SelectedText);
                // The second Enter goes past "a1" to "a3" at offset 6 (a1 at 0-1, a space, b2 at
                // 3-4, the newline at 5). The status bar counts line and column from one (2 and 1)
                // but shows the offset 6 itself as Char.
                UI.Call(main, "handler_FindEnterPressed", null, new KeyEventArgs(Keys.Enter));
                Assert.Equal("a3", editor.ActiveTextAreaControl.SelectionManager.SelectedText);
                Assert.Equal("Line : 2 Col : 1 Char : 6", UI.Field<ToolStripStatusLabel>(main, "StatusBar_Line").Text);

                UI.Field<ToolStripTextBox>(main, "Find_Text").Text = "zz";
                string said = null;
                UI.Answer(DialogResult.OK, f => said = UI.MessageText(f));
                // "zz" has no match, and the reported text must be exactly "Not Found".
                UI.Call(main, "handler_FindEnterPressed", null, new KeyEventArgs(Keys.Enter));
                Assert.Equal("Not Found", said);
                // A pattern that does not parse is reported, in find and in replace.
                UI.Field<ToolStripTextBox>(main, "Find_Text").Text = "(";
                said = null;
                UI.Answer(DialogResult.OK, f => said = UI.MessageText(f));
                UI.Call(main, "handler_FindEnterPressed", null, new KeyEventArgs(Keys.Enter));
                Assert.NotNull(said);

                Click(main, "Menu_Edit_Replace");
                Assert.Equal(100, UI.Field<ToolStripTextBox>(main, "Find_Replace").TextBox.Width);
                // In replace mode Enter substitutes the match with groups expanded: b(\d) on "b2"
                // captures "2", so X$1 gives "X2".
                UI.Field<ToolStripTextBox>(main, "Find_Text").Text = "b(\\d)";
                UI.Field<ToolStripTextBox>(main, "Find_Replace").Text = "X$1";
                UI.Call(main, "handler_FindEnterPressed", null, new KeyEventArgs(Keys.Enter));
                Assert.Equal("a1 X2\na3", editor.Text);
                // Each press replaces the next match, none skipped.
                editor.Document.TextContent = "alpha one\nbeta alpha two\nalpha three";
                UI.Field<ToolStripTextBox>(main, "Find_Text").Text = "alpha";
                UI.Field<ToolStripTextBox>(main, "Find_Replace").Text = "omega";
                // Two presses on three "alpha"s replace the first two in order, leaving the one in
                // "alpha three".
                UI.Call(main, "handler_FindEnterPressed", null, new KeyEventArgs(Keys.Enter));
                UI.Call(main, "handler_FindEnterPressed", null, new KeyEventArgs(Keys.Enter));
                Assert.Equal("omega one\nbeta omega two\nalpha three", editor.Text);
                // "[" opens a character class that never closes, the replace-mode case of a
                // pattern that does not parse.
                UI.Field<ToolStripTextBox>(main, "Find_Text").Text = "[";
                said = null;
                UI.Answer(DialogResult.OK, f => said = UI.MessageText(f));
                UI.Call(main, "handler_FindEnterPressed", null, new KeyEventArgs(Keys.Enter));
                Assert.NotNull(said);

                Click(main, "Menu_Edit_GoTo");
                ToolStripTextBox line = UI.Field<ToolStripTextBox>(main, "GoTo_Value");
                Assert.Equal(100, line.TextBox.Width);
                // A non-number turns the GoTo_Value text red. "2" then sets Caret.Line to 1: the
                // box takes lines counted from one and the caret counts from zero.
                line.Text = "two";
                UI.Call(main, "GoTo_Go_Click", null, null);
                Assert.Equal(Color.Red, line.ForeColor);
                line.Text = "2";
                UI.Call(main, "GoTo_Go_Click", null, null);
                Assert.Equal(1, editor.ActiveTextAreaControl.Caret.Line);
                UI.Close(main);
            });
        }

        /// <summary>
        /// A bare definition named TestLang, with extensions .tst and .tst2, is written into
        /// Highlighters under UI.Root before UI.Start. The finally deletes it even when an
        /// assertion fails, so other facts do not list it.
        /// </summary>
        [Fact]
        public void Highlight_menu_lists_definitions_checks_the_chosen_one_and_picks_by_extension()
        {
            Directory.CreateDirectory(UI.Root + "/Highlighters");
            string xshd = UI.Root + "/Highlighters/TestLang.xshd";
            File.WriteAllText(xshd, "<SyntaxDefinition name=\"TestLang\" extensions=\".tst;.tst2\"></SyntaxDefinition>");
            string file = UI.Temp("code.tst2", "x");
            try
            {
                UI.Run(() =>
                {
                    Main main = UI.Start();
                    main.handler_new(null, null);
                    ToolStripMenuItem menu = main.system_menuItem_Get("Menu_Tools_Highlight");
                    // The item key keeps the spelling "Hightlight". Clicking the item must check
                    // it, uncheck Default and set the selected document's HighlightingStrategy.
                    ToolStripMenuItem item = (ToolStripMenuItem)menu.DropDownItems["Menu_Tools_Hightlight_TestLang"];
                    item.PerformClick();
                    Assert.True(item.Checked);
                    Assert.False(main.system_menuItem_Get("Menu_Tools_Highlight_Default").Checked);
                    Assert.Equal("TestLang", Editor(main).Document.HighlightingStrategy.Name);

                    // Opening code.tst2 must choose TestLang by the second of its listed
                    // extensions.
                    main.system_open(file);
                    Assert.Equal("TestLang", Editor(main).Document.HighlightingStrategy.Name);
                    UI.Close(main);
                });
            }
            finally
            {
                File.Delete(xshd);
            }
        }

        /// <summary>
        /// The control's constructor turns line numbers on, so one click must turn them off in both
        /// open documents and uncheck the item.
        /// </summary>
        [Fact]
        public void Line_numbers_switch_every_document_and_print_dialogs_open_on_the_current_one()
        {
            UI.Run(() =>
            {
                Main main = UI.Start();
                main.handler_new(null, null);
                main.handler_new(null, null);
                Click(main, "Menu_Tools_LineNumbers");
                Assert.False(main.Documents[0].text_box.ShowLineNumbers);
                Assert.False(main.Documents[1].text_box.ShowLineNumbers);
                Assert.False(main.system_menuItem_Get("Menu_Tools_LineNumbers").Checked);

                // Print Preview must show the current editor's own PrintDocument, the one the
                // control builds with its BeginPrint and PrintPage handlers. Print and Page Setup
                // only need to show some dialog, answered with Cancel.
                object shown = null;
                UI.Answer(DialogResult.Cancel, f => shown = ((PrintPreviewDialog)f).Document);
                Click(main, "Menu_File_PrintPreview");
                Assert.Same(Editor(main).PrintDocument, shown);
                foreach (string item in new[] { "Menu_File_Print", "Menu_File_PageSetup" })
                {
                    shown = null;
                    UI.Answer(DialogResult.Cancel, f => shown = f);
                    Click(main, item);
                    Assert.NotNull(shown);
                }
                UI.Close(main);
            });
        }

        [Fact]
        public void About_dialog_and_help_links_without_a_browser()
        {
            UI.Run(() =>
            {
                // About must show Main's About_Dialog form itself, captioned "About".
                Main main = UI.Start();
                Form about = null;
                UI.Answer(DialogResult.OK, f => about = f);
                Click(main, "Menu_Help_About");
                Assert.Same(main.About_Dialog, about);
                Assert.Equal("About", about.Text);
                // With no browser here each link fails quietly: no window opens and the editor goes on.
                int forms = Application.OpenForms.Count;
                foreach (string item in new[] { "Menu_Help_Help", "Menu_Help_Website", "Menu_Help_BugReport", "Menu_Help_FeatureRequest" })
                    Click(main, item);
                Assert.Equal(forms, Application.OpenForms.Count);
                // A New after the links shows that commands still work: it opens the first tab.
                Click(main, "Menu_File_New");
                Assert.Equal(1, main.Panel.TabCount);
                UI.Close(main);
            });
        }
    }
}
