using System.Drawing;
using System.Windows.Forms;

namespace Notepad_X.Components
{
    /// <summary>
    /// The tab strip holding one TabPageX per open document.
    /// </summary>
    public class TabControlX : TabControl
    {
        /// <summary>
        /// The page of the document with this id, or null.
        /// </summary>
        public TabPageX GetTabPageByID(int id)
        {
            foreach (TabPage page in TabPages)
            {
                if (page.GetType() == typeof(TabPageX) && ((TabPageX)page).id == id)
                    return (TabPageX)page;
            }
            return null;
        }

        /// <summary>
        /// The page whose tab header contains the point, in client coordinates, or null.
        /// </summary>
        public TabPageX GetTabPageByTab(Point pt)
        {
            for (int i = 0; i < TabPages.Count; i++)
            {
                if (GetTabRect(i).Contains(pt))
                    return TabPages[i] as TabPageX;
            }
            return null;
        }
    }

    /// <summary>
    /// A tab page that knows the id of its document in Main.Documents.
    /// </summary>
    public class TabPageX : TabPage
    {
        public int id;

        public TabPageX(int _id)
        {
            id = _id;
        }
    }
}
