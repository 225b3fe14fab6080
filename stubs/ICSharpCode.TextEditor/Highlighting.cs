// Stands in for ICSharpCode.TextEditor (served by no registry here): highlighting definitions
// found by name or file extension, and the Default colours. Colouring keywords, a renderer's
// work, is not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;

namespace ICSharpCode.TextEditor.Document
{
    public interface IHighlightingStrategy { string Name { get; } }

    public class DefaultHighlightingStrategy : IHighlightingStrategy
    {
        internal readonly string[] extensions;
        internal Color fore = SystemColors.WindowText, back = SystemColors.Window;
        internal event EventHandler ColorsChanged;

        public string Name { get; private set; }

        internal DefaultHighlightingStrategy(string name, string[] extensions)
        {
            Name = name;
            this.extensions = extensions;
        }

        // The callers only set "Default": its colours become the text and background of every
        // editor, so the name picks nothing here.
        public void SetColorFor(string name, HighlightColor color)
        {
            fore = color.fore;
            back = color.back;
            if (ColorsChanged != null)
                ColorsChanged(this, EventArgs.Empty);
        }
    }

    public class HighlightColor
    {
        internal readonly Color fore, back;

        public HighlightColor(Color fore, Color back, bool bold, bool italic)
        {
            this.fore = fore;
            this.back = back;
        }
    }

    // Reads the name and extensions attributes of each .xshd file's root element.
    public class FileSyntaxModeProvider
    {
        readonly string folder;

        public FileSyntaxModeProvider(string folder) { this.folder = folder; }

        internal IEnumerable<DefaultHighlightingStrategy> Read()
        {
            foreach (string file in Directory.GetFiles(folder, "*.xshd")) {
                using (XmlReader reader = XmlReader.Create(file)) {
                    reader.MoveToContent();
                    yield return new DefaultHighlightingStrategy(reader.GetAttribute("name"), (reader.GetAttribute("extensions") ?? "").Split(';'));
                }
            }
        }
    }

    public class HighlightingManager
    {
        readonly List<FileSyntaxModeProvider> providers = new List<FileSyntaxModeProvider>();

        public static HighlightingManager Manager { get; } = new HighlightingManager();
        // Name to strategy, "Default" included.
        public Hashtable HighlightingDefinitions { get; } = new Hashtable();
        public DefaultHighlightingStrategy DefaultHighlighting { get; } = new DefaultHighlightingStrategy("Default", new string[0]);

        HighlightingManager() { ReloadSyntaxModes(); }

        public void AddSyntaxModeFileProvider(FileSyntaxModeProvider provider)
        {
            providers.Add(provider);
            ReloadSyntaxModes();
        }

        public void ReloadSyntaxModes()
        {
            HighlightingDefinitions.Clear();
            HighlightingDefinitions["Default"] = DefaultHighlighting;
            foreach (FileSyntaxModeProvider provider in providers)
                foreach (DefaultHighlightingStrategy strategy in provider.Read())
                    HighlightingDefinitions[strategy.Name] = strategy;
        }

        public IHighlightingStrategy FindHighlighter(string name)
        {
            return (IHighlightingStrategy)HighlightingDefinitions[name] ?? DefaultHighlighting;
        }

        // The first definition listing the file's extension, compared without case.
        public IHighlightingStrategy FindHighlighterForFile(string fileName)
        {
            string extension = Path.GetExtension(fileName);
            foreach (DefaultHighlightingStrategy strategy in HighlightingDefinitions.Values)
                if (Array.Exists(strategy.extensions, e => string.Equals(e, extension, StringComparison.OrdinalIgnoreCase)))
                    return strategy;
            return DefaultHighlighting;
        }
    }
}
