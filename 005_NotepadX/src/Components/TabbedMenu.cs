using System.Windows.Forms;

namespace Notepad_X.Components
{
    public class TabbedMenu : Control
    {
        public TabsCollection Tabs;

        private int TabsCount = 5;

        public TabbedMenu()
        {
            // The collection is a local here and is not assigned to Tabs, so Tabs stays null after
            // construction.
            TabsCollection _TabsCollection = new TabsCollection(TabsCount);
        }

        public class TabsCollection
        {
            private int Count;

            private TabbedPanel[] Tabs;

            /// <summary>
            /// The array is sized once; count sets a fixed capacity.
            /// </summary>
            public TabsCollection(int count)
            {
                Count = count;
                Tabs = new TabbedPanel[count];
            }

            public void Add(TabbedPanel Panel)
            {

            }
        }
    }
}
