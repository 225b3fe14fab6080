/*
 * Enumerates the document actions New, Open, Close and Save, plus Other.
 */
namespace Notepad_X.Classes.Event {

    public enum DocumentEvents {
        New, Open, Close, Save, Other
    }
}
