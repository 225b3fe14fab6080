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
            // Only the constructor pushes the key onto the menu item; ChangeKey and ClearKey
            // change fields here alone.
            item.ShortcutKeys = key;
        }
        public void ChangeKey(Keys _key)
        {
            key = _key;
        }
        public void ClearKey()
        {
            key = Keys.None;
            keyString = null;
        }
    }
}
