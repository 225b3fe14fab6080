/*
 * Provides a TabControl for options pages that paints its surface a flat ControlLight color and
 * can find which tab header lies under a point.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing.Design;
using Notepad_X;
using Notepad_X.Classes;

namespace Notepad_X
{
    namespace Components
    {
        public class OptionsTabControl : TabControl
        {
            Color _highlightcolor = SystemColors.ControlLight;
            Color _bordercolor = SystemColors.ControlLight;
            public OptionsTabControl()
            {
            }

            protected override  void OnDrawItem(DrawItemEventArgs e) 
            {
                Graphics gra = e.Graphics;
            }
            
            /// <summary>
            /// Returns the first tab page whose header rectangle contains pt, in client
            /// coordinates, or null when the point is on no header, e.g. over the page area.
            /// </summary>
            public TabPage GetTabPageByTab(Point pt)
            {
                TabPage ret = null;
                for (int i = 0; i < TabPages.Count; i++)
                {
                    if (GetTabRect(i).Contains(pt))
                    {
                        ret = TabPages[i];
                        break;
                    }
                }
                return ret;
            }

            /// <summary>
            /// Both painting overrides clear with ControlLight and do not call the base method.
            /// </summary>
            protected override void OnPaintBackground(PaintEventArgs pevent)
            {
                pevent.Graphics.Clear(System.Drawing.SystemColors.ControlLight);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(SystemColors.ControlLight);
            }
        }
    }
}
