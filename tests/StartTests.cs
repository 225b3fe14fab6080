using System.Windows.Forms;
using Notepad_X;
using Xunit;

namespace NotepadX.Tests
{
    public class StartTests
    {
        [Fact]
        public void Starts_with_no_tab_and_answers_a_prompt()
        {
            UI.Run(() =>
            {
                Main main = UI.Start();
                Assert.Equal("Notepad X v2", main.Text);
                Assert.Equal(0, main.Panel.TabCount);
                Assert.Equal(UI.Root, Main.System_ROOT);
                string caption = null;
                UI.Answer(DialogResult.No, f => caption = f.Text);
                Assert.Equal(DialogResult.No, MessageBox.Show("question", "title", MessageBoxButtons.YesNo));
                Assert.Equal("title", caption);
                UI.Close(main);
            });
        }
    }
}
