/*
 * Declares a Panel subclass whose only member is an empty constructor.
 */
using System.Windows.Forms;

namespace Notepad_X.Components
{
    public class TabbedPanel : Panel
    {
        public TabbedPanel()
        {
        }
    }
}
