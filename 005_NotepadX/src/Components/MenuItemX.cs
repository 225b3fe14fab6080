/*
 * Holds which icon key and which translated string this menu item stands for. Each setter only
 * stores the value and invalidates the item for a repaint; it leaves Text and Image unchanged.
 */
using System.Windows.Forms;
using System.ComponentModel;
using Notepad_X.Classes;

namespace Notepad_X.Components
{
    /// <summary>
    /// Menu item whose caption and image Static refreshes from String and Icon.
    /// </summary>
    public class MenuItemX : ToolStripMenuItem
    {
        private Icons oIcon;
        /// <summary>
        /// With DefaultValue, the designer writes no line for none.
        /// </summary>
        [DefaultValue(Icons.none)]
        public Icons Icon
        {
            get { return oIcon; }
            set
            {
                oIcon = value;
                this.Invalidate();
            }
        }

        private Strings oString;
        [DefaultValue(Strings.none)]
        public Strings String
        {
            get { return oString; }
            set
            {
                oString = value;
                this.Invalidate();
            }
        }
    }
}
