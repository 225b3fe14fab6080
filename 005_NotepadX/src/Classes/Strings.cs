/*
 * Lists text keys as enum members, grouped on lines by topic and led by a none entry.
 */
namespace Notepad_X.Classes {

    public enum Strings {
        /// <summary>
        /// As the first member, none has the value zero and is what default(Strings) yields.
        /// </summary>
        none,
        /// <summary>
        /// Values are assigned by position, so inserting or reordering members shifts the numbers
        /// of all later ones.
        /// </summary>
        File, New, Open, OpenContaingFolder, Close, CloseAll, CloseOthers, Save, SaveAs, SaveAll, Recent, Clear, Print, PrintPreview, PageSetup, Exit,
        Edit, Undo, Redo, Copy, Cut, Paste, SelectAll, Find, NotFound, Next, Previous, Replace, GoTo, Tabs, Rename,
        Tools, Options,
        Favourites, Add, Organize, Highlight,
        Default,
        LineNumbers,
        Help, Information, About, BugReport, Website, FeutureRequest,
        Document,
        Plugins, Toolbars, Translation, Highlighters, Shortcuts,
        Shortcut, Language, Font, Select, Browse, Developers, Activate, Deactivate, Category, Up, Down, Remove, Apply, Cancel,
        Download, Update, ItemName, Name, Preview, SelectedInformation, Author, Description, Version, StatusBar, General, Icons, Extensions, CurrentVersion, LatestVersion, ReleaseNotes

    }
}
