/*
 * Menu entry for a recent file, showing only the file's name from its stored path.
 */
using System.Windows.Forms;
using System.IO;

namespace Notepad_X.Components
{
    public class RecentMenuItemX : ToolStripMenuItem
    {
        public string path;
        public RecentMenuItemX()
        {
            path = null;
        }
        public void changePath(string Path)
        {           
            path = Path;
            // A null path is stored, but Text and Visible stay unchanged.
            if (path != null)
            {
                Text = System.IO.Path.GetFileName(Path);
                Visible = true;
            }            
        }
    }
}
