using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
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

        private ToolStripMenuItem favouritesMenu;

        /// <summary>
        /// The usual keys, as "item name", "key string" pairs; Ctrl+1 ... Ctrl+0 select tabs 1 ... 10.
        /// </summary>
        private static readonly string[] default_shortcuts = {
            "Menu_File_New", "control|N", "Menu_File_Open", "control|O", "Menu_File_Save", "control|S",
            "Menu_File_SaveAs", "control|shift|S", "Menu_File_Close", "control|W", "Menu_File_Print", "control|P",
            "Menu_Edit_Undo", "control|Z", "Menu_Edit_Redo", "control|Y", "Menu_Edit_Cut", "control|X",
            "Menu_Edit_Copy", "control|C", "Menu_Edit_Paste", "control|V", "Menu_Edit_SelectAll", "control|A",
            "Menu_Edit_Find", "control|F", "Menu_Edit_Replace", "control|H", "Menu_Edit_GoTo", "control|G",
            "Menu_Tabs_New", "control|T", "Menu_Tabs_Next", "control|Tab", "Menu_Tabs_Previous", "control|shift|Tab",
            "Tabs_Select_0", "control|D1", "Tabs_Select_1", "control|D2", "Tabs_Select_2", "control|D3",
            "Tabs_Select_3", "control|D4", "Tabs_Select_4", "control|D5", "Tabs_Select_5", "control|D6",
            "Tabs_Select_6", "control|D7", "Tabs_Select_7", "control|D8", "Tabs_Select_8", "control|D9",
            "Tabs_Select_9", "control|D0" };

        /// <summary>
        /// Ten hidden recent items and the usual shortcut keys; the other fields keep their
        /// initial values.
        /// </summary>
        public void set_default()
        {
            recent = new RecentMenuItemX[10];
            for (int i = 0; i < recent.Length; i++)
            {
                recent[i] = new RecentMenuItemX();
                recent[i].Visible = false;
            }
            for (int i = 0; i < default_shortcuts.Length; i += 2)
                shortcut_add(default_shortcuts[i], default_shortcuts[i + 1]);
        }

        public void setFavouritesMenu(ToolStripMenuItem menu)
        {
            favouritesMenu = menu;
        }

        /// <summary>
        /// Reads System_CONFIGFILE when it exists; an element it lacks leaves that field as it was.
        /// </summary>
        public void load_settings()
        {
            if (!File.Exists(Main.System_CONFIGFILE))
                return;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Main.System_CONFIGFILE);
            XmlElement root = doc.DocumentElement;
            XmlNode node;
            if ((node = root["Location"]) != null)
                location = new int[] { int.Parse(node.Attributes["X"].Value), int.Parse(node.Attributes["Y"].Value) };
            if ((node = root["Size"]) != null)
                size = new int[] { int.Parse(node.Attributes["Width"].Value), int.Parse(node.Attributes["Height"].Value) };
            if ((node = root["LineNumbers"]) != null)
                line_numbers = bool.Parse(node.InnerText);
            if ((node = root["StatusBar"]) != null)
                status_bar = bool.Parse(node.InnerText);
            if ((node = root["Font"]) != null)
                font = new Font(node.Attributes["Name"].Value, float.Parse(node.Attributes["Size"].Value, CultureInfo.InvariantCulture), (FontStyle)Enum.Parse(typeof(FontStyle), node.Attributes["Style"].Value));
            if ((node = root["Language"]) != null)
                language = node.InnerText;
            if ((node = root["BackgroundColor"]) != null)
                BackgroundColor = node.InnerText;
            if ((node = root["TextColor"]) != null)
                TextColor = node.InnerText;
            if ((node = root["ExtensionOpen"]) != null)
                extension_open = node.InnerText;
            if ((node = root["ExtensionSave"]) != null)
                extension_save = node.InnerText;
            if ((node = root["LiteVersion"]) != null)
                LiteVersion = bool.Parse(node.InnerText);
            // The pack's images must be in place before the toolbars look theirs up.
            if ((node = root["Icons"]) != null)
                icons = node.InnerText;
            if (icons != "default")
                load_icons();
            XmlNodeList files = root.SelectNodes("Recent/File");
            for (int i = 0; i < files.Count && i < recent.Length; i++)
                recent[i].changePath(files[i].InnerText);
            foreach (XmlNode file in root.SelectNodes("Favourites/File"))
                favourite_add(file.InnerText);
            foreach (XmlNode file in root.SelectNodes("Toolbars/File"))
                toolbar_add(file.InnerText);
            // Config.xml lists every key, so its list takes the place of the defaults.
            if (root["Shortcuts"] != null)
            {
                foreach (shortcut key in shortcuts)
                    key.ClearKey();
                shortcuts.Clear();
                foreach (XmlNode key in root.SelectNodes("Shortcuts/Shortcut"))
                    shortcut_add(key.Attributes["Item"].Value, key.InnerText);
            }
            foreach (XmlNode plugin in root.SelectNodes("DisabledPlugins/Plugin"))
                disabled_plugins.Add(plugin.InnerText);
        }

        /// <summary>
        /// Writes every field to System_CONFIGFILE; a null string field is left out.
        /// </summary>
        public void save_settings()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("NotepadX");
            doc.AppendChild(root);
            XmlElement node = save_add(root, "Location", "");
            node.SetAttribute("X", location[0].ToString());
            node.SetAttribute("Y", location[1].ToString());
            node = save_add(root, "Size", "");
            node.SetAttribute("Width", size[0].ToString());
            node.SetAttribute("Height", size[1].ToString());
            save_add(root, "LineNumbers", line_numbers.ToString());
            save_add(root, "StatusBar", status_bar.ToString());
            node = save_add(root, "Font", "");
            node.SetAttribute("Name", font.Name);
            node.SetAttribute("Size", font.Size.ToString(CultureInfo.InvariantCulture));
            node.SetAttribute("Style", font.Style.ToString());
            save_add(root, "Language", language);
            save_add(root, "BackgroundColor", BackgroundColor);
            save_add(root, "TextColor", TextColor);
            save_add(root, "Icons", icons);
            save_add(root, "ExtensionOpen", extension_open);
            save_add(root, "ExtensionSave", extension_save);
            save_add(root, "LiteVersion", LiteVersion.ToString());
            node = save_add(root, "Recent", "");
            foreach (RecentMenuItemX item in recent)
                save_add(node, "File", item.path);
            node = save_add(root, "Favourites", "");
            foreach (RecentMenuItemX item in favourites)
                save_add(node, "File", item.path);
            node = save_add(root, "Toolbars", "");
            foreach (Toolbar toolbar in toolbars)
                save_add(node, "File", toolbar.file);
            node = save_add(root, "Shortcuts", "");
            foreach (shortcut key in shortcuts)
                if (key.keyString != null)
                    save_add(node, "Shortcut", key.keyString).SetAttribute("Item", key.item.Name);
            node = save_add(root, "DisabledPlugins", "");
            foreach (string plugin in disabled_plugins)
                save_add(node, "Plugin", plugin);
            doc.Save(Main.System_CONFIGFILE);
        }

        /// <summary>
        /// Appends an element holding text; null text appends nothing, so the next load keeps
        /// that field's default.
        /// </summary>
        private static XmlElement save_add(XmlNode parent, string name, string text)
        {
            if (text == null)
                return null;
            XmlElement node = parent.OwnerDocument.CreateElement(name);
            if (text.Length > 0)
                node.InnerText = text;
            parent.AppendChild(node);
            return node;
        }

        /// <summary>
        /// Puts the recent items under the menu's designer items (Clear and its separator).
        /// </summary>
        public void addControls(ToolStripMenuItem menu)
        {
            menu.DropDownItems.AddRange(recent);
        }

        /// <summary>
        /// Puts path first; the paths before its earlier place (or all, when it is new, the last
        /// one dropping out) move down one.
        /// </summary>
        public void recent_add(string path)
        {
            int i = recent.Length - 1;
            for (int j = recent.Length - 1; j >= 0; j--)
                if (recent[j].path == path)
                    i = j;
            for (; i > 0; i--)
                recent[i].changePath(recent[i - 1].path);
            recent[0].changePath(path);
        }

        public void recent_clear()
        {
            foreach (RecentMenuItemX item in recent)
            {
                item.changePath(null);
                item.Visible = false;
            }
        }

        /// <summary>
        /// Adds a favourites menu item that opens path, unless path is there already.
        /// </summary>
        public void favourite_add(string path)
        {
            foreach (RecentMenuItemX item in favourites)
                if (item.path == path)
                    return;
            RecentMenuItemX favourite = new RecentMenuItemX();
            favourite.changePath(path);
            favourite.Click += favourite_open;
            favourites.Add(favourite);
            favouritesMenu.DropDownItems.Add(favourite);
        }

        private void favourite_open(object sender, EventArgs e)
        {
            Static.MainInstance.system_open(((RecentMenuItemX)sender).path);
        }

        /// <summary>
        /// Puts the key that keyString ("control|shift|S") names on the menu item called name;
        /// a name no menu item has is skipped.
        /// </summary>
        private void shortcut_add(string name, string keyString)
        {
            ToolStripMenuItem item = Static.MainInstance.system_menuItem_Get(name);
            if (item == null)
                return;
            Keys key = Keys.None;
            foreach (string part in keyString.Split('|'))
                key |= (Keys)Enum.Parse(typeof(Keys), part, true);
            shortcuts.Add(new shortcut(item, key, keyString));
        }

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
