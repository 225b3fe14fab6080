namespace Notepad_X
{
    /// <summary>
    /// Shared reference to the running main window; Main's constructor sets it.
    /// </summary>
    public static class Static
    {
        public static Main MainInstance;
    }
}
