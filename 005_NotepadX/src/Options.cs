// BARE: issue 5 writes this form for real.
using System.Windows.Forms;

namespace Notepad_X
{
    public class Options : Form
    {
        public TabPage tab_i = new TabPage();
        public TabPage tab_tl = new TabPage();

        public Options()
        {
            tab_i.Controls.Add(new GroupBox() { Name = "i_group" });
            tab_tl.Controls.Add(new GroupBox() { Name = "tl_group" });
            tab_tl.Controls["tl_group"].Controls.Add(new Button() { Name = "tl_add" });
        }
    }
}
