// BARE: issue 5 writes this form for real.
using System.Windows.Forms;

namespace Notepad_X
{
    public class Options : Form
    {
        public TabPage tab_i = new TabPage();
        public TabPage tab_tl = new TabPage();
    }
}
