/*
 * Drives the editor's Google Translate plug-in through its menu items and windows on the shared UI
 * thread. The tests check the languages the Options window keeps, the two text boxes of the
 * Translate window, and how the program starts when the plug-in's API library is missing. Most
 * tests start the editor with Start, pick languages with Choose and select text in a new document
 * with Select. They find forms by title with Open and controls by position with Control. Each test
 * closes the windows it opened and then the editor.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using Notepad_X;
using Notepad_X.Plugin;
using Xunit;

namespace NotepadX.Tests
{
    public class TranslateTests
    {
        /// <summary>
        /// Set on every Start: either the instance the host already holds or one created from the
        /// DLL here.
        /// </summary>
        static IPlugin plugin;

        // Starts the editor with the plug-in as the host loaded it, else loaded and initialized
        // here the way the host does; first closes the windows a failed test left open.
        static Main Start()
        {
            // The forms are copied first because closing a form while enumerating
            // Application.OpenForms would change the collection being walked.
            List<Form> open = new List<Form>();
            foreach (Form f in Application.OpenForms)
                open.Add(f);
            foreach (Form f in open)
                if (f.Text == "Options" || f.Text == "Translate")
                    f.Close();
            Main main = UI.Start();
            AvailablePlugin loaded = Global.Plugins.colAvailablePlugins.Find("Google Translate");
            plugin = loaded != null ? loaded.Instance : (IPlugin)Assembly.LoadFrom(UI.Root + "/Plugins/GoogleTranslatePlugin.dll").CreateInstance("GoogleTranslatePlugin.Application");
            if (loaded == null)
                plugin.Initialize();
            return main;
        }

        static ToolStripMenuItem Item(Main main, string name)
        {
            // If the plug-in added no Google_Translate menu under Tools, the lookup gives null and
            // the next line throws a NullReferenceException.
            ToolStripMenuItem menu = (ToolStripMenuItem)main.system_menuItem_Get("Menu_Tools").DropDownItems["Google_Translate"];
            return (ToolStripMenuItem)menu.DropDownItems[name];
        }

        // The last opened form with this title.
        static Form Open(string text)
        {
            // Gives null when no open form has the title, which the tests use to assert that a
            // window is gone.
            Form found = null;
            foreach (Form f in Application.OpenForms)
                if (f.Text == text)
                    found = f;
            return found;
        }

        // The index-th control of type T on the form, group boxes included.
        static T Control<T>(Control form, int index) where T : Control
        {
            // Searches only one level of nesting, in the form's Controls order, with each
            // container's children right after it. For example, a ComboBox A followed by a
            // GroupBox holding ComboBox B gives A at index 0 and B at index 1. An index past the
            // end throws.
            List<T> found = new List<T>();
            foreach (Control c in form.Controls)
            {
                if (c is T)
                    found.Add((T)c);
                foreach (Control inner in c.Controls)
                    if (inner is T)
                        found.Add((T)inner);
            }
            return found[index];
        }

        static void Choose(Main main, string source, string destination)
        {
            // Opens Options, sets source and destination, then presses its first button, which the
            // first test shows closes the window.
            Item(main, "Google_Translate_Options").PerformClick();
            Form options = Open("Options");
            Control<ComboBox>(options, 0).SelectedItem = source;
            Control<ComboBox>(options, 1).SelectedItem = destination;
            Control<Button>(options, 0).PerformClick();
        }

        static void Select(Main main, string text)
        {
            // A new document keeps the text apart from whatever the other tabs hold.
            main.system_menuItem_Get("Menu_File_New").PerformClick();
            TextEditorControl box = main.Documents[main.get_selectedID()].text_box;
            box.Document.TextContent = text;
            // Selects from offset 0 to the text's length, so for "hello" the selection covers
            // offsets 0 through 5.
            box.ActiveTextAreaControl.SelectionManager.SetSelection(box.Document.OffsetToPosition(0), box.Document.OffsetToPosition(text.Length));
        }

        [Fact]
        public void Options_chooses_the_two_languages()
        {
            UI.Run(() =>
            {
                Main main = Start();
                Choose(main, "English", "French");
                Assert.Null(Open("Options"));
                // Reopening Options must show the pair chosen before it was closed.
                Item(main, "Google_Translate_Options").PerformClick();
                Form options = Open("Options");
                Assert.Equal("English", Control<ComboBox>(options, 0).SelectedItem);
                Assert.Equal("French", Control<ComboBox>(options, 1).SelectedItem);
                options.Close();
                UI.Close(main);
            });
        }

        [Fact]
        public void Translate_shows_the_selection_and_its_translation()
        {
            UI.Run(() =>
            {
                Main main = Start();
                Choose(main, "English", "French");
                Select(main, "Good morning, my friend!");
                Item(main, "Google_Translate_Translate").PerformClick();
                Form window = Open("Translate");
                Assert.Equal("Good morning, my friend!", Control<TextBox>(window, 0).Text);
                // The second box holds the plug-in's English to French answer for the selected
                // text.
                Assert.Equal("Bon matin, mon ami!", Control<TextBox>(window, 1).Text);
                window.Close();
                // The context menu item on the same selection must give the same translation as
                // the Tools menu.
                main.Menu_Content.Items["Google_Translate_Translate_Context"].PerformClick();
                window = Open("Translate");
                Assert.Equal("Bon matin, mon ami!", Control<TextBox>(window, 1).Text);
                window.Close();
                UI.Close(main);
            });
        }

        [Fact]
        public void Translate_window_button_opens_the_options()
        {
            UI.Run(() =>
            {
                Main main = Start();
                Choose(main, "French", "German");
                Select(main, "bonjour");
                Item(main, "Google_Translate_Translate").PerformClick();
                Form window = Open("Translate");
                // The second button on the Translate window opens Options with the languages
                // already chosen.
                Control<Button>(window, 1).PerformClick();
                Form options = Open("Options");
                Assert.Equal("German", Control<ComboBox>(options, 1).SelectedItem);
                options.Close();
                window.Close();
                UI.Close(main);
            });
        }

        [Fact]
        public void Translate_with_no_languages_opens_the_options_first()
        {
            UI.Run(() =>
            {
                Main main = Start();
                Select(main, "hello");
                // Start removed Config.xml, so no languages are stored. Translate therefore opens
                // Options instead of the Translate window.
                Item(main, "Google_Translate_Translate").PerformClick();
                Assert.Null(Open("Translate"));
                Form options = Open("Options");
                Assert.Equal("Unknown", Control<ComboBox>(options, 0).SelectedItem);
                options.Close();
                UI.Close(main);
            });
        }

        [Fact]
        public void Without_its_API_library_the_plugin_asks_and_the_editor_starts_without_it_or_after_the_download()
        {
            string dll = UI.Root + "/Plugins/GoogleTranslateAPI.dll";
            // The library's bytes and the current proxy are saved so that the finally block can
            // restore both.
            byte[] bytes = File.ReadAllBytes(dll);
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            File.Delete(dll);
            try
            {
                // The program itself waits on the question instead of failing to start.
                File.Delete(UI.Root + "/Config.xml");
                Process program = Process.Start(new ProcessStartInfo("mono", "\"" + UI.Root + "/NotepadX.exe\"") { UseShellExecute = false });
                // A program still running after five seconds is taken to be waiting on the
                // question. It is killed, and the assert fails if it had exited instead.
                bool ended = program.WaitForExit(5000);
                if (!ended)
                    program.Kill();
                Assert.False(ended);

                // A proxy on this machine stands in for the download server, over HTTPS.
                TcpListener server = UI.Serve(bytes);
                UI.Run(() =>
                {
                    string asked = null;
                    // Answering No records the question and lets the editor start without the
                    // plug-in's menu.
                    UI.Answer(DialogResult.No, f => asked = UI.MessageText(f));
                    Main main = UI.Start();
                    Assert.StartsWith("GoogleTranslateAPI.dll is missing", asked);
                    Assert.False(main.system_menuItem_Get("Menu_Tools").DropDownItems.ContainsKey("Google_Translate"));
                    UI.Close(main);

                    // Answering Yes makes the plug-in fetch the library through the local proxy
                    // before its menu appears.
                    UI.Answer(DialogResult.Yes);
                    main = UI.Start();
                    Assert.True(main.system_menuItem_Get("Menu_Tools").DropDownItems.ContainsKey("Google_Translate"));
                    UI.Close(main);
                });
                server.Stop();
                // The downloaded file must match the bytes the proxy served.
                Assert.Equal(bytes, File.ReadAllBytes(dll));
            }
            finally
            {
                // Runs even when an assert fails, so later tests find the real proxy, the default
                // certificate check and the library in place.
                WebRequest.DefaultWebProxy = proxy;
                ServicePointManager.ServerCertificateValidationCallback = null;
                File.WriteAllBytes(dll, bytes);
            }
        }
    }
}
