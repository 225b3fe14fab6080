// Stands in for ICSharpCode.TextEditor (served by no registry here): the document over the text
// box's text, with its undo stack and change event.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ICSharpCode.TextEditor.Document
{
    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

    public class DocumentEventArgs : EventArgs { }

    // One change: at offset, removed gave way to inserted.
    class Edit
    {
        public int offset;
        public string removed, inserted;
    }

    public class UndoStack
    {
        readonly IDocument document;
        internal readonly Stack<Edit> undo = new Stack<Edit>(), redo = new Stack<Edit>();

        internal UndoStack(IDocument document) { this.document = document; }

        public void Undo()
        {
            if (undo.Count == 0)
                return;
            Edit edit = undo.Pop();
            redo.Push(edit);
            document.Apply(edit.offset, edit.inserted.Length, edit.removed);
        }

        public void Redo()
        {
            if (redo.Count == 0)
                return;
            Edit edit = redo.Pop();
            undo.Push(edit);
            document.Apply(edit.offset, edit.removed.Length, edit.inserted);
        }

        internal void Record(Edit edit)
        {
            undo.Push(edit);
            redo.Clear();
        }
    }

    // Named IDocument, as the library's interface is, so Notepad_X.Document stays unambiguous.
    public class IDocument
    {
        readonly RichTextBox box;
        // The text as the last change left it, to tell what a keystroke changed.
        string last = "";
        bool applying;

        public UndoStack UndoStack { get; private set; }
        public IHighlightingStrategy HighlightingStrategy { get; set; }
        public event DocumentEventHandler DocumentChanged;

        internal IDocument(RichTextBox box)
        {
            this.box = box;
            UndoStack = new UndoStack(this);
            HighlightingStrategy = HighlightingManager.Manager.DefaultHighlighting;
            box.TextChanged += (s, e) => { if (!applying) Typed(); };
        }

        // Setting it starts the document afresh: the undo stack is emptied, as a load wants.
        public string TextContent
        {
            get { return box.Text; }
            set {
                applying = true;
                box.Text = value;
                applying = false;
                UndoStack.undo.Clear();
                UndoStack.redo.Clear();
                Changed();
            }
        }

        public int TextLength { get { return box.TextLength; } }

        public void Insert(int offset, string text) { Replace(offset, 0, text); }
        public void Remove(int offset, int length) { Replace(offset, length, ""); }

        public void Replace(int offset, int length, string text)
        {
            UndoStack.Record(new Edit { offset = offset, removed = TextContent.Substring(offset, length), inserted = text });
            Apply(offset, length, text);
        }

        internal void Apply(int offset, int length, string text)
        {
            applying = true;
            box.Select(offset, length);
            box.SelectedText = text;
            applying = false;
            Changed();
        }

        // A keystroke, paste or drop: the changed span lies between the common start and end of
        // the old and new text.
        void Typed()
        {
            string text = box.Text;
            int start = 0, end = 0;
            while (start < last.Length && start < text.Length && last[start] == text[start])
                start++;
            while (end < last.Length - start && end < text.Length - start && last[last.Length - 1 - end] == text[text.Length - 1 - end])
                end++;
            UndoStack.Record(new Edit { offset = start, removed = last.Substring(start, last.Length - start - end), inserted = text.Substring(start, text.Length - start - end) });
            Changed();
        }

        void Changed()
        {
            last = box.Text;
            if (DocumentChanged != null)
                DocumentChanged(this, new DocumentEventArgs());
        }

        public TextLocation OffsetToPosition(int offset)
        {
            string text = TextContent;
            int line = 0, start = 0;
            for (int i = 0; i < offset; i++) {
                if (text[i] == '\n') {
                    line++;
                    start = i + 1;
                }
            }
            return new TextLocation(offset - start, line);
        }

        // A line past the last is the last line, a column past the line's end is its end.
        internal int PositionToOffset(TextLocation position)
        {
            string text = TextContent;
            int start = 0;
            for (int line = 0; line < position.Line; line++) {
                int next = text.IndexOf('\n', start);
                if (next < 0)
                    break;
                start = next + 1;
            }
            int end = text.IndexOf('\n', start);
            if (end < 0)
                end = text.Length;
            else if (end > start && text[end - 1] == '\r')
                end--;
            return start + Math.Max(0, Math.Min(position.Column, end - start));
        }
    }
}
