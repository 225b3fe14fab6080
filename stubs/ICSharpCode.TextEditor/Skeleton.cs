// Stand-in for ICSharpCode.TextEditor (not served by any registry here): compile skeleton only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
    public struct TextLocation { public int Line; public int Column; public TextLocation(int column, int line) { Line = line; Column = column; } }
    public class TextEditorControlBase : Control
    {
        public IDocument Document = new IDocument();
        public TextAreaControl ActiveTextAreaControl = new TextAreaControl();
        public bool ShowLineNumbers;
        public PrintDocument PrintDocument = new PrintDocument();
        public void LoadFile(string path, bool autoLoadHighlighting, bool autodetectEncoding) { }
        public void SaveFile(string path) { }
    }
    public class TextEditorControl : TextEditorControlBase { }
    public class TextAreaControl
    {
        public Caret Caret = new Caret();
        public SelectionManager SelectionManager = new SelectionManager();
        public TextArea TextArea = new TextArea();
        public void JumpTo(int line) { }
    }
    public class TextArea : Control { public ClipboardHandler ClipboardHandler = new ClipboardHandler(); }
    public class ClipboardHandler
    {
        public void Cut(object sender, EventArgs e) { }
        public void Copy(object sender, EventArgs e) { }
        public void Paste(object sender, EventArgs e) { }
        public void SelectAll(object sender, EventArgs e) { }
    }
    public class Caret
    {
        public int Offset, Line, Column;
        public TextLocation Position;
        public event EventHandler PositionChanged;
    }
    public class ISelection { public int Offset, Length, EndOffset; }
    public class SelectionManager
    {
        public bool HasSomethingSelected;
        public string SelectedText = "";
        public List<ISelection> SelectionCollection = new List<ISelection>();
        public void SetSelection(TextLocation start, TextLocation end) { }
    }
}

namespace ICSharpCode.TextEditor.Document
{
    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);
    public class DocumentEventArgs : EventArgs { }
    public class UndoStack { public void Undo() { } public void Redo() { } }
    public class IDocument
    {
        public string TextContent = "";
        public int TextLength { get { return TextContent.Length; } }
        public UndoStack UndoStack = new UndoStack();
        public event DocumentEventHandler DocumentChanged;
        public IHighlightingStrategy HighlightingStrategy = new DefaultHighlightingStrategy();
        public void Insert(int offset, string text) { }
        public void Remove(int offset, int length) { }
        public void Replace(int offset, int length, string text) { }
        public TextLocation OffsetToPosition(int offset) { return new TextLocation(); }
    }
    public interface IHighlightingStrategy { string Name { get; } }
    public class DefaultHighlightingStrategy : IHighlightingStrategy
    {
        public string Name { get { return "Default"; } }
        public void SetColorFor(string name, HighlightColor color) { }
    }
    public class HighlightColor { public HighlightColor(Color fore, Color back, bool bold, bool italic) { } }
    public class FileSyntaxModeProvider { public FileSyntaxModeProvider(string folder) { } }
    public class HighlightingManager
    {
        public static HighlightingManager Manager = new HighlightingManager();
        public Hashtable HighlightingDefinitions = new Hashtable();
        public DefaultHighlightingStrategy DefaultHighlighting = new DefaultHighlightingStrategy();
        public void AddSyntaxModeFileProvider(FileSyntaxModeProvider provider) { }
        public void ReloadSyntaxModes() { }
        public IHighlightingStrategy FindHighlighter(string name) { return DefaultHighlighting; }
        public IHighlightingStrategy FindHighlighterForFile(string fileName) { return DefaultHighlighting; }
    }
}
