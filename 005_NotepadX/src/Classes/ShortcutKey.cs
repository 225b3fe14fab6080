/*
 * Combines three modifier flags and a base key into one Keys value plus a text form that names
 * each chosen modifier, then the key.
 */
using System.Windows.Forms;

namespace Notepad_X.Classes
{
    class shortcutkey
    {
        public Keys key;
        public string getString;
        public shortcutkey(bool control, bool shift, bool alt, Keys _key)
        {
            Keys c = Keys.Control, d = Keys.Shift, e = Keys.Alt;
            getString = "";
            // Modifiers enter the text in fixed order control, shift, alt; Control and Alt with S
            // gives "control|alt|S".
            if (!control) c = Keys.None; else getString += "control|";
            if (!shift) d = Keys.None; else getString += "shift|";
            if (!alt) e = Keys.None; else getString += "alt|";
            getString += _key.ToString();
            key = c | e | d | _key;
        }
    }
}
