/*
 * Keeps the program's UI texts in a hashtable keyed by names of the Strings enum. set_default
 * fills every name except "none" with a readable default. ReadLanguageFile then replaces only keys
 * already in the table with non-empty texts from an XML file, so set_default must run first or no
 * text is loaded. The indexers and GetString look texts up by name or enum value, and
 * hashTranslation reads just a file's header.
 */
using System;
using System.Collections;
using System.Xml;


namespace Notepad_X.Classes
{
    public class Language
    {
        public string Author; public string Version;
        public string language;
        public Hashtable strings = new Hashtable();
        /// <summary>
        /// Hashtable returns null for an absent key, so an unknown key throws
        /// NullReferenceException here.
        /// </summary>
        public string this[string Key]
        {
            get
            {
                return strings[Key].ToString();
            }
        }
        public string this[Strings Key]
        {
            get
            {
                return strings[Enum.GetName(typeof(Strings), Key)].ToString();
            }
        }
        public void set_default()
        {
            language = "english";
            Author = "GalsaNex";
            Version = Main.VersionName;
            strings.Clear();
            foreach (string i in Enum.GetNames(typeof(Strings)))
            {
                // "none" is left out of the table, so looking it up throws.
                if (i != "none") strings.Add(i, DecodeDefaultKey(i));
            }
        }
        public void ReadLanguageFile(string path) //Reads a language file and stores each element into a hashtable
        {
            XmlDocument Lang = new XmlDocument();
            // A null resolver stops the loader from fetching external DTDs or entities.
            Lang.XmlResolver = null;
            Lang.Load(path);
            // A missing header node makes SelectSingleNode return null and this line throw, before
            // any string is read.
            Author = Lang.SelectSingleNode("NotepadX/Information/Author").InnerText;
            Version = Lang.SelectSingleNode("NotepadX/Information/Version").InnerText;
            language = Lang.SelectSingleNode("NotepadX/Information/Language").InnerText;
            foreach (XmlNode i in Lang.SelectNodes("NotepadX/String"))
            {
                string id = i.Attributes.GetNamedItem("id").InnerText;
                // Empty texts and ids unknown to the table are ignored, so their defaults stay in
                // place.
                if (String.IsNullOrEmpty(i.InnerText) == false)
                    if (strings.Contains(id))
                        strings[id] = i.InnerText;
            }
        }      
        public string GetString(Strings key)
        {            
            return strings[Enum.GetName(typeof(Strings), key)].ToString();
        }
        /// <summary>
        /// Example: for "SaveAs" a space goes in at index 4, giving "Save As"; lenght becomes 7 and
        /// i steps past the shifted "A". Index 0 is never checked.
        /// </summary>
        public string DecodeDefaultKey(string key)
        {
            int lenght = key.Length;
            for (int i = 1; i < lenght; i++)
            {
                if (Char.IsUpper(key[i]))
                {
                    key = key.Insert(i, " ");
                    lenght++;
                    i++;
                }                    
            }
            return key;
        }
        
        
        
        //Returns the [language, author, version] of a language file
        public static string[] hashTranslation(string path)
        {
            string[] Translated;
            try
            {
                XmlDocument Lang = new XmlDocument();
                Lang.XmlResolver = null;
                Lang.Load(path);
                Translated = new string[3];
                Translated[0] = Lang.SelectSingleNode("NotepadX/Information/Language").InnerText;
                Translated[1] = Lang.SelectSingleNode("NotepadX/Information/Author").InnerText;
                Translated[2] = Lang.SelectSingleNode("NotepadX/Information/Version").InnerText;
            }
            catch (Exception) { Translated = null; }                       
            return Translated;
        }
    }
}
