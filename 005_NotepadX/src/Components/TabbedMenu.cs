/*
 * Creates a control that, on construction, builds a TabsCollection with TabsCount slots (five) for
 * TabbedPanel instances.
 */
using System.Windows.Forms;

namespace Notepad_X.Components
{
    public class TabbedMenu : Control
    {
        public TabsCollection Tabs;

        private int TabsCount = 5;

        public TabbedMenu()
        {
            Tabs = new TabsCollection(TabsCount);
        }

        public class TabsCollection
        {
            private int Count;

            private TabbedPanel[] Tabs;

            public TabsCollection(int count)
            {
                Count = count;
                // The array starts with every slot null.
                Tabs = new TabbedPanel[count];
            }

            public void Add(TabbedPanel Panel)
            {

            }
        }
    }
}
