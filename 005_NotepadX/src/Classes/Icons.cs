namespace Notepad_X.Classes
{
    /// <summary>
    /// Keys of the images in Main.IconsCollection; an icon pack names its images by these keys.
    /// The first member, none, marks a control without an icon.
    /// </summary>
    public enum Icons
    {
        none,
        @file, @new, open, recent, save, saveas, print, printpreview, pagesetup, exit,
        edit, undo, redo, cut, copy, paste, find, replace,
        tabs, previous, next, rename, close,
        tools, options, highlight, favourites, @add, linenumbers,
        help, website, submitanidea, bugreport, about,
        apply, cancel, remove, icons, clear
    }
}
