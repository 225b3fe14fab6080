/*
 * Adds two repaint-triggering properties, Icon and String, to a standard GroupBox. Each setter
 * stores its value and then calls Invalidate so the box is redrawn.
 */
using System;
using System.Windows.Forms;

using System.ComponentModel;
using Notepad_X.Classes;

namespace Notepad_X.Components
{
    public class GroupBoxX : GroupBox
    {
        private Icons oIcon;
        /// <summary>
        /// The designer treats Icons.none as the default and does not serialize it.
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

        public GroupBoxX()
        {
        }
    }
}
