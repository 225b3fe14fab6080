using System.Windows.Forms;

namespace Notepad_X.Classes
{
    class shortcut
    {
        public ToolStripMenuItem item;
        public Keys key;
        public string keyString;
        public shortcut(ToolStripMenuItem _item, Keys _key,string _keyString)
        {
            item = _item;
            key = _key;
            keyString = _keyString;
            // The constructor, ChangeKey and ClearKey all put the key on the menu item too.
            // Mono's WinForms registers a key only for an item placed in its menu when it gets the
            // key; a hidden item (Tabs_Select_N) is not placed, so it is shown for that moment.
            bool available = item.Available;
            item.Visible = true;
            item.ShortcutKeys = key;
            item.Visible = available;
        }
        public void ChangeKey(Keys _key, string _keyString)
        {
            key = _key;
            keyString = _keyString;
            item.ShortcutKeys = key;
        }
        public void ClearKey()
        {
            key = Keys.None;
            keyString = null;
            item.ShortcutKeys = key;
        }
    }
}
