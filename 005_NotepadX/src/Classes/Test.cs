/*
 * Constructing a Test wraps the form in an API, creates a new document, then asks the selected
 * document for its selected text.
 */
using System.Windows.Forms;

namespace Notepad_X.Classes
{
    class Test
    {
        public Test(Main _form) {
            var api = new API(_form);
            API.Documents.New();
            API.Documents.SelectedDocument.getSelectedText();
        }
    }
}
