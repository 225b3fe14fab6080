using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Notepad_X;
using Notepad_X.Classes;
using Xunit;

namespace NotepadX.Tests
{
    public class IconPackTests
    {
        const string Pack = "TestPack";
        static readonly string[] Keys = { "file", "new", "open", "save", "clear", "add" };
        static readonly Color[] Colors = { Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.Cyan, Color.Magenta };

        static object Get(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        static T Get<T>(object o, string name) { return (T)Get(o, name); }

        static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        /// <summary>
        /// Answers the next file dialog as a user does: types path into Mono's file name box and
        /// presses its Open/Save button.
        /// </summary>
        static void Pick(string path)
        {
            UI.Answer(DialogResult.OK, f =>
            {
                object dialog = Get(f, "owner");
                Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Get<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        static string Temp(string name)
        {
            string dir = Path.GetTempPath() + "/iconpacktests/";
            Directory.CreateDirectory(dir);
            return dir + name;
        }

        static void RemovePack()
        {
            File.Delete(UI.Root + "/Icons/" + Pack + ".xml");
            if (Directory.Exists(UI.Root + "/Icons/" + Pack))
                Directory.Delete(UI.Root + "/Icons/" + Pack, true);
        }

        static Form Editor()
        {
            Type type = Assembly.LoadFrom(UI.Root + "/Plugins/IconPackEditor.dll").GetType("IconPackEditor.Application");
            Form editor = (Form)Activator.CreateInstance(type);
            editor.Show();
            return editor;
        }

        static void Select(Form editor, string key)
        {
            ListView list = Get<ListView>(editor, "List");
            list.SelectedItems.Clear();
            list.Items[key].Selected = true;
        }

        static int Pixel(Image image) { return new Bitmap(image).GetPixel(8, 8).ToArgb(); }

        /// <summary>
        /// Gives Keys their Colors in the editor, one key through each way the user sets an image
        /// (button, context menu, Enter, double-click).
        /// </summary>
        static void SetImages(Form editor)
        {
            ListView list = Get<ListView>(editor, "List");
            Action[] ways = {
                () => Get<Button>(editor, "btnSetImage").PerformClick(),
                () => Get<ToolStripMenuItem>(editor, "setImageToolStrip").PerformClick(),
                () => Call(editor, "List_KeyPress", list, new KeyPressEventArgs('\r')),
                () => Call(editor, "List_DoubleClick", list, EventArgs.Empty) };
            for (int i = 0; i < Keys.Length; i++)
            {
                string png = Temp(Keys[i] + ".png");
                using (Bitmap b = new Bitmap(16, 16))
                {
                    using (Graphics g = Graphics.FromImage(b)) g.Clear(Colors[i]);
                    b.Save(png, ImageFormat.Png);
                }
                Select(editor, Keys[i]);
                Pick(png);
                ways[i % ways.Length]();
            }
        }

        /// <summary>
        /// Makes the pack in a new editor, saves it and exports it; gives the .pack path.
        /// </summary>
        static string MakePack()
        {
            RemovePack();
            Form editor = Editor();
            SetImages(editor);
            Get<TextBox>(editor, "info_Name").Text = Pack;
            Get<ToolStripMenuItem>(editor, "File_Save").PerformClick();
            string pack = Temp(Pack + ".pack");
            File.Delete(pack);
            Pick(pack);
            Get<ToolStripMenuItem>(editor, "exportAsPackpackFileToolStripMenuItem").PerformClick();
            editor.Close();
            return pack;
        }

        /// <summary>
        /// The images of Icons/TestPack/ are those the pack was made of.
        /// </summary>
        static void AssertPackFiles()
        {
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
                Form editor = Editor();
                Get<ToolStripMenuItem>(editor, "File_New").PerformClick();
                ListView list = Get<ListView>(editor, "List");
                Assert.Equal(Enum.GetNames(typeof(Icons)).Length - 1, list.Items.Count);
                SetImages(editor);
                ImageList images = Get<ImageList>(editor, "imageCollection");
                Assert.Equal(Colors[3].ToArgb(), Pixel(Get<ToolStripMenuItem>(editor, "File_Save").Image));
                Assert.Equal(Colors[5].ToArgb(), Pixel(Get<ToolStripMenuItem>(editor, "setImageToolStrip").Image));
                Assert.Equal(Colors[4].ToArgb(), Pixel(Get<Button>(editor, "btnClearImage").Image));
                Select(editor, "save");
                Get<Button>(editor, "btnClearImage").PerformClick();
                Assert.False(images.Images.ContainsKey("save"));
                Assert.Equal("", list.Items["save"].SubItems[2].Text);
                Assert.Null(Get<ToolStripMenuItem>(editor, "File_Save").Image);
                Select(editor, "add");
                Get<ToolStripMenuItem>(editor, "clearImageToolStrip").PerformClick();
                Assert.Null(Get<ToolStripMenuItem>(editor, "setImageToolStrip").Image);
                Get<ToolStripMenuItem>(editor, "exitToolStripMenuItem").PerformClick();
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
                string pack = MakePack();
                Assert.True(File.Exists(pack));
                RemovePack();
                Form editor = Editor();
                Pick(pack);
                Get<ToolStripMenuItem>(editor, "File_Import").PerformClick();
                AssertPackFiles();
                ImageList images = Get<ImageList>(editor, "imageCollection");
                Assert.Equal(Pack, Get<TextBox>(editor, "info_Name").Text);
                for (int i = 0; i < Keys.Length; i++)
                    Assert.Equal(Colors[i].ToArgb(), Pixel(images.Images[Keys[i]]));
                Get<ToolStripMenuItem>(editor, "File_New").PerformClick();
                Pick(UI.Root + "/Icons/" + Pack + ".xml");
                Get<ToolStripMenuItem>(editor, "File_Open").PerformClick();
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
                MakePack();
                Form editor = Editor();
                Get<TextBox>(editor, "info_Name").Text = Pack;
                UI.Answer(DialogResult.No);
                Get<ToolStripMenuItem>(editor, "File_Save").PerformClick();
                AssertPackFiles();
                Assert.Contains("\"save\"", File.ReadAllText(UI.Root + "/Icons/" + Pack + ".xml"));
                editor.Close();
                RemovePack();
                UI.Close(main);
            });
        }

        [Fact]
        public void Import_plugin_button_brings_a_pack_whose_images_go_on_the_menus()
        {
            UI.Run(() =>
            {
                Main main = UI.Start();
                string pack = MakePack();
                RemovePack();
                object plugin = Activator.CreateInstance(Assembly.LoadFrom(UI.Root + "/Plugins/IconPackImportPlugin.dll").GetType("IconPackImportPlugin.Program"));
                Pick(pack);
                Call(plugin, "handler_button", null, EventArgs.Empty);
                AssertPackFiles();
                Main.app_settings.icons = Pack;
                Main.app_settings.load_icons();
                main.UpdateControls(true);
                Assert.Equal(Colors[3].ToArgb(), Pixel(main.system_menuItem_Get("Menu_File_Save").Image));
                Assert.Equal(Colors[0].ToArgb(), Pixel(main.system_menuItem_Get("Menu_File").Image));
                Main.app_settings.icons = "default";
                RemovePack();
                UI.Close(main);
            });
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Shows the dialog as the plug-ins do; closes it after 10 seconds if it has not closed.
        /// </summary>
        static bool ShowBounded(Download down)
        {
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
            byte[] bytes = { 1, 2, 3, 4, 5 };
            string url = "http://127.0.0.1:" + FreePort() + "/file.dll";
            HttpListener server = new HttpListener();
            server.Prefixes.Add(url.Substring(0, url.LastIndexOf('/') + 1));
            server.Start();
            server.BeginGetContext(r =>
            {
                HttpListenerContext c = server.EndGetContext(r);
                c.Response.ContentLength64 = bytes.Length;
                c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                c.Response.Close();
            }, null);
            string path = Temp("file.dll");
            File.Delete(path);
            UI.Run(() =>
            {
                Main main = UI.Start();
                Assert.True(ShowBounded(new Download(url, path, "autoclose")));
                Assert.Equal(bytes, File.ReadAllBytes(path));
                UI.Close(main);
            });
            server.Close();
        }

        [Fact]
        public void Download_failure_shows_the_error_and_closes()
        {
            string path = Temp("none.dll");
            File.Delete(path);
            UI.Run(() =>
            {
                Main main = UI.Start();
                Download down = new Download("http://127.0.0.1:" + FreePort() + "/none.dll", path, "autoclose");
                string caption = null;
                // The answer is set up once a window besides the editor and the dialog opens.
                Timer wait = new Timer();
                wait.Interval = 50;
                wait.Tick += (s, e) =>
                {
                    if (Application.OpenForms.Count < 3) return;
                    wait.Stop();
                    UI.Answer(DialogResult.OK, f => caption = f.Text);
                };
                wait.Start();
                Assert.True(ShowBounded(down));
                Assert.Equal("Download", caption);
                Assert.False(File.Exists(path));
                UI.Close(main);
            });
        }

        [Fact]
        public void Unpack_of_a_file_that_is_not_a_zip_gives_false()
        {
            string file = Temp("broken.pack");
            File.WriteAllText(file, "not a zip");
            Assert.False(Packages.Unpack(file, Temp("out/")));
        }
    }
}
