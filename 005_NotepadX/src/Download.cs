// BARE: issue 7 writes this form for real.
using System.Windows.Forms;

namespace Notepad_X
{
    public class Download : Form
    {
        public Download(string url, string path, string mode) { }
    }
}
