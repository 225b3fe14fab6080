/*
 * Runs the editor's main window. A tab control holds one editor per document, and each TabPageX.id
 * indexes the Documents collection, whose slots are reused after a close. Main_Load settles the
 * config path, loads settings and highlighters, then opens files given on the command line. Menu,
 * toolbar and context-menu handlers call system_* methods, which find their target through
 * get_selectedID and return early on -1. Opening, saving and reloading each re-subscribe
 * handler_textboxChanged, which marks the document unsaved on the first edit and then unsubscribes
 * itself. A FileSystemWatcher for each opened file reports outside changes through Invoke onto the
 * UI thread, and closing the form closes every tab in turn before the settings are saved.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Text.RegularExpressions;

using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;

using Notepad_X.Classes;
using Notepad_X.Classes.Event;
using Notepad_X.Components;
using Notepad_X.Plugin;

namespace Notepad_X
{
    /// <summary>
    /// Main class 
    /// </summary>
    public class Main : Form
    {
        /// <summary>
        /// Program version as a number.
        /// </summary>
        public static int Version = 2120;
        /// <summary>
        /// Program version name.
        /// </summary>
        public static string VersionName = "2.1.2";
        /// <summary>
        /// Path of Notepad_X Folder
        /// </summary>
        public static string System_ROOT = "";
        /// <summary>
        /// Path of Hightlighter Syntax Files
        /// </summary>
        public static string System_SHEMEFOLDER = "";
        /// <summary>
        /// Path of configuration File
        /// </summary>
        public static string System_CONFIGFILE = "";
        /// <summary>
        /// Static and shared across the program. It is created in the constructor, given defaults
        /// in Main_Load by set_default, and then filled by load_settings once System_CONFIGFILE
        /// points at its final location.
        /// </summary>
        public static Settings app_settings;
        /// <summary>
        /// Static so menus and dialogs can look up text. Indexing it with a Strings value gives the
        /// text in the active language, which app_applySettings may load from a translation file.
        /// </summary>
        public static Language app_language;
        public Options Options_Dialog;
        public About About_Dialog;
        public Favourites Favourites_Dialog;
        public string[] Args;
        /// <summary>
        /// Indexed by document id, the same number a TabPageX keeps in id. Closing a tab sets its
        /// slot to null instead of removing it, so the ids of other open tabs stay valid and
        /// app_getdocument can hand the slot out again.
        /// </summary>
        public DocumentCollection Documents = new DocumentCollection();
        /// <summary>
        /// Wraps system_filewatcher_reload. handler_filewatcher_changed passes it to Invoke so the
        /// reload prompt runs on the UI thread; it is assigned near the end of Main_Load.
        /// </summary>
        private LoadFileDelegate handler_Ifilewatcher_changed;
        /// <summary>
        /// Whether the program runs in lite mode.
        /// </summary>
        public static bool LiteVersion { get { return app_settings.LiteVersion; } set { app_settings.LiteVersion = value; } }

        /// <summary>
        /// Event When Document , such as open document, close document, ..
        /// </summary>
        public event DocumentEventHandler DocumentEvent;
        /// <summary>
        /// Subscribers get the document id and which of New, Open, Save or Close happened.
        /// </summary>
        public delegate void DocumentEventHandler(DocumentEvent e);

        /// <summary>
        /// Brings the window forward even with no arguments. An argument starting with "/" that is no
        /// existing file (Unix paths start with "/" too) names a command whose handler comes from
        /// Events.AddHandler; unknown commands are skipped. Other arguments are opened when the file
        /// exists and ignored otherwise.
        /// </summary>
        public void ProcessParameters(object sender, string[] args)
        {
            BringToFront();

            if (args == null || args.Length == 0)
                return;

            for (int i = 0; i < args.Length; i++) {
                if (args[i].StartsWith("/") && !File.Exists(args[i])) {
                    // Only the leading slash is stripped, so "/new" asks Events.AddHandler for
                    // "new".
                    string command = args[i].Substring(1);
                    EventHandler function = Classes.Event.Events.AddHandler(command);
                    // Command handlers are called with a null sender and null arguments, so they
                    // must not depend on either.
                    if (function != null)
                        function(null, null);
                } else {
                    if (File.Exists(args[i]))
                        system_open(args[i]);
                }
            }
        }

        /// <summary>
        /// Has the same parameters as ProcessParameters, so that method can be wrapped in this
        /// delegate.
        /// </summary>
        public delegate void ProcessParametersDelegate(object sender, string[] args);

        public Main()
        {
            // Set first, so any code that reads Static.MainInstance during the rest of
            // construction already finds this form.
            Static.MainInstance = this;
            InitializeComponent();
            app_settings = new Settings();
            app_language = new Language();
            // Builds ten hidden entries, "Tab 1" to "Tab 10", under the Tabs menu. Each Tag holds
            // the zero-based index that SelectTab_item_Click reads back, and this code never makes
            // them visible.
            for (int i = 0; i < 10; i++) {
                ToolStripMenuItem tabitem = new ToolStripMenuItem();
                tabitem.Text = "Tab " + (i + 1);
                tabitem.Tag = i;
                tabitem.Name = "Tabs_Select_" + i;

                Menu_Tabs.DropDownItems.Add(tabitem);
                tabitem.Click += new EventHandler(SelectTab_item_Click);
                tabitem.Visible = false;
            }
            // Because this subscribes an empty handler, DocumentEvent is never null, so
            // system_new, system_open and the other callers can raise it without a check.
            DocumentEvent += Main_DocumentEvent;
        }

        private void SelectTab_item_Click(object sender, EventArgs e)
        {
            // Tag was stored as an int and comes back through ToString and int.Parse. If the index
            // is past the last tab, for example index 4 with three tabs open, the click does
            // nothing.
            int index = int.Parse(((ToolStripMenuItem)sender).Tag.ToString());
            if (Panel.TabCount <= index)
                return;
            Panel.SelectedIndex = index;
        }

        private void Main_Load(object sender, EventArgs e)
        {
            // This title is temporary; handler_PanelTabChanged, called at the end of this method,
            // replaces it.
            Text = ("Notepad X v2");

            // The folder must exist because FileSyntaxModeProvider is given this path just below,
            // which makes the syntax files in it available as highlighters.
            System_SHEMEFOLDER = Application.StartupPath + "/Highlighters/";
            if (!Directory.Exists(System_SHEMEFOLDER))
                Directory.CreateDirectory(System_SHEMEFOLDER);

            System_ROOT = Application.StartupPath;

            HighlightingManager.Manager.AddSyntaxModeFileProvider(new FileSyntaxModeProvider(System_SHEMEFOLDER));

            // These keys are the tab images for a saved and a changed document; system_new and
            // UpdateControls pick them by key.
            IconsCollection.Images.Add("documentok", Properties.Resources.page_green);
            IconsCollection.Images.Add("documentchanged", Properties.Resources.page_red);

            // The dialogs and default settings come before load_settings, so defaults are in place
            // for anything the config file does not contain.
            Options_Dialog = new Options();
            About_Dialog = new About();
            Favourites_Dialog = new Favourites();
            app_language.set_default();
            app_settings.set_default();
            app_settings.setFavouritesMenu(Menu_Tools_Favourites);

            // The config file sits next to the executable by default.
            System_CONFIGFILE = System_ROOT + "/Config.xml";
            try {
                if (File.Exists(System_CONFIGFILE)) {
                    // FileMode.Open with no access argument opens the file for reading and
                    // writing, so a read-only or protected file throws here. The catch then moves
                    // the config to a "Notepad X" folder under the user's application data. A
                    // missing file skips the test and keeps the path next to the executable.
                    FileStream filestream_ = new FileStream(System_CONFIGFILE, FileMode.Open);
                    if (!filestream_.CanWrite) {
                        new Exception();
                    }
                    filestream_.Close();
                }
            }
            catch (Exception) {
                string documents = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/Notepad X";
                if (!Directory.Exists(documents))
                    Directory.CreateDirectory(documents);
                System_CONFIGFILE = documents + "/Config.xml";
            }

            // Loading waits until System_CONFIGFILE is final. The calls after it apply window
            // bounds, language, the highlighter menu and colors from the loaded values, in that
            // order.
            app_settings.load_settings();
            app_applySettings();
            highlighterItems();
            app_SetSettings();

            // Lite mode skips refreshing control texts and icons.
            if(!LiteVersion)
                UpdateControls(app_settings.icons != "default");

            // The recent-file entries come from settings. Each one gets handler_openRecent, which
            // opens the path stored in its RecentMenuItemX.
            app_settings.addControls(Menu_File_Recent);
            for (int i = 0; i < app_settings.recent.Length; i++)
                app_settings.recent[i].Click += new EventHandler(handler_openRecent);
            // SendToBack moves a control to the back of the z-order, and WinForms docks controls
            // from the back first. Sending the toolbars back from last to first and the menu strip
            // last therefore places the menu outermost, followed by the toolbars in list order.
            for (int i = app_settings.toolbars.Count - 1; i >= 0; i--)
                ((Toolbar)app_settings.toolbars[i]).nToolbar.SendToBack();
            Menu_.SendToBack();

            // DragEnter on both the panel and the form accepts the drag, and DragDrop on both
            // opens the dropped files. Tab pages and text areas get their own DragDrop in
            // system_new.
            Panel.DragEnter += new DragEventHandler(handler_textboxDrop);
            DragEnter += new DragEventHandler(handler_textboxDrop);
            Panel.DragDrop += new DragEventHandler(handler_textboxDrag);
            DragDrop += new DragEventHandler(handler_textboxDrag);

            // Command-line arguments are handled once, after settings and handlers are ready, and
            // then cleared.
            if (Args != null) {
                ProcessParameters(null, Args);
                Args = null;
            }

            handler_Ifilewatcher_changed = new LoadFileDelegate(system_filewatcher_reload);
            // Sets the window title and enables or disables the document menus to match whether a
            // tab is open.
            handler_PanelTabChanged(null, null);
            // Last, since the plug-ins use Options_Dialog and the menus.
            Plugin.Global.Plugins.FindPlugins(System_ROOT + "/Plugins");
        }

        private void Main_DocumentEvent(DocumentEvent e) {}

        /// <summary>
        /// With UpdateIcons false, only control texts and styles are refreshed. With true, each
        /// TabPageX also gets its image from its document's saved flag.
        /// </summary>
        public void UpdateControls(bool UpdateIcons)
        {
            Components.Static.UpdateFormControls(this, UpdateIcons);

            Components.Static.UpdateContextMenuStrip(Menu_Context, UpdateIcons);
            Components.Static.UpdateContextMenuStrip(Menu_Content, UpdateIcons);

            if (UpdateIcons) {
                foreach (TabPage tab in Panel.TabPages) {
                    // An exact type check, so tab pages of any other type keep their image.
                    if (tab.GetType() == typeof(TabPageX)) {
                        if (Documents[((TabPageX)tab).id].saved)
                            tab.ImageKey = "documentok";
                        else
                            tab.ImageKey = "documentchanged";
                    }
                }
            }
        }
        public void highlighterItems()
        {
            // Reloads the syntax definitions, so files added to the Highlighters folder after
            // startup appear in the menu.
            HighlightingManager.Manager.ReloadSyntaxModes();

            // Keeps only the Default item and the separator named ..._Spectator and removes every
            // other entry left by an earlier run. It walks backwards so removals do not shift the
            // items still to be checked. With two or fewer items there is nothing to remove.
            if (Menu_Tools_Highlight.DropDownItems.Count > 2) {
                for (int i = Menu_Tools_Highlight.DropDownItems.Count - 1; i > -1; i--) {
                    ToolStripItem tools = Menu_Tools_Highlight.DropDownItems[i];
                    if (tools.Name.ToLower() != "menu_tools_highlight_spectator" && tools.Name.ToLower() != "menu_tools_highlight_default")
                    {
                        Menu_Tools_Highlight.DropDownItems.Remove(tools);
                    }
                }
            }

            // Adds one menu item per highlighting definition except "default", which has its fixed
            // item. The Tag carries the definition key that handler_highlight passes to
            // FindHighlighter.
            foreach (System.Collections.DictionaryEntry hightlighter in HighlightingManager.Manager.HighlightingDefinitions) {
                string highlight = hightlighter.Key.ToString();
                if (highlight.ToLower() == "default")
                    continue;
                ToolStripMenuItem hightlightitem = new ToolStripMenuItem();
                hightlightitem.Text = highlight;
                hightlightitem.Tag = highlight;
                hightlightitem.Name = "Menu_Tools_Hightlight_" + highlight;
                Menu_Tools_Highlight.DropDownItems.Add(hightlightitem);
                hightlightitem.Click += handler_highlight;
            }
        }
        /// <summary>
        /// Get empty Document Id.
        /// </summary>
        /// <returns></returns>
        private int app_getdocument()
        {
            // Scans slots with index below Count - 1 for a null slot or a document whose get_empty
            // is true, and otherwise appends a slot at index Count. For example, Count 0 skips the
            // loop and adds slot 0, and slots [doc, null, doc] give 1. system_new then puts a
            // fresh Document in the returned slot either way.
            int id = 0;
            bool found = false;
            while (!found && id < Documents.Count - 1) {
                if (Documents[id] == null || Documents[id].get_empty())
                    found = true;
                else
                    id++;
            }
            if (!found) {
                id = Documents.Count;
                Documents.Add(new Document(id));
            }
            return id;
        }
        private void app_applySettings()
        {
            // Bounds come straight from settings; the designer sets StartPosition to Manual, so
            // Windows keeps this Location.
            Location = new Point(app_settings.location[0], app_settings.location[1]);
            Width = app_settings.size[0];
            Height = app_settings.size[1];

            Menu_Tools_LineNumbers.Checked = app_settings.line_numbers;

            // The comparison ignores case, and "en" or "english" is stored back as "english".
            if (app_settings.language.ToLower() == "en" || app_settings.language.ToLower() == null || app_settings.language.ToLower() == "english") {
                app_settings.language = "english";
            } else {
                // Any other value is tried first as a file name under translations and then as a
                // path on its own. Lite mode, or a file found in neither place, falls back to
                // english and stores that.
                if (File.Exists(System_ROOT + "/translations/" + app_settings.language) && !LiteVersion)
                    app_language.ReadLanguageFile(System_ROOT + "/translations/" + app_settings.language);
                else if (File.Exists(app_settings.language) && !LiteVersion)
                    app_language.ReadLanguageFile(app_settings.language);
                else
                    app_settings.language = "english";
            }
        }
        public void app_SetSettings()
        {
            if(app_settings.status_bar)
                StatusBar.Visible = true;
            else
                StatusBar.Visible = false;

            // Starts from the system window colors. A stored color that ParseColor turns into
            // Color.Empty is cleared in settings, and the system color is used instead.
            Color BackgroundColor = SystemColors.Window;
            Color ForeColor = SystemColors.WindowText;

            if (app_settings.BackgroundColor != null) {
                if ((BackgroundColor = Settings.ParseColor(app_settings.BackgroundColor)) == Color.Empty) {
                    BackgroundColor = SystemColors.Window;
                    app_settings.BackgroundColor = null;
                }
            }
            if (app_settings.TextColor != null) {
                if ((ForeColor = Settings.ParseColor(app_settings.TextColor)) == Color.Empty) {
                    ForeColor = SystemColors.WindowText;
                    app_settings.TextColor = null;
                }
            }

            // The pair becomes the text and background color of the "Default" entry of the default
            // highlighting, which colors plain text in the editors.
            HighlightingManager.Manager.DefaultHighlighting.SetColorFor("Default", new HighlightColor(ForeColor, BackgroundColor, false, false));

            // The Favourites menu is hidden in lite mode.
            Menu_Tools_Favourites.Visible = !LiteVersion;
        }
        public int get_selectedID()
        {
            // Returns -1 when no tab is open or the selected tab is not a TabPageX. After a click
            // in the tab context menu, selectedTabContext is true and the right-clicked tab at
            // selectedTabIndex is used once. The flag is then cleared, so later calls go back to
            // the selected tab.
            int id = -1;
            if (Panel.TabCount > 0) {
                if (selectedTabContext) {
                    id = ((TabPageX)Panel.TabPages[selectedTabIndex]).id;
                    selectedTabContext = false;
                } else {
                    if (Panel.SelectedTab.GetType() == typeof(TabPageX)) {
                        TabPageX SelectedTab = (TabPageX)Panel.SelectedTab;
                        id = SelectedTab.id;
                    }
                }
            }
            return id;
        }
        /// <summary>
        /// Index of the tab last right-clicked, set by handler_PanelMouseDown and checked in
        /// Menu_Context_Opening; -1 until then.
        /// </summary>
        int selectedTabIndex = -1;
        /// <summary>
        /// Set by Menu_Context_ItemClicked and cleared by the next get_selectedID call.
        /// </summary>
        bool selectedTabContext = false;

        private int system_new()
        {
            // The slot may hold an empty document or null; the next line replaces it with a new
            // Document in both cases.
            int id = app_getdocument();

            Documents[id] = new Document(id);
            // DocumentChanged marks the document unsaved on the first edit. DragDrop on the text
            // area opens files dropped onto the text, and caret moves refresh the status bar.
            Documents[id].text_box.Document.DocumentChanged += handler_textboxChanged;
            Documents[id].text_box.ActiveTextAreaControl.TextArea.DragDrop += handler_textboxDrag;
            Documents[id].text_box.ActiveTextAreaControl.Caret.PositionChanged += handler_updateStatusBar;

            Documents[id].text_box.ShowLineNumbers = app_settings.line_numbers;
            Documents[id].text_box.Font = app_settings.font;
            Documents[id].text_box.ContextMenuStrip = this.Menu_Content;

            Panel.TabPages.Add(Documents[id].tab_page);
            Documents[id].tab_page.DragDrop += new DragEventHandler(handler_textboxDrag);
            Documents[id].tab_page.ImageKey = "documentok";
            // Untitled tabs get the localized Document word plus id + 1, so reusing slot 1 gives
            // the number 2.
            Documents[id].tab_page.Text = app_language[Strings.Document] + " " + (id + 1).ToString();
            // The tab is selected before New is raised, so subscribers that call get_selectedID
            // resolve the new document.
            Panel.SelectTab(Documents[id].tab_page);
            handler_PanelTabChanged(null, null);
            DocumentEvent(new DocumentEvent(id, DocumentEvents.New));

            return id;
        }
        private void system_savefile(string path, int id)
        {
            if (id == -1)
                return;
            // The watcher is stopped before writing so this save does not raise a reload prompt.
            // It is not started again here; only opening or reloading creates one.
            if (Documents[id].watcher != null) {
                Documents[id].watcher.Changed -= handler_filewatcher_changed;
                Documents[id].watcher.Dispose();
                Documents[id].watcher = null;
            }
            bool readonly_ = false;
            // A read-only file, whatever other flags such as Archive it has, is cleared and
            // restored as read-only.
            if (File.Exists(path) && (File.GetAttributes(path) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
                File.SetAttributes(path, FileAttributes.Normal);
                readonly_ = true;
            }
            try {
                // save on the document runs only after SaveFile succeeds. DocumentChanged is
                // subscribed again because handler_textboxChanged removed itself on the first edit
                // after the last save.
                Documents[id].text_box.SaveFile(path);
                Documents[id].save(path);
                Documents[id].text_box.Document.DocumentChanged += new ICSharpCode.TextEditor.Document.DocumentEventHandler(handler_textboxChanged);
                // The tab caption becomes the bare file name, so a path ending in "notes\a.txt"
                // gives "a.txt".
                Documents[id].tab_page.Text = Path.GetFileName(path);
                handler_PanelTabChanged(null, null);
                DocumentEvent(new DocumentEvent(id, DocumentEvents.Save));
            }
            catch (IOException generatedExceptionName) {
                MessageBox.Show(generatedExceptionName.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (UnauthorizedAccessException generatedExceptionName) {
                MessageBox.Show(generatedExceptionName.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Runs whether or not the write succeeded, because only IOException and
            // UnauthorizedAccessException are caught and shown above.
            if (readonly_) {
                File.SetAttributes(path, FileAttributes.ReadOnly);
            }
        }
        private void system_save(int id)
        {
            if (id == -1)
                return;
            // A document without a path asks for one and proposes the tab text as the file name.
            // Cancelling the dialog returns null, and nothing is saved.
            if (Documents[id].path == null) {
                string path = system_saveDialog(Documents[id].tab_page.Text, id);
                if (path != null)
                    system_savefile(path, id);
            } else
                system_savefile(Documents[id].path, id);
        }
        private void system_saveAs()
        {
            int id = get_selectedID();
            if (id == -1)
                return;
            string path = system_saveDialog(Documents[id].tab_page.Text, id);
            if (path != null) {
                system_savefile(path, id);
                // Save As picks the highlighter registered for the new file's extension, so the
                // coloring follows the new name.
                Documents[id].text_box.Document.HighlightingStrategy = HighlightingManager.Manager.FindHighlighterForFile(path);
            }
        }
        private string system_saveDialog(string name, int id)
        {
            SaveFileDialog fileSaveDialog = new SaveFileDialog();
            fileSaveDialog.Title = app_language[Strings.Save];
            fileSaveDialog.FileName = name;
            // Setting Filter throws ArgumentException on a malformed filter string; the empty
            // catch then leaves the dialog's default filter.
            try {
                fileSaveDialog.Filter = app_settings.extension_save;
            }
            catch { }
            if (id != -1) {
                // A saved document with a path starts the dialog in the folder of its current
                // file.
                if (Documents[id].get_saved() && Documents[id].path != null) {
                    fileSaveDialog.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(Documents[id].path));
                }
            }

            // Gives the chosen path, or null when the user cancels.
            if (fileSaveDialog.ShowDialog() == DialogResult.OK)
                return fileSaveDialog.FileName;
            return null;
        }
        /// <summary>
        /// Returns false only when the user picks Cancel, or Yes and the save does not happen;
        /// Main_FormClosing relies on that to abort shutdown. Freed slots become null so
        /// app_getdocument can reuse them, and the Close event is raised for every outcome but
        /// those.
        /// </summary>
        private bool system_close()
        {
            // cancel doubles as the return value: true means the tab may go.
            bool cancel = true;
            if (Panel.TabPages.Count == 0)
                return true;

            int id = get_selectedID();
            // A selected tab that is not a TabPageX has no document behind it and is simply
            // disposed.
            if (id == -1) {
                Panel.SelectedTab.Dispose();
                return true;
            }

            if (!Documents[id].get_saved()) {
                DialogResult result = MessageBox.Show("Do you want to save before closing", Documents[id].tab_page.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes) {
                    // Saves the document being closed, the right-clicked one too; when the Save
                    // dialog is cancelled or the write fails it stays open, as with Cancel.
                    system_save(id);
                    if (!Documents[id].get_saved())
                        return false;
                    if (Documents[id].watcher != null)
                        Documents[id].watcher.Changed -= handler_filewatcher_changed;
                    Documents[id].clear();
                    Documents[id] = null;
                } else if (result == DialogResult.No) {
                    if (Documents[id].watcher != null)
                        Documents[id].watcher.Changed -= handler_filewatcher_changed;
                    Documents[id].clear();
                    Documents[id] = null;
                } else if (result == DialogResult.Cancel) {
                    cancel = false;
                }
            } else {
                if (Documents[id].watcher != null)
                    Documents[id].watcher.Changed -= handler_filewatcher_changed;
                Documents[id].clear();
                Documents[id] = null;
            }

            if (cancel)
                DocumentEvent(new DocumentEvent(id, DocumentEvents.Close));

            return cancel;
        }
        private void system_closeAll()
        {
            // Works from the last tab down and selects each one first, so system_close resolves it
            // through get_selectedID. A cancelled close leaves that tab open and the loop still
            // moves on. count makes it run once per tab that was open at the start.
            int count = Panel.TabCount;
            while (count > 0) {
                if (count >= 1)
                    Panel.SelectedIndex = count - 1;
                system_close();
                count--;
            }
        }
        private void system_closeOthers()
        {
            int id = get_selectedID();
            if (id == -1)
                return;
            if (Panel.TabCount <= 1)
                return;

            // Keeps a reference rather than an index to the tab to spare, because indices shift as
            // tabs close. The loop then closes every other tab from the last one down.
            TabPageX CurrectTab = Panel.GetTabPageByID(id);
            if (CurrectTab == null)
                return;

            int count = Panel.TabCount;
            while (count > 0)
            {
                Panel.SelectedIndex = count - 1;
                if(Panel.SelectedTab != CurrectTab)
                    system_close();
                count--;
            }
        }
        /// <summary>
        /// Open Document. 
        /// </summary>
        /// <param name="path">Path of Document</param>
        public void system_open(string path)
        {
            // If the selected tab's editor is empty, the file loads into it. With no usable tab,
            // or text already present, a new tab is made.
            int id = get_selectedID();
            if (id == -1 || !string.IsNullOrEmpty(Panel.SelectedTab.Controls[0].Text))
                id = system_new();

            // The two true arguments ask the editor to pick highlighting from the file name and to
            // detect the encoding.
            Documents[id].text_box.LoadFile(path, true, true);
            Documents[id].save(path);
            Documents[id].text_box.Document.DocumentChanged += new ICSharpCode.TextEditor.Document.DocumentEventHandler(handler_textboxChanged);
            // Panel.SelectedTab is this document's tab here, either because system_new selected it
            // or because it was already selected and empty.
            app_settings.recent_add(path);
            Panel.SelectedTab.Text = Path.GetFileName(path);
            // Starts watching the opened file for outside changes.
            system_filewatcher(id);
            DocumentEvent(new DocumentEvent(id, DocumentEvents.Open));
            handler_PanelTabChanged(null, null);
        }
        private void system_filewatcher(int id)
        {
            // No watcher in lite mode. An old watcher is released only when the document is saved
            // and has a path, and the new one needs Documents[id].path to be set.
            if (id == -1 || LiteVersion)
                return;
            if (Documents[id].saved && Documents[id].path != null) {
                if (Documents[id].watcher != null) {
                    Documents[id].watcher.Changed -= handler_filewatcher_changed;
                    Documents[id].watcher.Dispose();
                    Documents[id].watcher = null;
                }
            }
            // The filter is the file's own name, so only that file in its directory raises
            // Changed.
            Documents[id].watcher = new FileSystemWatcher(Path.GetDirectoryName(Documents[id].path), Path.GetFileName(Documents[id].path));
            Documents[id].watcher.EnableRaisingEvents = true;
            Documents[id].watcher.Changed += handler_filewatcher_changed;
        }
        private void system_changeHightlight(string name)
        {
            int id = get_selectedID();
            if (id == -1)
                return;
            // Looks up the highlighter by name, the string the menu item carried in its Tag.
            Documents[id].text_box.Document.HighlightingStrategy = HighlightingManager.Manager.FindHighlighter(name);

        }
        private void system_cut()
        {
            int id = get_selectedID();
            if (id == -1)
                return;
            // The null arguments are accepted by the editor's clipboard handler, which acts on the
            // active text area and its selection.
            Documents[id].text_box.ActiveTextAreaControl.TextArea.ClipboardHandler.Cut(null,null);
        }
        private void system_copy()
        {
            int id = get_selectedID();
            if (id == -1)
                return;
            Documents[id].text_box.ActiveTextAreaControl.TextArea.ClipboardHandler.Copy(null, null);
        }
        private void system_paste()
        {
            int id = get_selectedID();
            if (id == -1)
                return;
            Documents[id].text_box.ActiveTextAreaControl.TextArea.ClipboardHandler.Paste(null, null);
        }
        private void system_pasteFormated()
        {
            // Does the same as an ordinary paste.
            system_paste();
        }
        private void system_selectAll()
        {
            int id = get_selectedID();
            if (id == -1)
                return;
            Documents[id].text_box.ActiveTextAreaControl.TextArea.ClipboardHandler.SelectAll(null, null);
        }
        private void system_undo()
        {
            int id = get_selectedID();
            if (id == -1)
                return;
            Documents[id].text_box.Document.UndoStack.Undo();
        }
        private void system_redo()
        {
            int id = get_selectedID();
            if (id == -1)
                return;
            Documents[id].text_box.Document.UndoStack.Redo();
        }
        private void system_favourite()
        {
            int id = get_selectedID();
            if (id == -1)
                return;
            // Untitled documents have no path and cannot be added as favourites.
            if (string.IsNullOrEmpty(Documents[id].path))
                return;

            app_settings.favourite_add(Documents[id].path);
        }
        private bool system_find(Regex reg, bool searchUp)
        {
            int id = get_selectedID();
            if (id == -1)
                return false;
            
            // Only this branch searches. With searchUp false the method returns true without doing
            // anything; both callers here pass true.
            if (searchUp) {
                if (reg == null) {
                    // The text is a pattern; one that does not parse, e.g. "(", is reported.
                    try {
                        // The Find text is treated as a case-insensitive pattern.
                        reg = new Regex(Find_Text.Text, RegexOptions.IgnoreCase);
                    }
                    catch (ArgumentException ex) {
                        trace(ex.Message);
                        return false;
                    }
                }

                Match match = null;

                // Collects matches only in the text before the caret.
                MatchCollection Matches = reg.Matches(Documents[id].text_box.Document.TextContent.Substring(0, Documents[id].text_box.ActiveTextAreaControl.Caret.Offset));

                // Repeating the same text moves to the next match index, and new text starts again
                // at 0.
                if (Find_Text.Text == Documents[id].find_string) {
                    Documents[id].find_index++;
                } else {
                    Documents[id].find_index = 0;
                    Documents[id].find_string = Find_Text.Text;
                }

                // Example with text "a a a", the caret at 5 and search "a": the prefix has three
                // matches, and index 0 selects offset 0 and moves the caret there. On the next
                // press the index is 1 but the prefix is empty, so the whole-text branch selects
                // offset 2, then 4, and index 3 wraps to 0. Repeated presses so cycle forward
                // through the document.
                if (Matches.Count > 0 && Documents[id].find_index < Matches.Count) {
                    if (Documents[id].find_index == Matches.Count)
                        Documents[id].find_index = 0;

                    match = Matches[Documents[id].find_index];
                    system_find_highlight(match, searchUp);
                } else {
                    // When the prefix gives no usable match, the search falls back to the whole
                    // text and wraps an index past the end to 0.
                    Matches = reg.Matches(Documents[id].text_box.Document.TextContent);
                    if (Matches.Count > 0) {
                        if (Documents[id].find_index >= Matches.Count)
                            Documents[id].find_index = 0;

                        match = Matches[Documents[id].find_index];
                        system_find_highlight(match, searchUp);
                    } else {
                        trace(app_language[Strings.NotFound]);
                        // find_pos -1 tells system_replace that nothing was found.
                        Documents[id].find_pos = -1;
                        return false;
                    }
                }
            }
            return true;
        }
        private void system_find_highlight(Match match, bool searchUp)
        {
            int id = get_selectedID();
            if (id == -1)
                return;
            // OffsetToPosition turns character offsets into line and column; the selection spans
            // the whole match.
            Documents[id].text_box.ActiveTextAreaControl.SelectionManager.SetSelection(Documents[id].text_box.Document.OffsetToPosition(match.Index), Documents[id].text_box.Document.OffsetToPosition(match.Index + match.Length));
            // Searching up leaves the caret at the match start, so the next search's prefix ends
            // before this match; otherwise the caret goes to the match end.
            if(searchUp)
                Documents[id].text_box.ActiveTextAreaControl.Caret.Position = Documents[id].text_box.Document.OffsetToPosition(match.Index);
            else
                Documents[id].text_box.ActiveTextAreaControl.Caret.Position = Documents[id].text_box.Document.OffsetToPosition(match.Index + match.Length);

            // find_pos is the offset system_replace starts replacing from.
            Documents[id].find_pos = match.Index;
        }
        /// <summary>
        /// Finds the next match first, then replaces only that one: Regex.Replace with count 1 and
        /// startat find_pos rewrites the first match at or after the found offset. The replacement
        /// uses .NET substitution syntax, so "$1" inserts the first group. The whole text is
        /// written back in one Document.Replace call. The replaced match is gone, so find_index
        /// steps back and the next press takes the match that followed it.
        /// </summary>
        public void system_replace(Regex reg, bool searchUp)
        {
            int id = get_selectedID();
            if (id == -1)
                return;
            if (reg == null) {
                try {
                    reg = new Regex(Find_Text.Text, RegexOptions.IgnoreCase);
                }
                catch (ArgumentException ex) {
                    trace(ex.Message);
                    return;
                }
            }
            // The replacement text is read before the search moves the selection.
            string replace = Find_Replace.Text;

            system_find(reg, searchUp);

            // Example: text "cat cat", pattern "cat", replacement "dog". On the first press, find
            // selects offset 0, Replace gives "dog cat", and find_index drops from 0 to -1. On the
            // next press find_index is 0 again, and the only match left is at 4, which gives "dog
            // dog". When find fails, find_pos is -1 and the text is untouched.
            if (Documents[id].find_pos != -1) {
                Documents[id].text_box.ActiveTextAreaControl.Caret.Position = Documents[id].text_box.Document.OffsetToPosition(Documents[id].find_pos);
                // count 1 with startat find_pos replaces one match only, the first one at or after
                // find_pos.
                string text = reg.Replace(Documents[id].text_box.Document.TextContent, replace, 1, Documents[id].find_pos);

                // The whole document text is swapped for the result in a single Replace over its
                // full length.
                Documents[id].text_box.Document.Replace(0, Documents[id].text_box.Document.TextLength, text);
                Documents[id].find_index--;
                Documents[id].text_box.ActiveTextAreaControl.TextArea.Focus();
            }
            Documents[id].text_box.ActiveTextAreaControl.TextArea.Focus();
        }
        private void system_checkHighlighter()
        {
            int id = get_selectedID();
            if (id == -1)
                return;
            TextEditorControl te = Documents[id].text_box;
            // The strategy name and each item's text are compared in lower case. Only items whose
            // exact type is ToolStripMenuItem or MenuItemX are checked or unchecked, and the
            // Default item is checked whenever the strategy name is "default".
            string te_s = te.Document.HighlightingStrategy.Name.ToLower();
            for (int e = 0; e < Menu_Tools_Highlight.DropDownItems.Count; e++) {
                if (Menu_Tools_Highlight.DropDownItems[e].GetType() == typeof(ToolStripMenuItem) || Menu_Tools_Highlight.DropDownItems[e].GetType() == typeof(MenuItemX)) {
                    if (Menu_Tools_Highlight.DropDownItems[e].Text.ToLower() == te_s)
                        ((ToolStripMenuItem)Menu_Tools_Highlight.DropDownItems[e]).Checked = true;
                    else
                        ((ToolStripMenuItem)Menu_Tools_Highlight.DropDownItems[e]).Checked = false;

                    if (te_s == "default")
                        Menu_Tools_Highlight_Default.Checked = true;
                }
            }
        }
        /// <summary>
        /// Acts on the document the watcher belongs to. Answering No sets watcherChanged, so later
        /// changes raise no prompt for that document. Yes detaches the old watcher, reloads, marks
        /// the document saved and attaches a fresh watcher; the flag is true only while that runs.
        /// </summary>
        private void system_filewatcher_reload(object watcher)
        {
            // Finds the document that owns the watcher by reference. If none does, for example
            // because the tab has closed, nothing happens.
            int id = -1;
            for (int i = 0; i < Documents.Count; i++) {
                if (Documents[i] != null && Documents[i].watcher == watcher)
                    id = i;
            }
            if (id == -1)
                return;
            if (!Documents[id].watcherChanged) {
                DialogResult result = MessageBox.Show("Document has changed, do you want to reload ?", Documents[id].tab_page.Text, MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes) {
                    // The handler is detached before reloading, so Changed events raised while the
                    // file is read cannot start another prompt.
                    Documents[id].watcher.Changed -= handler_filewatcher_changed;
                    Documents[id].watcherChanged = true;
                    Documents[id].text_box.LoadFile(Documents[id].path, true, true);
                    Documents[id].set_saved();
                    Documents[id].text_box.Document.DocumentChanged += new ICSharpCode.TextEditor.Document.DocumentEventHandler(handler_textboxChanged);
                    app_settings.recent_add(Documents[id].path);
                    // The document was just marked saved and keeps its path, so system_filewatcher
                    // releases the old watcher and attaches a fresh one.
                    system_filewatcher(id);
                    Documents[id].watcherChanged = false;
                } else if (result == DialogResult.No) {
                    Documents[id].watcherChanged = true;
                }
            }
        }
        /// <summary>
        /// Example: system_menuItem_Get("Menu_File_Save")
        /// </summary>
        /// <param name="name">MenuItem name</param>
        /// <returns></returns>
        public ToolStripMenuItem system_menuItem_Get(string name)
        {
            // The number of underscores picks the depth. "Menu_File" is looked up among the Menu_
            // items, "Menu_File_Save" inside Menu_File, and a four-part name inside the
            // third-level item. This fast path uses collection keys and casts without a type
            // check.
            if (name.Contains("_")) {
                string[] split = name.Split('_');
                if (split.Length == 2) {
                    if (Menu_.Items.ContainsKey(name))
                        return (ToolStripMenuItem)Menu_.Items[name];
                } else if (split.Length == 3) {
                    if (Menu_.Items.ContainsKey(split[0] + "_" + split[1])) {
                        ToolStripMenuItem item = (ToolStripMenuItem)Menu_.Items[split[0] + "_" + split[1]];
                        if (item.DropDownItems.ContainsKey(name))
                            return (ToolStripMenuItem)item.DropDownItems[name];
                    }
                } else if (split.Length == 4) {
                    if (Menu_.Items.ContainsKey(split[0] + "_" + split[1])) {
                        ToolStripMenuItem item = (ToolStripMenuItem)Menu_.Items[split[0] + "_" + split[1]];
                        if (item.DropDownItems.ContainsKey(split[0] + "_" + split[1] + "_" + split[2])) {
                            item = (ToolStripMenuItem)item.DropDownItems[split[0] + "_" + split[1] + "_" + split[2]];
                            if (item.DropDownItems.ContainsKey(name))
                                return (ToolStripMenuItem)item.DropDownItems[name];
                        }
                    }
                }
            }
            // The fallback compares names without regard to case across three menu levels. It only
            // matches or descends into items whose exact type is ToolStripMenuItem or MenuItemX,
            // and it returns null when nothing matches.
            name = name.ToLower();
            foreach (ToolStripItem item in Menu_.Items) {
                if (item.GetType() == typeof(ToolStripMenuItem) || item.GetType() == typeof(MenuItemX)) {
                    if (item.Name.ToLower() == name)
                        return (ToolStripMenuItem)item;

                    foreach (ToolStripItem item2 in ((ToolStripMenuItem)item).DropDownItems) {
                        if (item2.GetType() == typeof(ToolStripMenuItem) || item2.GetType() == typeof(MenuItemX)) {
                            if (item2.Name.ToLower() == name)
                                return (ToolStripMenuItem)item2;

                            foreach (ToolStripItem item3 in ((ToolStripMenuItem)item2).DropDownItems) {
                                if (item3.GetType() == typeof(ToolStripMenuItem) || item3.GetType() == typeof(MenuItemX)) {
                                    if (item3.Name.ToLower() == name)
                                        return (ToolStripMenuItem)item3;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }
        private void handler_textboxChanged(object sender, ICSharpCode.TextEditor.Document.DocumentEventArgs e)
        {
            // Acts on the selected document, not the sender. The first change after an open, save
            // or reload marks the document unsaved and unsubscribes, so later keystrokes do no
            // work here; system_open, system_savefile and system_filewatcher_reload subscribe
            // again.
            int id = get_selectedID();
            if (id == -1)
                return;
            if (Documents[id].get_saved()) {
                Documents[id].set_unsaved();
                Documents[id].text_box.Document.DocumentChanged -= new ICSharpCode.TextEditor.Document.DocumentEventHandler(handler_textboxChanged);
            }
        }
        private void handler_textboxDrag(object sender, DragEventArgs e)
        {
            // Only file drops are handled. Each file goes through system_open, so an empty
            // selected tab is filled first.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false)) {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                foreach (string file in files) {
                    system_open(file);
                }
            }
        }
        private void handler_textboxDrop(object sender, DragEventArgs e)
        {
            // Wired to DragEnter in Main_Load. Allowing every effect is what lets the later
            // DragDrop reach handler_textboxDrag.
            e.Effect = DragDropEffects.All;
        }
        public void handler_save(object sender, EventArgs e)
        {
            system_save(get_selectedID());
        }
        public void handler_saveAs(object sender, EventArgs e)
        {
            system_saveAs();
        }
        public void handler_close(object sender, EventArgs e)
        {
            system_close();
        }
        public void handler_new(object sender, EventArgs e)
        {
            system_new();
        }
        public void handler_closeAll(object sender, EventArgs e)
        {
            system_closeAll();
        }
        public void handler_closeOthers(object sender, EventArgs e)
        {
            system_closeOthers();
        }
        public void handler_open(object sender, EventArgs e)
        {
            // An empty extension_open setting falls back to a single all-files filter, and a
            // malformed one is skipped by the empty catch.
            OpenFileDialog fileOpenDialog = new OpenFileDialog();
            fileOpenDialog.Title = app_language[Strings.Open];
            fileOpenDialog.Multiselect = true;
            try {
                if (string.IsNullOrEmpty(app_settings.extension_open))
                    fileOpenDialog.Filter = "All files (*.*)|*.*";
                else
                    fileOpenDialog.Filter = app_settings.extension_open;
            }
            catch { }
            
            if (fileOpenDialog.ShowDialog() == DialogResult.OK) {
                // Files open one after another. A later file gets its own tab unless the previous
                // one loaded no text and left the editor empty.
                foreach (string path in fileOpenDialog.FileNames)
                    system_open(path);
            }
        }
        public void handler_copy(object sender, EventArgs e)
        {
            system_copy();
        }
        public void handler_cut(object sender, EventArgs e)
        {
            system_cut();
        }
        public void handler_paste(object sender, EventArgs e)
        {
            system_paste();
        }
        public void handler_pasteFormated(object sender, EventArgs e)
        {
            system_pasteFormated();
        }
        public void handler_selectAll(object sender, EventArgs e)
        {
            system_selectAll();
        }
        public void handler_undo(object sender, EventArgs e)
        {
            system_undo();
        }
        public void handler_redo(object sender, EventArgs e)
        {
            system_redo();
        }
        public void handler_favourite(object sender, EventArgs e)
        {
            system_favourite();
        }
        public void handler_find(object sender, EventArgs e)
        {
            // Sets Find_ReplaceCheck to true and then lets handler_find_replaceCheck flip it to
            // false, which leaves find mode with the replace box hidden. handler_replace starts
            // from false and ends in replace mode.
            Find_.Visible = true;
            Find_Text.Focus();
            Find_Text.SelectAll();
            Find_ReplaceCheck.Checked = true;
            handler_find_replaceCheck(null, null);
        }
        public void handler_replace(object sender, EventArgs e)
        {
            Find_.Visible = true;
            Find_Text.Focus();
            Find_Text.SelectAll();
            Find_ReplaceCheck.Checked = false;
            handler_find_replaceCheck(null, null);
        }
        public void handler_goto(object sender, EventArgs e)
        {
            GoTo_.Visible = true;
            GoTo_Value.Focus();
            GoTo_Value.SelectAll();
        }
        public void handler_rename(object sender, EventArgs e)
        {
            Rename_.Visible = true;
            Rename_Name.Text = Panel.SelectedTab.Text;
            Rename_Name.Focus();
        }
        public void handler_highlight(object sender, EventArgs e)
        {
            // Tag holds the highlighter name. The check marks are refreshed after switching so the
            // menu shows the new one.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            system_changeHightlight(item.Tag.ToString());
            system_checkHighlighter();
        }
        public void handler_print(object sender, EventArgs e)
        {
            int id = get_selectedID();
            if (id == -1)
                return;
            PrintDialog printer = new PrintDialog();
            // The dialog edits the editor's PrintDocument settings, and printing only starts after
            // OK.
            printer.Document = Documents[id].text_box.PrintDocument;
            if (printer.ShowDialog() == DialogResult.OK)
                Documents[id].text_box.PrintDocument.Print();
        }
        public void handler_printPreview(object sender, EventArgs e)
        {
            int id = get_selectedID();
            if (id == -1)
                return;
            PrintPreviewDialog printer = new PrintPreviewDialog();
            printer.Document = Documents[id].text_box.PrintDocument;
            printer.ShowDialog();
        }
        public void handler_pageSetup(object sender, EventArgs e)
        {
            int id = get_selectedID();
            if (id == -1)
                return;
            PageSetupDialog printer = new PageSetupDialog();
            printer.Document = Documents[id].text_box.PrintDocument;
            printer.ShowDialog();
        }
        public void handler_openRecent(object sender, EventArgs e)
        {
            RecentMenuItemX recentitem = (RecentMenuItemX)sender;
            system_open(recentitem.path);
        }
        public void handler_lineNumbers(object sender, EventArgs e)
        {
            // The stored setting and the check mark flip together, and the new value is applied to
            // every open editor; null slots are skipped.
            app_settings.line_numbers = Menu_Tools_LineNumbers.Checked = !app_settings.line_numbers;
            for (int i = 0; i < Documents.Count; i++) {
                if (Documents[i] != null)
                    Documents[i].text_box.ShowLineNumbers = app_settings.line_numbers;
            }
        }
        private void handler_PanelMouseDown(object sender, MouseEventArgs e)
        {
            // Only right clicks count. The tab under the cursor is recorded, or else the selected
            // index, which is -1 with no tabs.
            if (e.Button == MouseButtons.Right) {
                Point cursor = new Point(e.X, e.Y);
                TabPageX tabpage = Panel.GetTabPageByTab(cursor);
                if (tabpage != null) {
                    selectedTabIndex = Panel.TabPages.IndexOf(tabpage);
                } else {
                    selectedTabIndex = Panel.SelectedIndex;
                }
            }
        }
        public void handler_PanelTabChanged(object sender, EventArgs e)
        {
            // The title is the tab text followed by the version label, with a lite suffix in lite
            // mode. Document menus are enabled only while a tab is selected.
            bool enabled = true;
            string Version = "Notepad X v2";
            if (LiteVersion)
                Version = "Notepad X v2 (Lite)";
            if (Panel.SelectedTab != null)
                Text = Panel.SelectedTab.Text + " - " + Version;
            else
            {
                Text = Version;
                enabled = false;
            }

            system_checkHighlighter();
            // Menu_File_Save serves as the indicator, so the whole block runs only when the
            // enabled state actually changes.
            if (Menu_File_Save.Enabled != enabled) {
                Menu_File_Save.Enabled = enabled;
                Menu_File_SaveAs.Enabled = enabled;
                Menu_File_Close.Enabled = enabled;
                Menu_File_Print.Enabled = enabled;
                Menu_File_PrintPreview.Enabled = enabled;
                Menu_File_PageSetup.Enabled = enabled;
                Menu_File_Print.Enabled = enabled;
                Menu_Edit_Undo.Enabled = enabled;
                Menu_Edit_Redo.Enabled = enabled;
                Menu_Edit_Copy.Enabled = enabled;
                Menu_Edit_Cut.Enabled = enabled;
                Menu_Edit_Paste.Enabled = enabled;
                Menu_Edit_SelectAll.Enabled = enabled;
                Menu_Edit_Find.Enabled = enabled;
                Menu_Edit_Replace.Enabled = enabled;
                Menu_Edit_GoTo.Enabled = enabled;
                Menu_Tabs_Rename.Enabled = enabled;
                Menu_Tabs_Close.Enabled = enabled;
                Menu_Tabs_CloseAll.Enabled = enabled;
                Menu_Tabs_Previous.Enabled = enabled;
                Menu_Tabs_Next.Enabled = enabled;
                Menu_Tools_Favourites_Add.Enabled = enabled;
            }
        }
        public void handler_options(object sender, EventArgs e)
        {
            Options_Dialog.ShowDialog();
        }
        public void handler_help(object sender, EventArgs e)
        {
            // Process.Start with a web address hands it to the shell's default handler; any
            // failure is ignored.
            try {
                Process.Start("http://editor-project.example/?page_id=15");
            }
            catch (Exception) { }
        }
        public void handler_website(object sender, EventArgs e)
        {
            try {
                Process.Start("http://editor-project.example");
            }
            catch (Exception) { }
        }
        public void handler_bugreport(object sender, EventArgs e)
        {
            try {
                Process.Start("http://editor-project.example/submit/bug-report");
            }
            catch (Exception) { }
        }
        public void handler_featurerequest(object sender, EventArgs e)
        {
            try {
                Process.Start("http://editor-project.example/?page_id=88&wpforumaction=viewforum&f=2.0");
            }
            catch (Exception) { }
        }
        public void handler_about(object sender, EventArgs e)
        {
            About_Dialog.ShowDialog();
        }
        public void handler_favouritesOrganize(object sender, EventArgs e)
        {
            Favourites_Dialog.ShowDialog();
        }
        /// <summary>
        /// A double-click on the panel closes the document get_selectedID resolves, normally the
        /// selected tab.
        /// </summary>
        private void handler_doubleclick_close(object sender, MouseEventArgs e)
        {
            handler_close(null, null);
        }
        public void handler_selectNext(object sender, EventArgs e)
        {
            // Wraps around: with three tabs, Next from index 2 goes to 0, and Previous from 0 goes
            // to 2.
            if(Panel.TabCount - 1 < Panel.SelectedIndex + 1)
                Panel.SelectedIndex = 0;
            else
                Panel.SelectedIndex = Panel.SelectedIndex + 1;
        }
        public void handler_selectPrevious(object sender, EventArgs e)
        {
            if (Panel.SelectedIndex - 1 < 0)
                Panel.SelectedIndex = Panel.TabCount - 1;
            else
                Panel.SelectedIndex = Panel.SelectedIndex - 1;
        }
        public void handler_exit(object sender, EventArgs e)
        {
            // Close raises FormClosing, where open documents are closed and settings are saved.
            Close();
        }
        public void handler_openFolder(object sender, EventArgs e)
        {
            int id = get_selectedID();
            if (id == -1)
                return;

            // Acts only on a document whose file exists. Process.Start on a directory opens it in
            // the shell's file browser, and failures are ignored.
            if (Documents[id].path != null && File.Exists(Documents[id].path))
            {
                try
                {
                    Process.Start(Path.GetDirectoryName(Documents[id].path));
                }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// Tag "a": inserts a before the selected text.
        /// Tag "a|b": wraps the selected text with a and b.
        /// </summary>
        public void handler_tag(object sender, EventArgs e)
        {
            int id = get_selectedID();
            if (id == -1)
                return;

            ToolStripItem MenuItem = ((ToolStripItem)sender);
            // A Tag without '|' gives one part, and a Tag with one '|' gives two; other counts
            // change nothing.
            string[] text = MenuItem.Tag.ToString().Split('|');
            TextEditorControlBase te = Documents[id].text_box;
            // now is the caret offset, or the end offset of the first selection when text is
            // selected.
            int now = te.ActiveTextAreaControl.SelectionManager.HasSomethingSelected == false ? te.ActiveTextAreaControl.Caret.Offset : te.ActiveTextAreaControl.SelectionManager.SelectionCollection[0].EndOffset;
            if (text.Length == 1) {
                string selectedtext = te.ActiveTextAreaControl.SelectionManager.SelectedText;
                // Example with Tag "<b>|</b>" and "hi" selected at offsets 10 to 12: now is 12,
                // "hi" is removed at 10, and "<b>hi</b>" is inserted there. With nothing selected
                // the selected text is empty, so the tag text goes in at the caret.
                te.Document.Remove((now - selectedtext.Length), selectedtext.Length);
                te.Document.Insert((now - selectedtext.Length), text[0] + selectedtext);
            } else if (text.Length == 2) {
                string selectedtext = te.ActiveTextAreaControl.SelectionManager.SelectedText;
                te.Document.Remove(now - selectedtext.Length, selectedtext.Length);
                te.Document.Insert(now - (selectedtext.Length), text[0] + selectedtext + text[1]);
            }

        }
        private void handler_filewatcher_changed(object sender, EventArgs e)
        {
            // FileSystemWatcher raises Changed on a worker thread. Invoke runs the reload on the
            // UI thread and waits for it, passing the watcher so the owning document can be found.
            this.Invoke(handler_Ifilewatcher_changed, sender);
        }
        public delegate void LoadFileDelegate(object watcher);
        private void handler_recentClear(object sender, EventArgs e)
        {
            app_settings.recent_clear();
        }
        private void handler_updateStatusBar(object sender, EventArgs e)
        {
            // Treats the selected tab's first control as the editor.
            TextEditorControl te = (TextEditorControl)Panel.SelectedTab.Controls[0];
            int offset = te.ActiveTextAreaControl.Caret.Offset;
            int line = te.ActiveTextAreaControl.Caret.Line + 1;
            int col = te.ActiveTextAreaControl.Caret.Column + 1;

            StatusBar_Line.Text = "Line : " + line + " Col : " + col + " Char : " + offset;
        }
        private void handler_find_close(object sender, EventArgs e)
        {
            Find_.Visible = false;
        }
        private void handler_FindEnterPressed(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only Enter on its own runs the search;
            // Shift+Enter does nothing.
            if (e.KeyData == Keys.Enter)
                handler_findorreplace(null, null);
        }
        private void handler_findorreplace(object sender, EventArgs e)
        {
            // A checked Find_ReplaceCheck means replace mode here. Both calls pass a null regex,
            // so the pattern is built from Find_Text again on each press.
            if (Find_ReplaceCheck.Checked) {
                system_replace(null, true);
            } else {
                system_find(null, true);
            }
        }
        private void handler_find_replaceCheck(object sender, EventArgs e)
        {
            // Flips the mode: checked turns into find mode with the replace box hidden and the
            // action button labeled Find, and unchecked turns into replace mode.
            if (Find_ReplaceCheck.Checked) {
                Find_ReplaceCheck.Checked = false;
                Find_Replace.Visible = false;
                Find_Find.Text = app_language[Strings.Find];
            } else {
                Find_ReplaceCheck.Checked = true;
                Find_Replace.Visible = true;
                Find_Find.Text = app_language[Strings.Replace];
            }
        }
        private void handler_rename_close(object sender, EventArgs e)
        {
            if (Panel.SelectedTab != null)
                Panel.SelectedTab.Controls[0].Focus();
            Rename_.Visible = false;
        }
        private void handler_goto_close(object sender, EventArgs e)
        {
            GoTo_.Visible = false;
        }
        private void handler_Rename_OK(object sender, EventArgs e)
        {
            if (Panel.SelectedTab != null) {
                // Only the tab caption changes; the document's path and the file on disk stay the
                // same.
                Panel.SelectedTab.Text = Rename_Name.Text;
                Rename_.Visible = false;
                Panel.SelectedTab.Controls[0].Focus();
                handler_PanelTabChanged(null, null);
            }
        }
        private void GoTo_Go_Click(object sender, EventArgs e)
        {
            int id = get_selectedID();
            if (id == -1)
                return;
            TextEditorControl te = Documents[id].text_box;
            int line;
            // The typed line number is 1-based, so "12" jumps to line index 11. Text that does not
            // parse as an int turns red, and the bar stays open.
            if (int.TryParse(GoTo_Value.Text, out line))
            {
                te.ActiveTextAreaControl.JumpTo(line - 1);
                te.Focus();
                GoTo_.Visible = false;
                GoTo_Value.ForeColor = SystemColors.WindowText;
            } else
            {
                GoTo_Value.ForeColor = Color.Red;
            }
        }
        public void trace(string str)
        {
            MessageBox.Show(str);
        }
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes tabs from the last one down, like system_closeAll, but stops at the first
            // system_close that returns false. Setting e.Cancel then keeps the window open with
            // the remaining tabs.
            int count = Panel.TabCount;
            while (count > 0) {
                if (count >= 1)
                    Panel.SelectedIndex = count - 1;
                if (!system_close()) {
                    e.Cancel = true;
                    break;
                }
                count--;
            }
            if (!e.Cancel) {
                // Restoring Normal before reading Location and Size stores the restored window's
                // bounds rather than the maximized ones.
                if (WindowState == FormWindowState.Maximized)
                    WindowState = FormWindowState.Normal;
                app_settings.location[0] = Location.X;
                app_settings.location[1] = Location.Y;
                app_settings.size[0] = Size.Width;
                app_settings.size[1] = Size.Height;
                app_settings.save_settings();
                // Plug-ins are closed only when shutdown goes ahead.
                Plugin.Global.Plugins.ClosePlugins();
            }
        }

        private void Menu_Context_Opening(object sender, CancelEventArgs e)
        {
            // Opened from the keyboard, or after the right-clicked tab closed, the menu acts on
            // the selected tab; with no tab open it does not open.
            if (selectedTabIndex < 0 || selectedTabIndex >= Panel.TabCount)
                selectedTabIndex = Panel.SelectedIndex;
            if (selectedTabIndex == -1) {
                e.Cancel = true;
                return;
            }
            Menu_Context_SelectedDocument.Text = Panel.TabPages[selectedTabIndex].Text;
        }

        private void Menu_Context_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Makes the next get_selectedID call resolve the tab that was right-clicked.
            selectedTabContext = true;
        }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // components owns the image list and both context menus created with it in
            // InitializeComponent.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the menus, the status bar, Panel and the three bottom bars Find_, Rename_ and
        /// GoTo_, which start hidden, and wires control events to the handlers above. Several
        /// entries share handlers: New under File, Tabs and the tab context menu all use
        /// handler_new, and Find_Find and Find_Next both run handler_findorreplace.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Main));
            this.Menu_Context = new ContextMenuStrip(this.components);
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripSeparator15 = new ToolStripSeparator();
            this.toolStripSeparator16 = new ToolStripSeparator();
            this.toolStripSeparator14 = new ToolStripSeparator();
            this.IconsCollection = new ImageList(this.components);
            this.Menu_ = new MenuStrip();
            this.Menu_Content = new ContextMenuStrip(this.components);
            this.toolStripSeparator18 = new ToolStripSeparator();
            this.StatusBar = new StatusStrip();
            this.StatusBar_Line = new ToolStripStatusLabel();
            this.Find_ = new ToolStrip();
            this.toolStripSeparator20 = new ToolStripSeparator();
            this.Find_Text = new ToolStripTextBox();
            this.toolStripSeparator24 = new ToolStripSeparator();
            this.Find_Replace = new ToolStripTextBox();
            this.toolStripSeparator25 = new ToolStripSeparator();
            this.Rename_ = new ToolStrip();
            this.toolStripSeparator21 = new ToolStripSeparator();
            this.Rename_Name = new ToolStripTextBox();
            this.lineToolStripMenuItem = new ToolStripMenuItem();
            this.cToolStripMenuItem = new ToolStripMenuItem();
            this.GoTo_ = new ToolStrip();
            this.toolStripSeparator23 = new ToolStripSeparator();
            this.GoTo_Value = new ToolStripTextBox();
            this.Find_Close = new ToolBarButtonX();
            this.Find_Label = new ToolBarLabelX();
            this.Find_ReplaceCheck = new ToolBarButtonX();
            this.Find_Find = new ToolBarButtonX();
            this.Find_Next = new ToolBarButtonX();
            this.Rename_Close = new ToolBarButtonX();
            this.Rename_Rename = new ToolBarLabelX();
            this.Rename_OK = new ToolBarButtonX();
            this.Panel = new TabControlX();
            this.Menu_File = new MenuItemX();
            this.Menu_File_New = new MenuItemX();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.Menu_File_Open = new MenuItemX();
            this.Menu_File_Recent = new MenuItemX();
            this.Menu_File_Recent_Clear = new MenuItemX();
            this.toolStripSeparator19 = new ToolStripSeparator();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.Menu_File_Save = new MenuItemX();
            this.Menu_File_SaveAs = new MenuItemX();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.Menu_File_Close = new MenuItemX();
            this.toolStripSeparator17 = new ToolStripSeparator();
            this.Menu_File_Print = new MenuItemX();
            this.Menu_File_PrintPreview = new MenuItemX();
            this.Menu_File_PageSetup = new MenuItemX();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.Menu_File_Exit = new MenuItemX();
            this.Menu_Edit = new MenuItemX();
            this.Menu_Edit_Undo = new MenuItemX();
            this.Menu_Edit_Redo = new MenuItemX();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.Menu_Edit_Cut = new MenuItemX();
            this.Menu_Edit_Copy = new MenuItemX();
            this.Menu_Edit_Paste = new MenuItemX();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.Menu_Edit_SelectAll = new MenuItemX();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.Menu_Edit_Find = new MenuItemX();
            this.Menu_Edit_Replace = new MenuItemX();
            this.Menu_Edit_GoTo = new MenuItemX();
            this.Menu_Tabs = new MenuItemX();
            this.Menu_Tabs_New = new MenuItemX();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.Menu_Tabs_Previous = new MenuItemX();
            this.Menu_Tabs_Next = new MenuItemX();
            this.toolStripSeparator26 = new ToolStripSeparator();
            this.Menu_Tabs_Rename = new MenuItemX();
            this.toolStripSeparator11 = new ToolStripSeparator();
            this.Menu_Tabs_Close = new MenuItemX();
            this.Menu_Tabs_CloseAll = new MenuItemX();
            this.Menu_Tools = new MenuItemX();
            this.Menu_Tools_Options = new MenuItemX();
            this.toolStripSeparator22 = new ToolStripSeparator();
            this.Menu_Tools_Highlight = new MenuItemX();
            this.Menu_Tools_Highlight_Default = new MenuItemX();
            this.Menu_Tools_Highlight_Spectator = new ToolStripSeparator();
            this.Menu_Tools_Favourites = new MenuItemX();
            this.Menu_Tools_Favourites_Add = new MenuItemX();
            this.Menu_Tools_Favourites_Organize = new MenuItemX();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.Menu_Tools_LineNumbers = new MenuItemX();
            this.Menu_Help = new MenuItemX();
            this.Menu_Help_Help = new MenuItemX();
            this.toolStripSeparator13 = new ToolStripSeparator();
            this.Menu_Help_Website = new MenuItemX();
            this.Menu_Help_FeatureRequest = new MenuItemX();
            this.Menu_Help_BugReport = new MenuItemX();
            this.toolStripSeparator12 = new ToolStripSeparator();
            this.Menu_Help_About = new MenuItemX();
            this.GoTo_Close = new ToolBarButtonX();
            this.GoTo_Label = new ToolBarButtonX();
            this.GoTo_Go = new ToolBarButtonX();
            this.Menu_Context_SelectedDocument = new MenuItemX();
            this.Menu_Context_New = new MenuItemX();
            this.Menu_Context_Open = new MenuItemX();
            this.Menu_Context_OpenFolder = new MenuItemX();
            this.Menu_Context_Save = new MenuItemX();
            this.Menu_Context_SaveAs = new MenuItemX();
            this.Menu_Context_Close = new MenuItemX();
            this.Menu_Context_CloseOthers = new MenuItemX();
            this.Menu_Context_CloseAll = new MenuItemX();
            this.Menu_Content_Cut = new MenuItemX();
            this.Menu_Content_Copy = new MenuItemX();
            this.Menu_Content_Paste = new MenuItemX();
            this.Menu_Content_SelectAll = new MenuItemX();
            this.Menu_Context.SuspendLayout();
            this.Menu_.SuspendLayout();
            this.Menu_Content.SuspendLayout();
            this.StatusBar.SuspendLayout();
            this.Find_.SuspendLayout();
            this.Rename_.SuspendLayout();
            this.GoTo_.SuspendLayout();
            this.SuspendLayout();
            // 
            // Menu_Context
            // 
            this.Menu_Context.Items.AddRange(new ToolStripItem[] {
            this.Menu_Context_SelectedDocument,
            this.toolStripSeparator1,
            this.Menu_Context_New,
            this.toolStripSeparator15,
            this.Menu_Context_Open,
            this.Menu_Context_OpenFolder,
            this.toolStripSeparator16,
            this.Menu_Context_Save,
            this.Menu_Context_SaveAs,
            this.toolStripSeparator14,
            this.Menu_Context_Close,
            this.Menu_Context_CloseOthers,
            this.Menu_Context_CloseAll});
            this.Menu_Context.Name = "Menu_Context";
            this.Menu_Context.Size = new Size(243, 226);
            this.Menu_Context.Opening += new CancelEventHandler(this.Menu_Context_Opening);
            this.Menu_Context.ItemClicked += new ToolStripItemClickedEventHandler(this.Menu_Context_ItemClicked);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(239, 6);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new Size(239, 6);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new Size(239, 6);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new Size(239, 6);
            // 
            // IconsCollection
            // 
            this.IconsCollection.ColorDepth = ColorDepth.Depth32Bit;
            this.IconsCollection.ImageSize = new Size(16, 16);
            this.IconsCollection.TransparentColor = Color.Transparent;
            // 
            // Menu_
            // 
            this.Menu_.AllowItemReorder = true;
            this.Menu_.Items.AddRange(new ToolStripItem[] {
            this.Menu_File,
            this.Menu_Edit,
            this.Menu_Tabs,
            this.Menu_Tools,
            this.Menu_Help});
            this.Menu_.Location = new Point(0, 0);
            this.Menu_.Name = "Menu_";
            this.Menu_.RenderMode = ToolStripRenderMode.Professional;
            this.Menu_.Size = new Size(634, 24);
            this.Menu_.TabIndex = 1;
            // 
            // Menu_Content
            // 
            this.Menu_Content.Items.AddRange(new ToolStripItem[] {
            this.Menu_Content_Cut,
            this.Menu_Content_Copy,
            this.Menu_Content_Paste,
            this.toolStripSeparator18,
            this.Menu_Content_SelectAll});
            this.Menu_Content.Name = "Menu_Content";
            this.Menu_Content.Size = new Size(123, 98);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new Size(119, 6);
            // 
            // StatusBar
            // 
            this.StatusBar.Items.AddRange(new ToolStripItem[] {
            this.StatusBar_Line});
            this.StatusBar.Location = new Point(0, 307);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new Size(634, 22);
            this.StatusBar.TabIndex = 2;
            this.StatusBar.Text = "statusStrip1";
            // 
            // StatusBar_Line
            // 
            this.StatusBar_Line.Name = "StatusBar_Line";
            this.StatusBar_Line.Size = new Size(16, 17);
            this.StatusBar_Line.Text = "   ";
            this.StatusBar_Line.Click += new EventHandler(this.handler_goto);
            // 
            // Find_
            // 
            this.Find_.Dock = DockStyle.Bottom;
            this.Find_.GripStyle = ToolStripGripStyle.Hidden;
            this.Find_.Items.AddRange(new ToolStripItem[] {
            this.Find_Close,
            this.toolStripSeparator20,
            this.Find_Label,
            this.Find_Text,
            this.toolStripSeparator24,
            this.Find_ReplaceCheck,
            this.Find_Replace,
            this.toolStripSeparator25,
            this.Find_Find,
            this.Find_Next});
            this.Find_.Location = new Point(0, 282);
            this.Find_.Name = "Find_";
            this.Find_.Size = new Size(634, 25);
            this.Find_.TabIndex = 3;
            this.Find_.Text = "toolStrip1";
            this.Find_.Visible = false;
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new Size(6, 25);
            // 
            // Find_Text
            // 
            this.Find_Text.Name = "Find_Text";
            this.Find_Text.Size = new Size(100, 25);
            this.Find_Text.TextBox.MinimumSize = new Size(100, 0);
            this.Find_Text.KeyDown += new KeyEventHandler(this.handler_FindEnterPressed);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new Size(6, 25);
            // 
            // Find_Replace
            // 
            this.Find_Replace.Name = "Find_Replace";
            this.Find_Replace.Size = new Size(100, 25);
            this.Find_Replace.TextBox.MinimumSize = new Size(100, 0);
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            this.toolStripSeparator25.Size = new Size(6, 25);
            // 
            // Rename_
            // 
            this.Rename_.Dock = DockStyle.Bottom;
            this.Rename_.GripStyle = ToolStripGripStyle.Hidden;
            this.Rename_.Items.AddRange(new ToolStripItem[] {
            this.Rename_Close,
            this.toolStripSeparator21,
            this.Rename_Rename,
            this.Rename_Name,
            this.Rename_OK});
            this.Rename_.Location = new Point(0, 282);
            this.Rename_.Name = "Rename_";
            this.Rename_.Size = new Size(634, 25);
            this.Rename_.TabIndex = 4;
            this.Rename_.Visible = false;
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new Size(6, 25);
            // 
            // Rename_Name
            // 
            this.Rename_Name.Name = "Rename_Name";
            this.Rename_Name.Size = new Size(100, 25);
            this.Rename_Name.TextBox.MinimumSize = new Size(100, 0);
            // 
            // lineToolStripMenuItem
            // 
            this.lineToolStripMenuItem.Name = "lineToolStripMenuItem";
            this.lineToolStripMenuItem.Size = new Size(133, 22);
            this.lineToolStripMenuItem.Text = "Line";
            // 
            // cToolStripMenuItem
            // 
            this.cToolStripMenuItem.Name = "cToolStripMenuItem";
            this.cToolStripMenuItem.Size = new Size(133, 22);
            this.cToolStripMenuItem.Text = "Character";
            // 
            // GoTo_
            // 
            this.GoTo_.Dock = DockStyle.Bottom;
            this.GoTo_.GripStyle = ToolStripGripStyle.Hidden;
            this.GoTo_.Items.AddRange(new ToolStripItem[] {
            this.GoTo_Close,
            this.toolStripSeparator23,
            this.GoTo_Label,
            this.GoTo_Value,
            this.GoTo_Go});
            this.GoTo_.Location = new Point(0, 282);
            this.GoTo_.Name = "GoTo_";
            this.GoTo_.Size = new Size(634, 25);
            this.GoTo_.TabIndex = 5;
            this.GoTo_.Visible = false;
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new Size(6, 25);
            // 
            // GoTo_Value
            // 
            this.GoTo_Value.Name = "GoTo_Value";
            this.GoTo_Value.Size = new Size(100, 25);
            this.GoTo_Value.TextBox.MinimumSize = new Size(100, 0);
            // 
            // Find_Close
            // 
            this.Find_Close.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.Find_Close.Icon = Icons.close;
            this.Find_Close.ImageTransparentColor = Color.Magenta;
            this.Find_Close.Name = "Find_Close";
            this.Find_Close.Size = new Size(23, 22);
            this.Find_Close.String = Strings.Close;
            this.Find_Close.ToolTipText = "Close";
            this.Find_Close.Click += new EventHandler(this.handler_find_close);
            // 
            // Find_Label
            // 
            this.Find_Label.Name = "Find_Label";
            this.Find_Label.Size = new Size(33, 22);
            this.Find_Label.String = Strings.Find;
            this.Find_Label.Text = "Find:";
            // 
            // Find_ReplaceCheck
            // 
            this.Find_ReplaceCheck.Icon = Icons.replace;
            this.Find_ReplaceCheck.ImageTransparentColor = Color.Magenta;
            this.Find_ReplaceCheck.Name = "Find_ReplaceCheck";
            this.Find_ReplaceCheck.Size = new Size(52, 22);
            this.Find_ReplaceCheck.String = Strings.Replace;
            this.Find_ReplaceCheck.Text = "Replace";
            this.Find_ReplaceCheck.Click += new EventHandler(this.handler_find_replaceCheck);
            // 
            // Find_Find
            // 
            this.Find_Find.Icon = Icons.find;
            this.Find_Find.ImageTransparentColor = Color.Magenta;
            this.Find_Find.Name = "Find_Find";
            this.Find_Find.Size = new Size(34, 22);
            this.Find_Find.String = Strings.Find;
            this.Find_Find.Text = "Find";
            this.Find_Find.Click += new EventHandler(this.handler_findorreplace);
            // 
            // Find_Next
            // 
            this.Find_Next.Icon = Icons.next;
            this.Find_Next.ImageTransparentColor = Color.Magenta;
            this.Find_Next.Name = "Find_Next";
            this.Find_Next.Size = new Size(35, 22);
            this.Find_Next.String = Strings.Next;
            this.Find_Next.Text = "Next";
            this.Find_Next.Click += new EventHandler(this.handler_findorreplace);
            // 
            // Rename_Close
            // 
            this.Rename_Close.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.Rename_Close.Icon = Icons.close;
            this.Rename_Close.ImageTransparentColor = Color.Magenta;
            this.Rename_Close.Name = "Rename_Close";
            this.Rename_Close.Size = new Size(23, 22);
            this.Rename_Close.String = Strings.Close;
            this.Rename_Close.Text = "Close";
            this.Rename_Close.Click += new EventHandler(this.handler_rename_close);
            // 
            // Rename_Rename
            // 
            this.Rename_Rename.Name = "Rename_Rename";
            this.Rename_Rename.Size = new Size(56, 22);
            this.Rename_Rename.String = Strings.Rename;
            this.Rename_Rename.Text = "Rename :";
            // 
            // Rename_OK
            // 
            this.Rename_OK.Icon = Icons.apply;
            this.Rename_OK.ImageTransparentColor = Color.Magenta;
            this.Rename_OK.Name = "Rename_OK";
            this.Rename_OK.Size = new Size(27, 22);
            this.Rename_OK.String = Strings.Apply;
            this.Rename_OK.Text = "OK";
            this.Rename_OK.Click += new EventHandler(this.handler_Rename_OK);
            // 
            // Panel
            // 
            this.Panel.AllowDrop = true;
            this.Panel.ContextMenuStrip = this.Menu_Context;
            this.Panel.Dock = DockStyle.Fill;
            this.Panel.HotTrack = true;
            this.Panel.ImageList = this.IconsCollection;
            this.Panel.Location = new Point(0, 24);
            this.Panel.Name = "Panel";
            this.Panel.Padding = new Point(0, 0);
            this.Panel.SelectedIndex = 0;
            this.Panel.Size = new Size(634, 283);
            this.Panel.TabIndex = 0;
            this.Panel.SelectedIndexChanged += new EventHandler(this.handler_PanelTabChanged);
            this.Panel.MouseDoubleClick += new MouseEventHandler(this.handler_doubleclick_close);
            this.Panel.MouseDown += new MouseEventHandler(this.handler_PanelMouseDown);
            // 
            // Menu_File
            // 
            this.Menu_File.DropDownItems.AddRange(new ToolStripItem[] {
            this.Menu_File_New,
            this.toolStripSeparator2,
            this.Menu_File_Open,
            this.Menu_File_Recent,
            this.toolStripSeparator5,
            this.Menu_File_Save,
            this.Menu_File_SaveAs,
            this.toolStripSeparator4,
            this.Menu_File_Close,
            this.toolStripSeparator17,
            this.Menu_File_Print,
            this.Menu_File_PrintPreview,
            this.Menu_File_PageSetup,
            this.toolStripSeparator3,
            this.Menu_File_Exit});
            this.Menu_File.Icon = Icons.@file;
            this.Menu_File.Name = "Menu_File";
            this.Menu_File.Size = new Size(37, 20);
            this.Menu_File.String = Strings.File;
            this.Menu_File.Text = "File";
            // 
            // Menu_File_New
            // 
            this.Menu_File_New.Name = "Menu_File_New";
            this.Menu_File_New.Size = new Size(143, 22);
            this.Menu_File_New.String = Strings.New;
            this.Menu_File_New.Text = "New";
            this.Menu_File_New.Click += new EventHandler(this.handler_new);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(140, 6);
            // 
            // Menu_File_Open
            // 
            this.Menu_File_Open.Icon = Icons.open;
            this.Menu_File_Open.Name = "Menu_File_Open";
            this.Menu_File_Open.Size = new Size(143, 22);
            this.Menu_File_Open.String = Strings.Open;
            this.Menu_File_Open.Text = "Open";
            this.Menu_File_Open.Click += new EventHandler(this.handler_open);
            // 
            // Menu_File_Recent
            // 
            this.Menu_File_Recent.DropDownItems.AddRange(new ToolStripItem[] {
            this.Menu_File_Recent_Clear,
            this.toolStripSeparator19});
            this.Menu_File_Recent.Icon = Icons.recent;
            this.Menu_File_Recent.Name = "Menu_File_Recent";
            this.Menu_File_Recent.Size = new Size(143, 22);
            this.Menu_File_Recent.String = Strings.Recent;
            this.Menu_File_Recent.Text = "Recent";
            // 
            // Menu_File_Recent_Clear
            // 
            this.Menu_File_Recent_Clear.Name = "Menu_File_Recent_Clear";
            this.Menu_File_Recent_Clear.Size = new Size(101, 22);
            this.Menu_File_Recent_Clear.Text = "Clear";
            this.Menu_File_Recent_Clear.Click += new EventHandler(this.handler_recentClear);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new Size(98, 6);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(140, 6);
            // 
            // Menu_File_Save
            // 
            this.Menu_File_Save.Icon = Icons.save;
            this.Menu_File_Save.Name = "Menu_File_Save";
            this.Menu_File_Save.Size = new Size(143, 22);
            this.Menu_File_Save.String = Strings.Save;
            this.Menu_File_Save.Text = "Save";
            this.Menu_File_Save.Click += new EventHandler(this.handler_save);
            // 
            // Menu_File_SaveAs
            // 
            this.Menu_File_SaveAs.Icon = Icons.saveas;
            this.Menu_File_SaveAs.Name = "Menu_File_SaveAs";
            this.Menu_File_SaveAs.Size = new Size(143, 22);
            this.Menu_File_SaveAs.String = Strings.SaveAs;
            this.Menu_File_SaveAs.Text = "Save As";
            this.Menu_File_SaveAs.Click += new EventHandler(this.handler_saveAs);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(140, 6);
            // 
            // Menu_File_Close
            // 
            this.Menu_File_Close.Name = "Menu_File_Close";
            this.Menu_File_Close.Size = new Size(143, 22);
            this.Menu_File_Close.String = Strings.Close;
            this.Menu_File_Close.Text = "Close";
            this.Menu_File_Close.Click += new EventHandler(this.handler_close);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new Size(140, 6);
            // 
            // Menu_File_Print
            // 
            this.Menu_File_Print.Icon = Icons.print;
            this.Menu_File_Print.Name = "Menu_File_Print";
            this.Menu_File_Print.Size = new Size(143, 22);
            this.Menu_File_Print.String = Strings.Print;
            this.Menu_File_Print.Text = "Print";
            this.Menu_File_Print.Click += new EventHandler(this.handler_print);
            // 
            // Menu_File_PrintPreview
            // 
            this.Menu_File_PrintPreview.Icon = Icons.printpreview;
            this.Menu_File_PrintPreview.Name = "Menu_File_PrintPreview";
            this.Menu_File_PrintPreview.Size = new Size(143, 22);
            this.Menu_File_PrintPreview.String = Strings.PrintPreview;
            this.Menu_File_PrintPreview.Text = "Print Preview";
            this.Menu_File_PrintPreview.Click += new EventHandler(this.handler_printPreview);
            // 
            // Menu_File_PageSetup
            // 
            this.Menu_File_PageSetup.Icon = Icons.pagesetup;
            this.Menu_File_PageSetup.Name = "Menu_File_PageSetup";
            this.Menu_File_PageSetup.Size = new Size(143, 22);
            this.Menu_File_PageSetup.String = Strings.PageSetup;
            this.Menu_File_PageSetup.Text = "Page Setup";
            this.Menu_File_PageSetup.Click += new EventHandler(this.handler_pageSetup);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(140, 6);
            // 
            // Menu_File_Exit
            // 
            this.Menu_File_Exit.Icon = Icons.exit;
            this.Menu_File_Exit.Name = "Menu_File_Exit";
            this.Menu_File_Exit.Size = new Size(143, 22);
            this.Menu_File_Exit.String = Strings.Exit;
            this.Menu_File_Exit.Text = "Exit";
            this.Menu_File_Exit.Click += new EventHandler(this.handler_exit);
            // 
            // Menu_Edit
            // 
            this.Menu_Edit.DropDownItems.AddRange(new ToolStripItem[] {
            this.Menu_Edit_Undo,
            this.Menu_Edit_Redo,
            this.toolStripSeparator7,
            this.Menu_Edit_Cut,
            this.Menu_Edit_Copy,
            this.Menu_Edit_Paste,
            this.toolStripSeparator6,
            this.Menu_Edit_SelectAll,
            this.toolStripSeparator9,
            this.Menu_Edit_Find,
            this.Menu_Edit_Replace,
            this.Menu_Edit_GoTo});
            this.Menu_Edit.Icon = Icons.edit;
            this.Menu_Edit.Name = "Menu_Edit";
            this.Menu_Edit.Size = new Size(39, 20);
            this.Menu_Edit.String = Strings.Edit;
            this.Menu_Edit.Text = "Edit";
            // 
            // Menu_Edit_Undo
            // 
            this.Menu_Edit_Undo.Icon = Icons.undo;
            this.Menu_Edit_Undo.Name = "Menu_Edit_Undo";
            this.Menu_Edit_Undo.Size = new Size(122, 22);
            this.Menu_Edit_Undo.String = Strings.Undo;
            this.Menu_Edit_Undo.Text = "Undo";
            this.Menu_Edit_Undo.Click += new EventHandler(this.handler_undo);
            // 
            // Menu_Edit_Redo
            // 
            this.Menu_Edit_Redo.Icon = Icons.redo;
            this.Menu_Edit_Redo.Name = "Menu_Edit_Redo";
            this.Menu_Edit_Redo.Size = new Size(122, 22);
            this.Menu_Edit_Redo.String = Strings.Redo;
            this.Menu_Edit_Redo.Text = "Redo";
            this.Menu_Edit_Redo.Click += new EventHandler(this.handler_redo);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new Size(119, 6);
            // 
            // Menu_Edit_Cut
            // 
            this.Menu_Edit_Cut.Icon = Icons.cut;
            this.Menu_Edit_Cut.Name = "Menu_Edit_Cut";
            this.Menu_Edit_Cut.Size = new Size(122, 22);
            this.Menu_Edit_Cut.String = Strings.Cut;
            this.Menu_Edit_Cut.Text = "Cut";
            this.Menu_Edit_Cut.Click += new EventHandler(this.handler_cut);
            // 
            // Menu_Edit_Copy
            // 
            this.Menu_Edit_Copy.Icon = Icons.copy;
            this.Menu_Edit_Copy.Name = "Menu_Edit_Copy";
            this.Menu_Edit_Copy.Size = new Size(122, 22);
            this.Menu_Edit_Copy.String = Strings.Copy;
            this.Menu_Edit_Copy.Text = "Copy";
            this.Menu_Edit_Copy.Click += new EventHandler(this.handler_copy);
            // 
            // Menu_Edit_Paste
            // 
            this.Menu_Edit_Paste.Icon = Icons.paste;
            this.Menu_Edit_Paste.Name = "Menu_Edit_Paste";
            this.Menu_Edit_Paste.Size = new Size(122, 22);
            this.Menu_Edit_Paste.String = Strings.Paste;
            this.Menu_Edit_Paste.Text = "Paste";
            this.Menu_Edit_Paste.Click += new EventHandler(this.handler_paste);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(119, 6);
            // 
            // Menu_Edit_SelectAll
            // 
            this.Menu_Edit_SelectAll.Name = "Menu_Edit_SelectAll";
            this.Menu_Edit_SelectAll.Size = new Size(122, 22);
            this.Menu_Edit_SelectAll.String = Strings.SelectAll;
            this.Menu_Edit_SelectAll.Text = "Select All";
            this.Menu_Edit_SelectAll.Click += new EventHandler(this.handler_selectAll);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new Size(119, 6);
            // 
            // Menu_Edit_Find
            // 
            this.Menu_Edit_Find.Icon = Icons.find;
            this.Menu_Edit_Find.Name = "Menu_Edit_Find";
            this.Menu_Edit_Find.Size = new Size(122, 22);
            this.Menu_Edit_Find.String = Strings.Find;
            this.Menu_Edit_Find.Text = "Find";
            this.Menu_Edit_Find.Click += new EventHandler(this.handler_find);
            // 
            // Menu_Edit_Replace
            // 
            this.Menu_Edit_Replace.Icon = Icons.replace;
            this.Menu_Edit_Replace.Name = "Menu_Edit_Replace";
            this.Menu_Edit_Replace.Size = new Size(122, 22);
            this.Menu_Edit_Replace.String = Strings.Replace;
            this.Menu_Edit_Replace.Text = "Replace";
            this.Menu_Edit_Replace.Click += new EventHandler(this.handler_replace);
            // 
            // Menu_Edit_GoTo
            // 
            this.Menu_Edit_GoTo.Name = "Menu_Edit_GoTo";
            this.Menu_Edit_GoTo.Size = new Size(122, 22);
            this.Menu_Edit_GoTo.String = Strings.GoTo;
            this.Menu_Edit_GoTo.Text = "Go To";
            this.Menu_Edit_GoTo.Click += new EventHandler(this.handler_goto);
            // 
            // Menu_Tabs
            // 
            this.Menu_Tabs.DropDownItems.AddRange(new ToolStripItem[] {
            this.Menu_Tabs_New,
            this.toolStripSeparator10,
            this.Menu_Tabs_Previous,
            this.Menu_Tabs_Next,
            this.toolStripSeparator26,
            this.Menu_Tabs_Rename,
            this.toolStripSeparator11,
            this.Menu_Tabs_Close,
            this.Menu_Tabs_CloseAll});
            this.Menu_Tabs.Icon = Icons.tabs;
            this.Menu_Tabs.Name = "Menu_Tabs";
            this.Menu_Tabs.Size = new Size(44, 20);
            this.Menu_Tabs.String = Strings.Tabs;
            this.Menu_Tabs.Text = "Tabs";
            // 
            // Menu_Tabs_New
            // 
            this.Menu_Tabs_New.Name = "Menu_Tabs_New";
            this.Menu_Tabs_New.Size = new Size(152, 22);
            this.Menu_Tabs_New.String = Strings.New;
            this.Menu_Tabs_New.Text = "New";
            this.Menu_Tabs_New.Click += new EventHandler(this.handler_new);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new Size(149, 6);
            // 
            // Menu_Tabs_Previous
            // 
            this.Menu_Tabs_Previous.Icon = Icons.previous;
            this.Menu_Tabs_Previous.Name = "Menu_Tabs_Previous";
            this.Menu_Tabs_Previous.Size = new Size(152, 22);
            this.Menu_Tabs_Previous.String = Strings.Previous;
            this.Menu_Tabs_Previous.Text = "Previous";
            this.Menu_Tabs_Previous.Click += new EventHandler(this.handler_selectPrevious);
            // 
            // Menu_Tabs_Next
            // 
            this.Menu_Tabs_Next.Icon = Icons.next;
            this.Menu_Tabs_Next.Name = "Menu_Tabs_Next";
            this.Menu_Tabs_Next.Size = new Size(152, 22);
            this.Menu_Tabs_Next.String = Strings.Next;
            this.Menu_Tabs_Next.Text = "Next";
            this.Menu_Tabs_Next.Click += new EventHandler(this.handler_selectNext);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            this.toolStripSeparator26.Size = new Size(149, 6);
            // 
            // Menu_Tabs_Rename
            // 
            this.Menu_Tabs_Rename.Icon = Icons.rename;
            this.Menu_Tabs_Rename.Name = "Menu_Tabs_Rename";
            this.Menu_Tabs_Rename.Size = new Size(152, 22);
            this.Menu_Tabs_Rename.String = Strings.Rename;
            this.Menu_Tabs_Rename.Text = "Rename";
            this.Menu_Tabs_Rename.Click += new EventHandler(this.handler_rename);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new Size(149, 6);
            // 
            // Menu_Tabs_Close
            // 
            this.Menu_Tabs_Close.Icon = Icons.close;
            this.Menu_Tabs_Close.Name = "Menu_Tabs_Close";
            this.Menu_Tabs_Close.Size = new Size(152, 22);
            this.Menu_Tabs_Close.String = Strings.Close;
            this.Menu_Tabs_Close.Text = "Close";
            this.Menu_Tabs_Close.Click += new EventHandler(this.handler_close);
            // 
            // Menu_Tabs_CloseAll
            // 
            this.Menu_Tabs_CloseAll.Name = "Menu_Tabs_CloseAll";
            this.Menu_Tabs_CloseAll.Size = new Size(152, 22);
            this.Menu_Tabs_CloseAll.String = Strings.CloseAll;
            this.Menu_Tabs_CloseAll.Text = "Close All";
            this.Menu_Tabs_CloseAll.Click += new EventHandler(this.handler_closeAll);
            // 
            // Menu_Tools
            // 
            this.Menu_Tools.DropDownItems.AddRange(new ToolStripItem[] {
            this.Menu_Tools_Options,
            this.toolStripSeparator22,
            this.Menu_Tools_Highlight,
            this.Menu_Tools_Favourites,
            this.Menu_Tools_LineNumbers});
            this.Menu_Tools.Icon = Icons.tools;
            this.Menu_Tools.Name = "Menu_Tools";
            this.Menu_Tools.Size = new Size(48, 20);
            this.Menu_Tools.String = Strings.Tools;
            this.Menu_Tools.Text = "Tools";
            // 
            // Menu_Tools_Options
            // 
            this.Menu_Tools_Options.Icon = Icons.options;
            this.Menu_Tools_Options.Name = "Menu_Tools_Options";
            this.Menu_Tools_Options.Size = new Size(152, 22);
            this.Menu_Tools_Options.String = Strings.Options;
            this.Menu_Tools_Options.Text = "Options";
            this.Menu_Tools_Options.Click += new EventHandler(this.handler_options);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new Size(149, 6);
            // 
            // Menu_Tools_Highlight
            // 
            this.Menu_Tools_Highlight.DropDownItems.AddRange(new ToolStripItem[] {
            this.Menu_Tools_Highlight_Default,
            this.Menu_Tools_Highlight_Spectator});
            this.Menu_Tools_Highlight.Icon = Icons.highlight;
            this.Menu_Tools_Highlight.Name = "Menu_Tools_Highlight";
            this.Menu_Tools_Highlight.Size = new Size(152, 22);
            this.Menu_Tools_Highlight.String = Strings.Highlight;
            this.Menu_Tools_Highlight.Text = "Highlight";
            // 
            // Menu_Tools_Highlight_Default
            // 
            this.Menu_Tools_Highlight_Default.Checked = true;
            this.Menu_Tools_Highlight_Default.CheckState = CheckState.Checked;
            this.Menu_Tools_Highlight_Default.Name = "Menu_Tools_Highlight_Default";
            this.Menu_Tools_Highlight_Default.Size = new Size(112, 22);
            this.Menu_Tools_Highlight_Default.String = Strings.Default;
            this.Menu_Tools_Highlight_Default.Tag = "";
            this.Menu_Tools_Highlight_Default.Text = "Default";
            this.Menu_Tools_Highlight_Default.Click += new EventHandler(this.handler_highlight);
            // 
            // Menu_Tools_Highlight_Spectator
            // 
            this.Menu_Tools_Highlight_Spectator.Name = "Menu_Tools_Highlight_Spectator";
            this.Menu_Tools_Highlight_Spectator.Size = new Size(109, 6);
            // 
            // Menu_Tools_Favourites
            // 
            this.Menu_Tools_Favourites.DropDownItems.AddRange(new ToolStripItem[] {
            this.Menu_Tools_Favourites_Add,
            this.Menu_Tools_Favourites_Organize,
            this.toolStripSeparator8});
            this.Menu_Tools_Favourites.Icon = Icons.favourites;
            this.Menu_Tools_Favourites.Name = "Menu_Tools_Favourites";
            this.Menu_Tools_Favourites.Size = new Size(152, 22);
            this.Menu_Tools_Favourites.String = Strings.Favourites;
            this.Menu_Tools_Favourites.Text = "Favourites";
            // 
            // Menu_Tools_Favourites_Add
            // 
            this.Menu_Tools_Favourites_Add.Icon = Icons.@add;
            this.Menu_Tools_Favourites_Add.Name = "Menu_Tools_Favourites_Add";
            this.Menu_Tools_Favourites_Add.Size = new Size(121, 22);
            this.Menu_Tools_Favourites_Add.String = Strings.Add;
            this.Menu_Tools_Favourites_Add.Text = "Add";
            this.Menu_Tools_Favourites_Add.Click += new EventHandler(this.handler_favourite);
            // 
            // Menu_Tools_Favourites_Organize
            // 
            this.Menu_Tools_Favourites_Organize.Icon = Icons.options;
            this.Menu_Tools_Favourites_Organize.Name = "Menu_Tools_Favourites_Organize";
            this.Menu_Tools_Favourites_Organize.Size = new Size(121, 22);
            this.Menu_Tools_Favourites_Organize.String = Strings.Organize;
            this.Menu_Tools_Favourites_Organize.Text = "Organize";
            this.Menu_Tools_Favourites_Organize.Click += new EventHandler(this.handler_favouritesOrganize);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new Size(118, 6);
            // 
            // Menu_Tools_LineNumbers
            // 
            this.Menu_Tools_LineNumbers.Checked = true;
            this.Menu_Tools_LineNumbers.CheckState = CheckState.Checked;
            this.Menu_Tools_LineNumbers.Icon = Icons.linenumbers;
            this.Menu_Tools_LineNumbers.Name = "Menu_Tools_LineNumbers";
            this.Menu_Tools_LineNumbers.Size = new Size(152, 22);
            this.Menu_Tools_LineNumbers.String = Strings.LineNumbers;
            this.Menu_Tools_LineNumbers.Text = "Line Numbers";
            this.Menu_Tools_LineNumbers.Click += new EventHandler(this.handler_lineNumbers);
            // 
            // Menu_Help
            // 
            this.Menu_Help.DropDownItems.AddRange(new ToolStripItem[] {
            this.Menu_Help_Help,
            this.toolStripSeparator13,
            this.Menu_Help_Website,
            this.Menu_Help_FeatureRequest,
            this.Menu_Help_BugReport,
            this.toolStripSeparator12,
            this.Menu_Help_About});
            this.Menu_Help.Icon = Icons.help;
            this.Menu_Help.Name = "Menu_Help";
            this.Menu_Help.Size = new Size(44, 20);
            this.Menu_Help.String = Strings.Help;
            this.Menu_Help.Text = "Help";
            // 
            // Menu_Help_Help
            // 
            this.Menu_Help_Help.Icon = Icons.help;
            this.Menu_Help_Help.Name = "Menu_Help_Help";
            this.Menu_Help_Help.Size = new Size(158, 22);
            this.Menu_Help_Help.String = Strings.Help;
            this.Menu_Help_Help.Text = "Help";
            this.Menu_Help_Help.Click += new EventHandler(this.handler_help);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new Size(155, 6);
            // 
            // Menu_Help_Website
            // 
            this.Menu_Help_Website.Icon = Icons.website;
            this.Menu_Help_Website.Name = "Menu_Help_Website";
            this.Menu_Help_Website.Size = new Size(158, 22);
            this.Menu_Help_Website.String = Strings.Website;
            this.Menu_Help_Website.Text = "Website";
            this.Menu_Help_Website.Click += new EventHandler(this.handler_website);
            // 
            // Menu_Help_FeatureRequest
            // 
            this.Menu_Help_FeatureRequest.Icon = Icons.submitanidea;
            this.Menu_Help_FeatureRequest.Name = "Menu_Help_FeatureRequest";
            this.Menu_Help_FeatureRequest.Size = new Size(158, 22);
            this.Menu_Help_FeatureRequest.String = Strings.FeutureRequest;
            this.Menu_Help_FeatureRequest.Text = "Feature Request";
            this.Menu_Help_FeatureRequest.Click += new EventHandler(this.handler_featurerequest);
            // 
            // Menu_Help_BugReport
            // 
            this.Menu_Help_BugReport.Icon = Icons.bugreport;
            this.Menu_Help_BugReport.Name = "Menu_Help_BugReport";
            this.Menu_Help_BugReport.Size = new Size(158, 22);
            this.Menu_Help_BugReport.String = Strings.BugReport;
            this.Menu_Help_BugReport.Text = "Bug Report";
            this.Menu_Help_BugReport.Click += new EventHandler(this.handler_bugreport);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new Size(155, 6);
            // 
            // Menu_Help_About
            // 
            this.Menu_Help_About.Icon = Icons.about;
            this.Menu_Help_About.Name = "Menu_Help_About";
            this.Menu_Help_About.Size = new Size(158, 22);
            this.Menu_Help_About.String = Strings.About;
            this.Menu_Help_About.Text = "About";
            this.Menu_Help_About.Click += new EventHandler(this.handler_about);
            // 
            // GoTo_Close
            // 
            this.GoTo_Close.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.GoTo_Close.Icon = Icons.close;
            this.GoTo_Close.ImageTransparentColor = Color.Magenta;
            this.GoTo_Close.Name = "GoTo_Close";
            this.GoTo_Close.Size = new Size(23, 22);
            this.GoTo_Close.String = Strings.Close;
            this.GoTo_Close.ToolTipText = "Close";
            this.GoTo_Close.Click += new EventHandler(this.handler_goto_close);
            // 
            // GoTo_Label
            // 
            this.GoTo_Label.Name = "GoTo_Label";
            this.GoTo_Label.Size = new Size(62, 22);
            this.GoTo_Label.String = Strings.GoTo;
            this.GoTo_Label.Text = "Go to line";
            // 
            // GoTo_Go
            // 
            this.GoTo_Go.Icon = Icons.apply;
            this.GoTo_Go.ImageTransparentColor = Color.Magenta;
            this.GoTo_Go.Name = "GoTo_Go";
            this.GoTo_Go.Size = new Size(26, 22);
            this.GoTo_Go.String = Strings.GoTo;
            this.GoTo_Go.Text = "Go";
            this.GoTo_Go.Click += new EventHandler(this.GoTo_Go_Click);
            // 
            // Menu_Context_SelectedDocument
            // 
            this.Menu_Context_SelectedDocument.Enabled = false;
            this.Menu_Context_SelectedDocument.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, ((byte)(161)));
            this.Menu_Context_SelectedDocument.Name = "Menu_Context_SelectedDocument";
            this.Menu_Context_SelectedDocument.Size = new Size(242, 22);
            this.Menu_Context_SelectedDocument.Text = "{SELECTED DOCUMENT NAME}";
            // 
            // Menu_Context_New
            // 
            this.Menu_Context_New.Name = "Menu_Context_New";
            this.Menu_Context_New.Size = new Size(242, 22);
            this.Menu_Context_New.String = Strings.New;
            this.Menu_Context_New.Text = "New";
            this.Menu_Context_New.Click += new EventHandler(this.handler_new);
            // 
            // Menu_Context_Open
            // 
            this.Menu_Context_Open.Icon = Icons.open;
            this.Menu_Context_Open.Name = "Menu_Context_Open";
            this.Menu_Context_Open.Size = new Size(242, 22);
            this.Menu_Context_Open.String = Strings.Open;
            this.Menu_Context_Open.Text = "Open";
            this.Menu_Context_Open.Click += new EventHandler(this.handler_open);
            // 
            // Menu_Context_OpenFolder
            // 
            this.Menu_Context_OpenFolder.Icon = Icons.recent;
            this.Menu_Context_OpenFolder.Name = "Menu_Context_OpenFolder";
            this.Menu_Context_OpenFolder.Size = new Size(242, 22);
            this.Menu_Context_OpenFolder.String = Strings.OpenContaingFolder;
            this.Menu_Context_OpenFolder.Text = "Open Containing Folder";
            this.Menu_Context_OpenFolder.Click += new EventHandler(this.handler_openFolder);
            // 
            // Menu_Context_Save
            // 
            this.Menu_Context_Save.Icon = Icons.save;
            this.Menu_Context_Save.Name = "Menu_Context_Save";
            this.Menu_Context_Save.Size = new Size(242, 22);
            this.Menu_Context_Save.String = Strings.Save;
            this.Menu_Context_Save.Text = "Save";
            this.Menu_Context_Save.Click += new EventHandler(this.handler_save);
            // 
            // Menu_Context_SaveAs
            // 
            this.Menu_Context_SaveAs.Icon = Icons.saveas;
            this.Menu_Context_SaveAs.Name = "Menu_Context_SaveAs";
            this.Menu_Context_SaveAs.Size = new Size(242, 22);
            this.Menu_Context_SaveAs.String = Strings.SaveAs;
            this.Menu_Context_SaveAs.Text = "Save As";
            this.Menu_Context_SaveAs.Click += new EventHandler(this.handler_saveAs);
            // 
            // Menu_Context_Close
            // 
            this.Menu_Context_Close.Icon = Icons.close;
            this.Menu_Context_Close.Name = "Menu_Context_Close";
            this.Menu_Context_Close.Size = new Size(242, 22);
            this.Menu_Context_Close.String = Strings.Close;
            this.Menu_Context_Close.Text = "Close";
            this.Menu_Context_Close.Click += new EventHandler(this.handler_close);
            // 
            // Menu_Context_CloseOthers
            // 
            this.Menu_Context_CloseOthers.Name = "Menu_Context_CloseOthers";
            this.Menu_Context_CloseOthers.Size = new Size(242, 22);
            this.Menu_Context_CloseOthers.String = Strings.CloseOthers;
            this.Menu_Context_CloseOthers.Text = "Close Others";
            this.Menu_Context_CloseOthers.Click += new EventHandler(this.handler_closeOthers);
            // 
            // Menu_Context_CloseAll
            // 
            this.Menu_Context_CloseAll.Name = "Menu_Context_CloseAll";
            this.Menu_Context_CloseAll.Size = new Size(242, 22);
            this.Menu_Context_CloseAll.String = Strings.CloseAll;
            this.Menu_Context_CloseAll.Text = "Close All";
            this.Menu_Context_CloseAll.Click += new EventHandler(this.handler_closeAll);
            // 
            // Menu_Content_Cut
            // 
            this.Menu_Content_Cut.Icon = Icons.cut;
            this.Menu_Content_Cut.Name = "Menu_Content_Cut";
            this.Menu_Content_Cut.Size = new Size(122, 22);
            this.Menu_Content_Cut.String = Strings.Cut;
            this.Menu_Content_Cut.Text = "Cut";
            this.Menu_Content_Cut.Click += new EventHandler(this.handler_cut);
            // 
            // Menu_Content_Copy
            // 
            this.Menu_Content_Copy.Icon = Icons.copy;
            this.Menu_Content_Copy.Name = "Menu_Content_Copy";
            this.Menu_Content_Copy.Size = new Size(122, 22);
            this.Menu_Content_Copy.String = Strings.Copy;
            this.Menu_Content_Copy.Text = "Copy";
            this.Menu_Content_Copy.Click += new EventHandler(this.handler_copy);
            // 
            // Menu_Content_Paste
            // 
            this.Menu_Content_Paste.Icon = Icons.paste;
            this.Menu_Content_Paste.Name = "Menu_Content_Paste";
            this.Menu_Content_Paste.Size = new Size(122, 22);
            this.Menu_Content_Paste.String = Strings.Paste;
            this.Menu_Content_Paste.Text = "Paste";
            this.Menu_Content_Paste.Click += new EventHandler(this.handler_paste);
            // 
            // Menu_Content_SelectAll
            // 
            this.Menu_Content_SelectAll.Name = "Menu_Content_SelectAll";
            this.Menu_Content_SelectAll.Size = new Size(122, 22);
            this.Menu_Content_SelectAll.String = Strings.SelectAll;
            this.Menu_Content_SelectAll.Text = "Select All";
            this.Menu_Content_SelectAll.Click += new EventHandler(this.handler_selectAll);
            // 
            // Main
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(634, 329);
            this.Controls.Add(this.Find_);
            this.Controls.Add(this.Rename_);
            this.Controls.Add(this.Panel);
            this.Controls.Add(this.Menu_);
            this.Controls.Add(this.GoTo_);
            this.Controls.Add(this.StatusBar);
            this.DoubleBuffered = true;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.Menu_;
            this.Name = "Main";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Notepad X { Build 5 - Sharp}";
            this.FormClosing += new FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new EventHandler(this.Main_Load);
            this.Menu_Context.ResumeLayout(false);
            this.Menu_.ResumeLayout(false);
            this.Menu_.PerformLayout();
            this.Menu_Content.ResumeLayout(false);
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.Find_.ResumeLayout(false);
            this.Find_.PerformLayout();
            this.Rename_.ResumeLayout(false);
            this.Rename_.PerformLayout();
            this.GoTo_.ResumeLayout(false);
            this.GoTo_.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Holds one TabPageX per open document. Its context menu is Menu_Context, and its
        /// selection change, double-click and mouse-down events drive handler_PanelTabChanged,
        /// closing and right-click tracking.
        /// </summary>
        public TabControlX Panel;
        public MenuStrip Menu_;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripSeparator toolStripSeparator18;
        public StatusStrip StatusBar;
        /// <summary>
        /// Shows the caret position; clicking it opens the Go To bar.
        /// </summary>
        private ToolStripStatusLabel StatusBar_Line;
        /// <summary>
        /// The find and replace bar docked at the bottom, shown by handler_find and
        /// handler_replace.
        /// </summary>
        private ToolStrip Find_;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStrip Rename_;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripTextBox Rename_Name;
        private ToolStripMenuItem lineToolStripMenuItem;
        private ToolStripMenuItem cToolStripMenuItem;
        private ToolStrip GoTo_;
        private ToolStripSeparator toolStripSeparator23;
        private ToolStripTextBox GoTo_Value;
        /// <summary>
        /// Image list for tab icons, keyed "documentok" and "documentchanged" from Main_Load.
        /// </summary>
        public ImageList IconsCollection;
        private MenuItemX Menu_File;
        private MenuItemX Menu_File_New;
        private ToolStripSeparator toolStripSeparator2;
        private MenuItemX Menu_File_Open;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator4;
        private MenuItemX Menu_File_Close;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripSeparator toolStripSeparator3;
        private MenuItemX Menu_File_Recent;
        private ToolStripSeparator toolStripSeparator19;
        private MenuItemX Menu_File_Recent_Clear;
        private MenuItemX Menu_File_Save;
        private MenuItemX Menu_File_SaveAs;
        private MenuItemX Menu_File_Print;
        private MenuItemX Menu_File_PrintPreview;
        private MenuItemX Menu_File_PageSetup;
        private MenuItemX Menu_File_Exit;
        private MenuItemX Menu_Edit;
        private MenuItemX Menu_Edit_Undo;
        private MenuItemX Menu_Edit_Redo;
        private ToolStripSeparator toolStripSeparator7;
        private MenuItemX Menu_Edit_Cut;
        private MenuItemX Menu_Edit_Copy;
        private MenuItemX Menu_Edit_Paste;
        private ToolStripSeparator toolStripSeparator6;
        private MenuItemX Menu_Edit_SelectAll;
        private ToolStripSeparator toolStripSeparator9;
        private MenuItemX Menu_Edit_Find;
        private MenuItemX Menu_Edit_GoTo;
        private MenuItemX Menu_Tabs;
        private MenuItemX Menu_Tabs_New;
        private ToolStripSeparator toolStripSeparator10;
        private MenuItemX Menu_Tabs_Rename;
        private ToolStripSeparator toolStripSeparator11;
        private MenuItemX Menu_Tabs_Close;
        private MenuItemX Menu_Tabs_CloseAll;
        private MenuItemX Menu_Tools;
        private MenuItemX Menu_Tools_Options;
        private ToolStripSeparator toolStripSeparator22;
        private MenuItemX Menu_Tools_Highlight;
        /// <summary>
        /// highlighterItems keeps this separator by its name when it rebuilds the highlighter list.
        /// </summary>
        private ToolStripSeparator Menu_Tools_Highlight_Spectator;
        private MenuItemX Menu_Tools_Favourites;
        private MenuItemX Menu_Tools_Favourites_Add;
        private MenuItemX Menu_Tools_Favourites_Organize;
        private ToolStripSeparator toolStripSeparator8;
        private MenuItemX Menu_Tools_LineNumbers;
        /// <summary>
        /// Its Tag is an empty string. system_checkHighlighter checks it whenever the current
        /// strategy is named "default".
        /// </summary>
        private MenuItemX Menu_Tools_Highlight_Default;
        private MenuItemX Menu_Help;
        private MenuItemX Menu_Help_Help;
        private ToolStripSeparator toolStripSeparator13;
        private MenuItemX Menu_Help_Website;
        private MenuItemX Menu_Help_FeatureRequest;
        private MenuItemX Menu_Help_BugReport;
        private ToolStripSeparator toolStripSeparator12;
        private MenuItemX Menu_Help_About;
        private MenuItemX Menu_Context_New;
        private MenuItemX Menu_Context_Open;
        private MenuItemX Menu_Context_Save;
        private MenuItemX Menu_Context_SaveAs;
        private MenuItemX Menu_Context_Close;
        private MenuItemX Menu_Context_CloseOthers;
        private MenuItemX Menu_Context_CloseAll;
        private MenuItemX Menu_Content_Cut;
        private MenuItemX Menu_Content_Paste;
        private ToolBarButtonX Find_Close;
        private MenuItemX Menu_Content_Copy;
        private MenuItemX Menu_Content_SelectAll;
        private ToolStripTextBox Find_Text;
        /// <summary>
        /// Context menu for tabs; its Opening and ItemClicked handlers set up which tab the actions
        /// target.
        /// </summary>
        public ContextMenuStrip Menu_Context;
        /// <summary>
        /// Context menu attached to every editor in system_new for cut, copy, paste and select all.
        /// </summary>
        public ContextMenuStrip Menu_Content;
        private ToolStripSeparator toolStripSeparator24;
        private ToolStripTextBox Find_Replace;
        private MenuItemX Menu_Edit_Replace;
        private ToolStripSeparator toolStripSeparator25;
        private MenuItemX Menu_Context_OpenFolder;
        private ToolBarLabelX Find_Label;
        /// <summary>
        /// Its Checked state doubles as the mode flag read by handler_findorreplace and flipped by
        /// handler_find_replaceCheck.
        /// </summary>
        private ToolBarButtonX Find_ReplaceCheck;
        private ToolBarButtonX Find_Find;
        private ToolBarButtonX Find_Next;
        private ToolBarButtonX Rename_Close;
        private ToolBarLabelX Rename_Rename;
        private ToolBarButtonX Rename_OK;
        private ToolBarButtonX GoTo_Label;
        private ToolBarButtonX GoTo_Go;
        private ToolBarButtonX GoTo_Close;
        private ToolStripSeparator toolStripSeparator26;
        private MenuItemX Menu_Tabs_Next;
        private MenuItemX Menu_Tabs_Previous;
        private MenuItemX Menu_Context_SelectedDocument;
        private ToolStripSeparator toolStripSeparator1;
    }
}
