// BARE: issue 7 writes these classes for real.
namespace Notepad_X.Classes
{
    public class PackFileInfoCollection
    {
        public void AddFile(string path) { }
        public void AddDirectory(string folder, string prefix) { }
    }

    public static class Packages
    {
        public static void Pack(PackFileInfoCollection files, string file) { }
        public static bool Unpack(string file, string folder) { return false; }
    }
}
