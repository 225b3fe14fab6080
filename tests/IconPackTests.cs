/*
 * Exercises icon packs through the Icon Pack Editor plug-in form reached from the Tools menu, the
 * Icons page of Options, and the Download dialog. A pack here is six 16x16 PNGs of one colour
 * each, one per name in Keys with the matching entry of Colors, so each image is checked by the
 * colour of a single pixel. Packs are saved under Icons beneath UI.Root as TestPack.xml plus a
 * TestPack folder, and RemovePack clears both around the facts that save one. The Download facts
 * use an HttpListener or nothing at all on a loopback address.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Notepad_X;
using Notepad_X.Classes;
using Notepad_X.Plugin;
using Xunit;

namespace NotepadX.Tests
{
    public class IconPackTests
    {
        /// <summary>
        /// Keys and Colors run in parallel: key i gets Colors[i], so "file" is red, "save" (index
        /// 3) yellow, "clear" cyan and "add" magenta, and the asserts index Colors by these
        /// positions.
        /// </summary>
        const string Pack = "TestPack";
        static readonly string[] Keys = { "file", "new", "open", "save", "clear", "add" };
        static readonly Color[] Colors = { Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.Cyan, Color.Magenta };

        /// <summary>
        /// File.Delete does nothing when the xml is missing; the folder is checked first because
        /// Directory.Delete throws on a missing folder.
        /// </summary>
        static void RemovePack()
        {
            File.Delete(UI.Root + "/Icons/" + Pack + ".xml");
            if (Directory.Exists(UI.Root + "/Icons/" + Pack))
                Directory.Delete(UI.Root + "/Icons/" + Pack, true);
        }

        // Opens the editor as a user does: Tools > Icon Pack Editor, the item the plug-in adds.
        static Form Editor(Main main)
        {
            // Clicks each Tools item whose Text is "Icon Pack Editor", then returns the form in
            // the field app of the plug-in found by that name in
            // Global.Plugins.colAvailablePlugins.
            foreach (ToolStripItem item in main.system_menuItem_Get("Menu_Tools").DropDownItems)
                if (item.Text == "Icon Pack Editor")
                    item.PerformClick();
            return UI.Field<Form>(Global.Plugins.colAvailablePlugins.Find("Icon Pack Editor").Instance, "app");
        }

        /// <summary>
        /// Selects the one row whose Name equals key and deselects all others, so selection-based
        /// actions touch one image.
        /// </summary>
        static void Select(Form editor, string key)
        {
            foreach (ListViewItem row in UI.Field<ListView>(editor, "List").Items)
                row.Selected = row.Name == key;
        }

        /// <summary>
        /// Gives the ARGB value of the pixel at (8, 8) in a 16x16 image, for comparison with
        /// Color.ToArgb.
        /// </summary>
        static int Pixel(Image image) { return new Bitmap(image).GetPixel(8, 8).ToArgb(); }

        // Gives Keys their Colors, each through a way to set an image: button, menu, Enter, double-click.
        static void SetImages(Form editor)
        {
            ListView list = UI.Field<ListView>(editor, "List");
            // The four ways cycle with i % 4: "file" by button, "new" by menu, "open" by Enter,
            // "save" by double-click, then "clear" by button and "add" by menu again.
            Action[] ways = {
                () => UI.Field<Button>(editor, "btnSetImage").PerformClick(),
                () => UI.Field<ToolStripMenuItem>(editor, "setImageToolStrip").PerformClick(),
                () => UI.Call(editor, "List_KeyPress", list, new KeyPressEventArgs('\r')),
                () => UI.Call(editor, "List_DoubleClick", list, EventArgs.Empty) };
            for (int i = 0; i < Keys.Length; i++)
            {
                // The PNG is written and filled with its colour, its row is selected, and UI.Pick
                // gets its path, all before the way that sets it runs.
                string png = UI.Temp(Keys[i] + ".png", "");
                using (Bitmap b = new Bitmap(16, 16))
                {
                    using (Graphics g = Graphics.FromImage(b)) g.Clear(Colors[i]);
                    b.Save(png, ImageFormat.Png);
                }
                Select(editor, Keys[i]);
                UI.Pick(png);
                ways[i % ways.Length]();
            }
        }

        // Makes the pack in a new editor, saves and exports it; gives the .pack path.
        static string MakePack(Main main)
        {
            // Order matters: the name is typed after the images and before File_Save, and the
            // export comes after the save, to a .pack path cleared beforehand.
            RemovePack();
            Form editor = Editor(main);
            SetImages(editor);
            UI.Field<TextBox>(editor, "info_Name").Text = Pack;
            UI.Field<ToolStripMenuItem>(editor, "File_Save").PerformClick();
            string pack = UI.Temp(Pack + ".pack", "");
            File.Delete(pack);
            UI.Pick(pack);
            UI.Field<ToolStripMenuItem>(editor, "exportAsPackpackFileToolStripMenuItem").PerformClick();
            editor.Close();
            return pack;
        }

        // The images of Icons/TestPack/ are those the pack was made of.
        static void AssertPackFiles()
        {
            // Image.FromFile keeps the file open until disposal, so the using lets RemovePack
            // delete the folder afterwards.
            for (int i = 0; i < Keys.Length; i++)
                using (Image image = Image.FromFile(UI.Root + "/Icons/" + Pack + "/" + Keys[i] + ".png"))
                    Assert.Equal(Colors[i].ToArgb(), Pixel(image));
        }

        [Fact]
        public void Editor_lists_every_key_sets_and_clears_images_and_shows_them_on_its_menu()
        {
            UI.Run(() =>
            {
                Main main = UI.Start();
                Form editor = Editor(main);
                UI.Field<ToolStripMenuItem>(editor, "File_New").PerformClick();
                // The list must hold one row for each name of the Icons enum except one.
                Assert.Equal(Enum.GetNames(typeof(Icons)).Length - 1, UI.Field<ListView>(editor, "List").Items.Count);
                SetImages(editor);
                // The editor's own controls show the images just set: File_Save gets "save"
                // (yellow), setImageToolStrip gets "add" (magenta) and btnClearImage gets "clear"
                // (cyan).
                Assert.Equal(Colors[3].ToArgb(), Pixel(UI.Field<ToolStripMenuItem>(editor, "File_Save").Image));
                Assert.Equal(Colors[5].ToArgb(), Pixel(UI.Field<ToolStripMenuItem>(editor, "setImageToolStrip").Image));
                Assert.Equal(Colors[4].ToArgb(), Pixel(UI.Field<Button>(editor, "btnClearImage").Image));
                Select(editor, "save");
                // Clearing "save" with the button must drop its entry from imageCollection and the
                // image from File_Save; clearing "add" from the menu must empty
                // setImageToolStrip's image.
                UI.Field<Button>(editor, "btnClearImage").PerformClick();
                Assert.False(UI.Field<ImageList>(editor, "imageCollection").Images.ContainsKey("save"));
                Assert.Null(UI.Field<ToolStripMenuItem>(editor, "File_Save").Image);
                Select(editor, "add");
                UI.Field<ToolStripMenuItem>(editor, "clearImageToolStrip").PerformClick();
                Assert.Null(UI.Field<ToolStripMenuItem>(editor, "setImageToolStrip").Image);
                // Exit must hide the editor form; only Visible is checked.
                UI.Field<ToolStripMenuItem>(editor, "exitToolStripMenuItem").PerformClick();
                Assert.False(editor.Visible);
                UI.Close(main);
            });
        }

        [Fact]
        public void Editor_saves_exports_imports_and_opens_a_pack()
        {
            UI.Run(() =>
            {
                Main main = UI.Start();
                // The pack's files are removed after it is made, so the import alone must rebuild
                // Icons/TestPack with the same colours and fill in the pack name.
                string pack = MakePack(main);
                RemovePack();
                Form editor = Editor(main);
                UI.Pick(pack);
                UI.Field<ToolStripMenuItem>(editor, "File_Import").PerformClick();
                AssertPackFiles();
                ImageList images = UI.Field<ImageList>(editor, "imageCollection");
                Assert.Equal(Pack, UI.Field<TextBox>(editor, "info_Name").Text);
                for (int i = 0; i < Keys.Length; i++)
                    Assert.Equal(Colors[i].ToArgb(), Pixel(images.Images[Keys[i]]));
                // images still refers to the ImageList read earlier, so File_Open after File_New
                // must fill that same list with all six images.
                UI.Field<ToolStripMenuItem>(editor, "File_New").PerformClick();
                UI.Pick(UI.Root + "/Icons/" + Pack + ".xml");
                UI.Field<ToolStripMenuItem>(editor, "File_Open").PerformClick();
                Assert.Equal(Keys.Length, images.Images.Count);
                editor.Close();
                RemovePack();
                UI.Close(main);
            });
        }

        [Fact]
        public void Saving_over_another_pack_asks_first()
        {
            UI.Run(() =>
            {
                Main main = UI.Start();
                MakePack(main);
                Form editor = Editor(main);
                UI.Field<TextBox>(editor, "info_Name").Text = Pack;
                // No answers the question about saving over the existing pack; the images on disk
                // stay, and the xml must still list "save".
                UI.Answer(DialogResult.No);
                UI.Field<ToolStripMenuItem>(editor, "File_Save").PerformClick();
                AssertPackFiles();
                Assert.Contains("\"save\"", File.ReadAllText(UI.Root + "/Icons/" + Pack + ".xml"));
                editor.Close();
                RemovePack();
                UI.Close(main);
            });
        }

        // Opens Tools > Options on the Icons page and lets drive work it.
        static void Options(Main main, DialogResult result, Action<Options> drive)
        {
            // The UI.Answer callback first clicks m_icons to show the Icons page and then runs
            // drive; result is the answer given for the Options dialog.
            UI.Answer(result, f => { UI.Field<Button>(f, "m_icons").PerformClick(); drive((Options)f); });
            main.system_menuItem_Get("Menu_Tools_Options").PerformClick();
        }

        [Fact]
        public void Options_imports_a_pack_with_the_plugin_button_applies_it_at_once_and_switches_back()
        {
            UI.Run(() =>
            {
                Main main = UI.Start();
                string pack = MakePack(main);
                RemovePack();
                Button import = null;
                Options(main, DialogResult.OK, o =>
                {
                    // import ends up as the last Button inside i_group and is kept for the checks
                    // after Options closes.
                    foreach (Control c in o.tab_i.Controls["i_group"].Controls)
                        if (c is Button) import = (Button)c;
                    // Without DotNetZip.dll the button first downloads it, over HTTPS; the file
                    // dialog opens once the Download dialog has closed.
                    string zip = UI.Root + "/Plugins/DotNetZip.dll";
                    // The dll's bytes and the default proxy are saved first. The finally restores
                    // the file, the proxy and the certificate callback, even when an assertion
                    // fails, so later facts find them as before.
                    byte[] bytes = File.ReadAllBytes(zip);
                    IWebProxy proxy = WebRequest.DefaultWebProxy;
                    File.Delete(zip);
                    TcpListener server = UI.Serve(bytes);
                    try
                    {
                        // Yes answers the download question. Its callback starts a Windows Forms
                        // timer that returns on each tick while any Download form is open, and
                        // only then stops and picks the pack.
                        UI.Answer(DialogResult.Yes, question =>
                        {
                            Timer wait = new Timer();
                            wait.Tick += (s, e) =>
                            {
                                foreach (Form f in Application.OpenForms)
                                    if (f is Download) return;
                                wait.Stop();
                                UI.Pick(pack);
                            };
                            wait.Start();
                        });
                        import.PerformClick();
                        // The dll written by the button must hold the same bytes as the saved
                        // copy.
                        Assert.Equal(bytes, File.ReadAllBytes(zip));
                    }
                    finally
                    {
                        server.Stop();
                        WebRequest.DefaultWebProxy = proxy;
                        ServicePointManager.ServerCertificateValidationCallback = null;
                        File.WriteAllBytes(zip, bytes);
                    }
                    // The imported pack is listed as soon as the import ends.
                    foreach (ListViewItem row in UI.Field<ListView>(o, "i_list").Items)
                        row.Selected = row.Text == Pack;
                    // co_apply applies the selected pack while Options is still open.
                    UI.Field<Button>(o, "co_apply").PerformClick();
                });
                // After the download the button reads "Add", and the applied pack gives
                // Menu_File_Save its "save" image (yellow) and Menu_File its "file" image (red).
                Assert.Equal("Add", import.Text);
                AssertPackFiles();
                Assert.Equal(Colors[3].ToArgb(), Pixel(main.system_menuItem_Get("Menu_File_Save").Image));
                Assert.Equal(Colors[0].ToArgb(), Pixel(main.system_menuItem_Get("Menu_File").Image));
                // The button takes the pack's image for "add"; a pack without the keys leaves no
                // image of the last one.
                Image add = null;
                Options(main, DialogResult.OK, o =>
                {
                    // The import button's image is read while TestPack is still applied, before
                    // "default" is chosen.
                    add = import.Image;
                    foreach (ListViewItem row in UI.Field<ListView>(o, "i_list").Items)
                        row.Selected = row.Text == "default";
                    UI.Field<Button>(o, "co_apply").PerformClick();
                });
                Assert.Equal(Colors[5].ToArgb(), Pixel(add));
                // The default pack has no image for Menu_File, and the red one from TestPack must
                // be gone.
                Assert.Null(main.system_menuItem_Get("Menu_File").Image);
                RemovePack();
                UI.Close(main);
            });
        }

        static string FreeAddress()
        {
            // Port 0 lets the system pick a free loopback port. The listener is stopped at once
            // and only the URL is returned, ending in "/" as HttpListener prefixes require.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port + "/";
            l.Stop();
            return address;
        }

        // Shows the dialog as the plug-ins do; closes it after 10 seconds if it is still open.
        static bool ShowBounded(Download down)
        {
            // The 10000 ms Windows Forms timer ticks inside ShowDialog's modal loop. late turns
            // true only if the timer had to close the dialog, so true means the dialog closed
            // itself.
            bool late = false;
            Timer bound = new Timer();
            bound.Interval = 10000;
            bound.Tick += (s, e) => { late = true; bound.Stop(); down.Close(); };
            bound.Start();
            down.ShowDialog();
            bound.Stop();
            return !late;
        }

        [Fact]
        public void Download_fetches_a_file_and_closes_itself()
        {
            // The listener answers one request with these five bytes and an exact Content-Length,
            // then closes the response.
            byte[] bytes = { 1, 2, 3, 4, 5 };
            string url = FreeAddress();
            HttpListener server = new HttpListener();
            server.Prefixes.Add(url);
            server.Start();
            server.BeginGetContext(r =>
            {
                HttpListenerContext c = server.EndGetContext(r);
                c.Response.ContentLength64 = bytes.Length;
                c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                c.Response.Close();
            }, null);
            string path = UI.Temp("file.dll", "");
            File.Delete(path);
            UI.Run(() =>
            {
                Main main = UI.Start();
                // The third argument is "autoclose"; the dialog must close within the bound, and
                // the file must then hold exactly the five bytes.
                Assert.True(ShowBounded(new Download(url, path, "autoclose")));
                Assert.Equal(bytes, File.ReadAllBytes(path));
                UI.Close(main);
            });
            server.Close();
        }

        [Fact]
        public void Download_failure_shows_the_error_and_closes()
        {
            string path = UI.Temp("none.dll", "");
            File.Delete(path);
            UI.Run(() =>
            {
                Main main = UI.Start();
                // Nothing listens at the fresh address, so the request fails.
                Download down = new Download(FreeAddress() + "none.dll", path, "autoclose");
                string message = null;
                // Answers the error box, the modal window that opens over the dialog.
                Timer wait = new Timer();
                // Any modal form other than the dialog counts as the error box: the timer stops,
                // records its text and closes it with OK.
                wait.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                        if (f.Modal && f != down) { wait.Stop(); message = UI.MessageText(f); f.DialogResult = DialogResult.OK; return; }
                };
                wait.Start();
                Assert.True(ShowBounded(down));
                Assert.NotEmpty(message);
                // A failed download must leave no file at path.
                Assert.False(File.Exists(path));
                UI.Close(main);
            });
        }
    }
}
