// BARE: issue 4 writes this class for real.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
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
        public ArrayList toolbars = new ArrayList();
        public void set_default() { }
        public void setFavouritesMenu(ToolStripMenuItem menu) { }
        public void load_settings() { }
        public void save_settings() { }
        public void addControls(ToolStripMenuItem menu) { }
        public void recent_add(string path) { }
        public void recent_clear() { }
        public void favourite_add(string path) { }
        public static Color ParseColor(string text) { return Color.Empty; }
        public static string[] hashIconPack(string path) { return null; }
    }
}
