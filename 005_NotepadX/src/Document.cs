using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using Notepad_X.Components;

namespace Notepad_X
{
    /// <summary>
    /// One open document: its tab, its editor (the tab's first control), its file and its saved
    /// state.
    /// </summary>
    public class Document
    {
        public TabPageX tab_page;
        public TextEditorControl text_box;
        /// <summary>
        /// File of the document, or null while it has never been opened or saved.
        /// </summary>
        public string path;
        public bool saved = true;
        public FileSystemWatcher watcher;
        public bool watcherChanged;
        /// <summary>
        /// Find bar state: the text last searched, how many times in a row, and where the last
        /// match starts (-1 for none).
        /// </summary>
        public string find_string;
        public int find_index;
        public int find_pos = -1;

        public Document(int _id)
        {
            tab_page = new TabPageX(_id);
            text_box = new TextEditorControl();
            text_box.Dock = DockStyle.Fill;
            tab_page.Controls.Add(text_box);
        }

        public bool get_saved()
        {
            return saved;
        }

        public void set_saved()
        {
            saved = true;
            tab_page.ImageKey = "documentok";
        }

        public void set_unsaved()
        {
            saved = false;
            tab_page.ImageKey = "documentchanged";
        }

        /// <summary>
        /// Records that the text now matches the file at path.
        /// </summary>
        public void save(string _path)
        {
            path = _path;
            set_saved();
        }

        /// <summary>
        /// True once the document's tab is gone, so its slot can take a new document.
        /// </summary>
        public bool get_empty()
        {
            return tab_page.IsDisposed || tab_page.Parent == null;
        }

        /// <summary>
        /// Stops watching the file and takes the tab away.
        /// </summary>
        public void clear()
        {
            if (watcher != null)
            {
                watcher.EnableRaisingEvents = false;
                watcher.Dispose();
                watcher = null;
            }
            TabControl tabs = tab_page.Parent as TabControl;
            if (tabs != null)
            {
                // Mono shows no page and keeps the old title when the selected page is removed,
                // so the selection moves to the next tab (the one before, for the last) first.
                if (tabs.SelectedTab == tab_page && tabs.TabCount > 1)
                    tabs.SelectedIndex += tabs.SelectedIndex == tabs.TabCount - 1 ? -1 : 1;
                tabs.TabPages.Remove(tab_page);
            }
            tab_page.Dispose();
        }
    }

    public class DocumentCollection : List<Document>
    {
    }
}
