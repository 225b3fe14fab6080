// PARTLY BARE: issue 4 writes set_default, load/save, recent, favourites and shortcuts for real.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Notepad_X.Components;

namespace Notepad_X.Classes
{
    public class Settings
    {
        public int[] location = new int[] { 100, 100 };
        public int[] size = new int[] { 650, 400 };
        public bool line_numbers = true, status_bar = true, LiteVersion;
        public Font font = new Font("Courier New", 10F);
        public string language = "english", BackgroundColor, TextColor, icons = "default", extension_open, extension_save;
        public RecentMenuItemX[] recent = new RecentMenuItemX[0];
        public ArrayList favourites = new ArrayList();
        /// <summary>
        /// The loaded Toolbar objects, in the order their strips stack under the menu.
        /// </summary>
        public ArrayList toolbars = new ArrayList();
        /// <summary>
        /// One shortcut for each menu item that has a key.
        /// </summary>
        public ArrayList shortcuts = new ArrayList();
        /// <summary>
        /// Names of the plug-ins deactivated in Options, which the next start does not initialize.
        /// </summary>
        public ArrayList disabled_plugins = new ArrayList();

        public void set_default() { }
        public void setFavouritesMenu(ToolStripMenuItem menu) { }
        public void load_settings() { }
        public void save_settings() { }
        public void addControls(ToolStripMenuItem menu) { }
        public void recent_add(string path) { }
        public void recent_clear() { }
        public void favourite_add(string path) { }

        /// <summary>
        /// Loads the toolbar file and adds its strip to the main window; null when the file
        /// cannot be loaded.
        /// </summary>
        public Toolbar toolbar_add(string file)
        {
            Toolbar toolbar = new Toolbar();
            try
            {
                toolbar.Create(file);
            }
            catch (Exception)
            {
                return null;
            }
            Static.MainInstance.Controls.Add(toolbar.nToolbar);
            toolbars.Add(toolbar);
            return toolbar;
        }

        /// <summary>
        /// Puts the images of the pack named by icons (Icons/&lt;name&gt;.xml) into
        /// Main.IconsCollection under their keys, after taking out those of an earlier pack.
        /// "default" means no pack.
        /// </summary>
        public void load_icons()
        {
            ImageList list = Static.MainInstance.IconsCollection;
            foreach (string key in Enum.GetNames(typeof(Icons)))
                list.Images.RemoveByKey(key);
            string path = Main.System_ROOT + "/Icons/" + icons + ".xml";
            if (icons == "default" || hashIconPack(path) == null)
                return;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            XmlNode folder = doc.SelectSingleNode("NotepadX/Information/ImageFolder");
            string images = Path.GetDirectoryName(path) + "/" + (folder == null ? icons : folder.InnerText) + "/";
            foreach (XmlNode node in doc.SelectNodes("NotepadX/Icon"))
            {
                string key = node.Attributes.GetNamedItem("Key").InnerText.ToLower();
                string file = images + node.Attributes.GetNamedItem("File").InnerText;
                if (File.Exists(file) && !list.Images.ContainsKey(key))
                    list.Images.Add(key, Image.FromFile(file));
            }
        }

        /// <summary>
        /// A colour stored as text ("#RRGGBB" or a colour name), or Color.Empty for text that
        /// names none.
        /// </summary>
        public static Color ParseColor(string text)
        {
            try
            {
                return ColorTranslator.FromHtml(text);
            }
            catch (Exception)
            {
                return Color.Empty;
            }
        }

        /// <summary>
        /// Returns {name, author, version, description, link} of an icon pack file, or null when
        /// the file is not a pack.
        /// </summary>
        public static string[] hashIconPack(string path)
        {
            string[] ret;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(path);
                ret = new string[5];
                ret[0] = doc.SelectSingleNode("NotepadX/Information/Name").InnerText;
                ret[1] = doc.SelectSingleNode("NotepadX/Information/Author").InnerText;
                ret[2] = doc.SelectSingleNode("NotepadX/Information/Version").InnerText;
                ret[3] = doc.SelectSingleNode("NotepadX/Information/Description").InnerText;
                ret[4] = doc.SelectSingleNode("NotepadX/Information/Link").InnerText;
            }
            catch (Exception)
            {
                ret = null;
            }
            return ret;
        }
    }
}
