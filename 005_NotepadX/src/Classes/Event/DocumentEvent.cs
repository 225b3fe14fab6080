namespace Notepad_X.Classes.Event
{
    /// <summary>
    /// What happened to which document; Main raises it through its DocumentEvent event.
    /// </summary>
    public class DocumentEvent
    {
        public int id;
        public DocumentEvents type;

        public DocumentEvent(int _id, DocumentEvents _type)
        {
            id = _id;
            type = _type;
        }
    }
}
