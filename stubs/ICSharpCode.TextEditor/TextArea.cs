// Stands in for ICSharpCode.TextEditor (served by no registry here): the text area, its caret,
// selection and clipboard, where a RichTextBox is the editing surface.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
    public class TextAreaControl
    {
        public Caret Caret { get; private set; }
        public SelectionManager SelectionManager { get; private set; }
        public TextArea TextArea { get; private set; }

        internal TextAreaControl(TextArea textArea, IDocument document)
        {
            TextArea = textArea;
            Caret = new Caret(textArea.box, document);
            SelectionManager = new SelectionManager(textArea.box, document);
        }

        // line is 0-based; the caret goes to its start and the text box scrolls to it.
        public void JumpTo(int line)
        {
            Caret.Position = new TextLocation(0, line);
        }
    }

    public class TextArea : Control
    {
        internal readonly RichTextBox box = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, WordWrap = false, AcceptsTab = true, HideSelection = false, AllowDrop = true };

        public ClipboardHandler ClipboardHandler { get; private set; }

        public TextArea()
        {
            Dock = DockStyle.Fill;
            Controls.Add(box);
            ClipboardHandler = new ClipboardHandler(box);
            // A drop on the text box is raised as the text area's DragDrop.
            box.DragEnter += (s, e) => e.Effect = DragDropEffects.Copy;
            box.DragDrop += (s, e) => OnDragDrop(e);
            // Every editor takes the Default colours, now and whenever SetColorFor changes them.
            DefaultHighlightingStrategy colours = HighlightingManager.Manager.DefaultHighlighting;
            EventHandler paint = (s, e) => { box.ForeColor = colours.fore; box.BackColor = colours.back; };
            paint(null, null);
            colours.ColorsChanged += paint;
            Disposed += (s, e) => colours.ColorsChanged -= paint;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            box.Focus();
        }
    }

    // Plain text through the system clipboard.
    public class ClipboardHandler
    {
        readonly RichTextBox box;

        internal ClipboardHandler(RichTextBox box) { this.box = box; }

        public void Cut(object sender, EventArgs e)
        {
            Copy(sender, e);
            box.SelectedText = "";
        }

        public void Copy(object sender, EventArgs e)
        {
            if (box.SelectionLength > 0)
                Clipboard.SetText(box.SelectedText);
        }

        public void Paste(object sender, EventArgs e)
        {
            if (Clipboard.ContainsText())
                box.SelectedText = Clipboard.GetText();
        }

        public void SelectAll(object sender, EventArgs e)
        {
            box.SelectAll();
        }
    }

    public class Caret
    {
        readonly RichTextBox box;
        readonly IDocument document;
        int offset, selectionStart, selectionLength;

        public event EventHandler PositionChanged;

        // The text box keeps a selection, not a caret: when the selection's start moved the caret
        // is there, when only its length changed the caret is at its end. (Mono also raises
        // SelectionChanged when nothing changed, on ScrollToCaret.)
        internal Caret(RichTextBox box, IDocument document)
        {
            this.box = box;
            this.document = document;
            box.SelectionChanged += (s, e) => {
                if (box.SelectionStart != selectionStart)
                    Move(box.SelectionStart);
                else if (box.SelectionLength != selectionLength)
                    Move(box.SelectionStart + box.SelectionLength);
            };
        }

        void Move(int to)
        {
            selectionStart = box.SelectionStart;
            selectionLength = box.SelectionLength;
            if (to == offset)
                return;
            offset = to;
            if (PositionChanged != null)
                PositionChanged(this, EventArgs.Empty);
        }

        public int Offset { get { return offset; } }
        public int Line { get { return Position.Line; } }
        public int Column { get { return Position.Column; } }

        // Setting it keeps a selection that ends there, drops any other, and scrolls to the caret.
        public TextLocation Position
        {
            get { return document.OffsetToPosition(offset); }
            set {
                int to = document.PositionToOffset(value);
                if (to != box.SelectionStart && to != box.SelectionStart + box.SelectionLength)
                    box.Select(to, 0);
                Move(to);
                box.ScrollToCaret();
            }
        }
    }

    public class ISelection
    {
        public int Offset { get; internal set; }
        public int Length { get; internal set; }
        public int EndOffset { get { return Offset + Length; } }
    }

    public class SelectionManager
    {
        readonly RichTextBox box;
        readonly IDocument document;

        internal SelectionManager(RichTextBox box, IDocument document)
        {
            this.box = box;
            this.document = document;
        }

        public bool HasSomethingSelected { get { return box.SelectionLength > 0; } }
        public string SelectedText { get { return box.SelectedText; } }

        // The text box holds one selection at most.
        public List<ISelection> SelectionCollection
        {
            get {
                List<ISelection> selections = new List<ISelection>();
                if (HasSomethingSelected)
                    selections.Add(new ISelection { Offset = box.SelectionStart, Length = box.SelectionLength });
                return selections;
            }
        }

        public void SetSelection(TextLocation start, TextLocation end)
        {
            int from = document.PositionToOffset(start), to = document.PositionToOffset(end);
            box.Select(Math.Min(from, to), Math.Abs(to - from));
        }
    }
}
