using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Notepad_X.Classes
{
    /// <summary>
    /// The files that go into a .pack: the name of each entry in the pack ("/" between folders)
    /// and the file on disk it is read from.
    /// </summary>
    public class PackFileInfoCollection
    {
        public Dictionary<string, string> Files = new Dictionary<string, string>();

        /// <summary>
        /// Adds the file under its own name, at the top of the pack.
        /// </summary>
        public void AddFile(string path)
        {
            Files[Path.GetFileName(path)] = path;
        }

        /// <summary>
        /// Adds each file of the folder (not of its subfolders) under prefix + its name, so the
        /// prefix "Dark/" puts them in the pack's folder Dark.
        /// </summary>
        public void AddDirectory(string folder, string prefix)
        {
            foreach (string file in Directory.GetFiles(folder))
                Files[prefix + Path.GetFileName(file)] = file;
        }
    }

    /// <summary>
    /// A .pack is a zip archive.
    /// </summary>
    public static class Packages
    {
        /// <summary>
        /// Writes the files of the collection into the archive file, replacing it.
        /// </summary>
        public static void Pack(PackFileInfoCollection files, string file)
        {
            using (ZipArchive zip = new ZipArchive(File.Create(file), ZipArchiveMode.Create))
                foreach (KeyValuePair<string, string> entry in files.Files)
                    zip.CreateEntryFromFile(entry.Value, entry.Key);
        }

        /// <summary>
        /// Extracts every entry into the folder, creating its subfolders and overwriting files
        /// already there. Gives false when the file cannot be read as a zip archive.
        /// </summary>
        public static bool Unpack(string file, string folder)
        {
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(file))
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        string path = Path.GetFullPath(Path.Combine(folder, entry.FullName));
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        // Entries of folders have an empty Name and need only the folder.
                        if (entry.Name != "")
                            entry.ExtractToFile(path, true);
                    }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
