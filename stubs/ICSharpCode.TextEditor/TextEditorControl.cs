// Stands in for ICSharpCode.TextEditor (served by no registry here): the editor control, its
// line-number gutter, file loading and saving, and printing, over WinForms' own RichTextBox.
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
    public struct TextLocation
    {
        public int Line, Column;
        public TextLocation(int column, int line) { Line = line; Column = column; }
    }

    public class TextEditorControlBase : Control
    {
        readonly TextArea textArea = new TextArea();
        readonly Panel gutter = new Panel { Dock = DockStyle.Left, BackColor = SystemColors.Control };
        bool showLineNumbers;
        // The encoding the last LoadFile found; a file without a byte-order mark is UTF-8.
        Encoding encoding = new UTF8Encoding(false);
        int printLine;

        public IDocument Document { get; private set; }
        public TextAreaControl ActiveTextAreaControl { get; private set; }
        public PrintDocument PrintDocument { get; private set; }

        public TextEditorControlBase()
        {
            Document = new IDocument(textArea.box);
            ActiveTextAreaControl = new TextAreaControl(textArea, Document);
            // Docking goes from the last control added, so the gutter takes the left edge first.
            Controls.Add(textArea);
            Controls.Add(gutter);
            ShowLineNumbers = true;
            gutter.Paint += PaintGutter;
            textArea.box.VScroll += (s, e) => gutter.Invalidate();
            Document.DocumentChanged += (s, e) => SizeGutter();
            PrintDocument = new PrintDocument();
            PrintDocument.BeginPrint += (s, e) => printLine = 0;
            PrintDocument.PrintPage += PrintPage;
        }

        public bool ShowLineNumbers
        {
            get { return showLineNumbers; }
            set { gutter.Visible = showLineNumbers = value; }
        }

        // Mono's Control constructor reads Text before Document exists.
        public override string Text
        {
            get { return Document == null ? "" : Document.TextContent; }
            set { Document.TextContent = value; }
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            textArea.box.Font = Font;
            SizeGutter();
        }

        protected override void OnContextMenuStripChanged(System.EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            textArea.box.ContextMenuStrip = ContextMenuStrip;
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            textArea.box.Focus();
        }

        void SizeGutter()
        {
            RichTextBox box = textArea.box;
            gutter.Width = TextRenderer.MeasureText((box.GetLineFromCharIndex(box.TextLength) + 1).ToString(), Font).Width + 8;
            gutter.Invalidate();
        }

        // Numbers the lines from the first one the text box shows down to the gutter's bottom.
        void PaintGutter(object sender, PaintEventArgs e)
        {
            RichTextBox box = textArea.box;
            int last = box.GetLineFromCharIndex(box.TextLength);
            for (int line = box.GetLineFromCharIndex(box.GetCharIndexFromPosition(Point.Empty)); line <= last; line++) {
                int y = box.GetPositionFromCharIndex(box.GetFirstCharIndexFromLine(line)).Y;
                if (y > gutter.Height)
                    break;
                TextRenderer.DrawText(e.Graphics, (line + 1).ToString(), Font, new Point(2, y), SystemColors.GrayText);
            }
        }

        // Lays the lines out top to bottom inside the margins, cutting long ones at the right
        // margin, and asks for another page while lines remain.
        void PrintPage(object sender, PrintPageEventArgs e)
        {
            string[] lines = Document.TextContent.Split('\n');
            float height = Font.GetHeight(e.Graphics), y = e.MarginBounds.Top;
            while (printLine < lines.Length && y + height <= e.MarginBounds.Bottom) {
                e.Graphics.DrawString(lines[printLine++].TrimEnd('\r'), Font, Brushes.Black, new RectangleF(e.MarginBounds.Left, y, e.MarginBounds.Width, height));
                y += height;
            }
            e.HasMorePages = printLine < lines.Length;
        }

        // The byte-order mark picks UTF-8, UTF-16 LE/BE or UTF-32; without one the file is UTF-8.
        public void LoadFile(string path, bool autoLoadHighlighting, bool autodetectEncoding)
        {
            using (StreamReader reader = new StreamReader(path, new UTF8Encoding(false), autodetectEncoding)) {
                Document.TextContent = reader.ReadToEnd();
                encoding = reader.CurrentEncoding;
            }
            if (autoLoadHighlighting)
                Document.HighlightingStrategy = HighlightingManager.Manager.FindHighlighterForFile(path);
        }

        public void SaveFile(string path)
        {
            File.WriteAllText(path, Document.TextContent, encoding);
        }
    }

    public class TextEditorControl : TextEditorControlBase { }
}
