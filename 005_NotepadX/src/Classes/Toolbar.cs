/*
 * Builds a toolbar strip for the main window from an XML description file, and reads that file's
 * header for listings. Create loads the file and keeps its Information fields. It then turns each
 * Item element, in document order, into a ToolBarButtonX, a ToolBarLabelX, a MenuItemX drop-down
 * or a separator, filling each one through addcode, addimage and addtext. Those helpers read small
 * "prefix|value" codes: "system" entries name built-in icons, language strings or handlers, and
 * "tag" entries route clicks to the main window's tag handler. Other image codes are files beside
 * the toolbar file. Delete undoes Create, and hashToolbar reads only the header without building
 * anything.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using Notepad_X.Components;
using Notepad_X.Classes.Event;

namespace Notepad_X.Classes
{
    /// <summary>
    /// Each instance owns one ToolStrip, nToolbar, which Create fills once. file must be set before
    /// addimage runs, because relative image paths are resolved against it, so Create sets it
    /// first.
    /// </summary>
    public class Toolbar
    {
        /// <summary>
        /// Full path passed to Create; addimage resolves image files against its directory.
        /// </summary>
        public string file;
        /// <summary>
        /// Only the name part of file, e.g. "tools.xml" for "C:/bars/tools.xml".
        /// </summary>
        public string filename;
        /// <summary>
        /// Taken from Static.MainInstance in the constructor, so that instance must already exist.
        /// It supplies the icon list, the controls Delete removes the strip from, and the tag click
        /// handler.
        /// </summary>
        private Main main;
        public string Name, Author, Description, Version;
        /// <summary>
        /// Set only when the file has an ImageFolder element, and read only for "{folder}" image
        /// codes.
        /// </summary>
        private string ImageFolder;
        public int DisplayIndex;
        public ToolStrip nToolbar = new ToolStrip();
        
        public Toolbar()
        {
            main = Static.MainInstance;
            DisplayIndex = 0;
        }
        
        /// <summary>
        /// Gives item an image from code; a null or empty code leaves the item unchanged. A code
        /// with "|" and the prefix "system" in any case, such as "system|Save", is lowercased to
        /// "save". That name is stored as the item's Icon when the item is one of the three X
        /// types, and it is looked up in the main icon list. Any other prefix before "|" is
        /// ignored. A code without "|" is a file path.
        /// </summary>
        private void addimage(ToolStripItem item, string code)
        {
            if (!string.IsNullOrEmpty(code))
            {
                if (code.Contains("|"))
                {
                    string[] k = code.Split('|');
                    if (k[0].ToLower()=="system")
                    {
                        string img = k[1];
                        // The type checks are exact. Enum.Parse is case-sensitive here and throws
                        // for a name the Icons enum lacks, which ends Create for the whole file.
                        if (item.GetType() == typeof(MenuItemX))
                        {
                            ((MenuItemX)item).Icon = (Icons)Enum.Parse(typeof(Icons), img.ToLower());
                        }
                        else if (item.GetType() == typeof(ToolBarButtonX))
                        {
                            ((ToolBarButtonX)item).Icon = (Icons)Enum.Parse(typeof(Icons), img.ToLower());
                        }
                        else if (item.GetType() == typeof(ToolBarLabelX))
                        {
                            ((ToolBarLabelX)item).Icon = (Icons)Enum.Parse(typeof(Icons), img.ToLower());
                        }
                        // This is the same lowercased text the Icon was parsed from, so for a
                        // named member Static's later lookup by Enum.GetName finds the same image
                        // when icons are refreshed.
                        string icon = img.ToLower();
                        if (main.IconsCollection.Images.ContainsKey(icon))
                        {
                            item.Image = main.IconsCollection.Images[icon];
                        }
                        else
                        {
                            // When the icon list lacks the key, the item switches to
                            // image-and-text display, overriding the Style chosen in Create, so
                            // any text set by addtext stays visible.
                            item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        }
                    }
                }
                else
                {
                    // Directory of the toolbar file with a trailing "/" added unless one is
                    // already there, e.g. "C:\bars" becomes "C:\bars/".
                    string path = new FileInfo(file).Directory.ToString();
                    if (!path.EndsWith("/"))
                    {
                        path += "/";
                    }
                    // Any "{folder}" marker, in any case, means the ImageFolder element; for
                    // "{folder}a.png" the path becomes the toolbar folder + ImageFolder + "/a.png".
                    // Without an ImageFolder element that part is empty.
                    if (code.ToLower().Contains("{folder}"))
                    {
                        item.Image = System.Drawing.Image.FromFile(path + ImageFolder + "/" + System.Text.RegularExpressions.Regex.Replace(code, "\\{folder}", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase));
                    }
                    else
                    {
                        // A missing or unreadable image file makes Image.FromFile throw, which
                        // ends Create.
                        item.Image = System.Drawing.Image.FromFile(path + code);
                    }
                }
            }
        }

        /// <summary>
        /// Sets item's text from code. Plain text such as "Find" becomes both Text and ToolTipText.
        /// "system|Name" stores Name as the item's String, matched without regard to case, and
        /// throws for an unknown name; Text keeps the raw code until Static's Update methods
        /// replace it with the language entry. Any other "x|y" code is shown as it is, with no
        /// tooltip.
        /// </summary>
        private void addtext(ToolStripItem item, string code)
        {
            item.Text = code;
            if (code.Contains("|"))
            {
                string[] k = code.Split('|');
                if (k[0].ToLower() == "system")
                {
                    if (item.GetType() == typeof(MenuItemX))
                    {
                        ((MenuItemX)item).String = (Strings)Enum.Parse(typeof(Strings), k[1],true);
                    }
                    else if (item.GetType() == typeof(ToolBarButtonX))
                    {
                        ((ToolBarButtonX)item).String = (Strings)Enum.Parse(typeof(Strings), k[1],true);
                    }
                    else if (item.GetType() == typeof(ToolBarLabelX))
                    {
                        ((ToolBarLabelX)item).String = (Strings)Enum.Parse(typeof(Strings), k[1], true);
                    }           
                }
            }
            else
            {
                item.Text = code;
                item.ToolTipText = code;
            }
        }

        /// <summary>
        /// Wires a click from a "prefix|value" code; a code without "|" or with another prefix does
        /// nothing. "system|Name" attaches the handler that Events.AddHandler returns for Name.
        /// "tag|a" sets Tag to "a" and "tag|a|b" sets it to "a|b", and then clicks go to
        /// main.handler_tag. With four or more parts Tag stays unset, but the handler is still
        /// attached.
        /// </summary>
        private void addcode(ToolStripItem item, string code)
        {
            if (code.Contains("|"))
            {
                string[] k = code.Split('|');
                // Index 1 always exists here, because a code containing "|" splits into at least
                // two parts; "tag|" gives an empty value.
                string name = k[1];
                if (k[0].ToLower() == "system")
                {
                    item.Click += Classes.Event.Events.AddHandler(name);
                }
                else if (k[0].ToLower() == "tag")
                {
                    if (k.Length == 2)
                    {
                        item.Tag = k[1];
                    }
                    else if (k.Length == 3)
                    {
                        item.Tag = k[1] + "|" + k[2];
                    }
                    item.Click += new EventHandler(main.handler_tag);
                }
            }
        }

        /// <summary>
        /// Removes the strip from the main window and disposes it with its items' images, which
        /// frees the image files; nToolbar is null afterward, so Create on this instance would
        /// then fail.
        /// </summary>
        public void Delete()
        {
            main.Controls.Remove(nToolbar);
            foreach (ToolStripItem item in nToolbar.Items)
            {
                if (item.Image != null)
                    item.Image.Dispose();
            }
            nToolbar.Dispose();
            nToolbar = null;
        }

        /// <summary>
        /// Fills nToolbar from the XML file at filePath; call it once per instance, since it only
        /// adds items. The Name, Author, Version and Description elements under Toolbar/Information
        /// must exist: SelectSingleNode returns null for a missing node, and InnerText then throws.
        /// Each Toolbar/Item needs Type and, for the types that are built, Style. Image is read for
        /// the image styles and Text for the text styles. An unknown Type is skipped.
        /// </summary>
        public void Create(string filePath)
        {
            // Stored before any item is built, because addimage resolves image files against this
            // path.
            file = filePath;
            filename = Path.GetFileName(file);
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs or entities that the file refers to are not fetched.
            doc.XmlResolver = null;
            doc.Load(file);
            Name = doc.SelectSingleNode("Toolbar/Information/Name").InnerText;
            Author = doc.SelectSingleNode("Toolbar/Information/Author").InnerText;
            Version = doc.SelectSingleNode("Toolbar/Information/Version").InnerText;
            Description = doc.SelectSingleNode("Toolbar/Information/Description").InnerText;
            // ImageFolder is optional; without it the field keeps its previous value, which is
            // null on a fresh instance.
            if (doc.SelectNodes("Toolbar/Information/ImageFolder").Count!=0)
            {
                ImageFolder = doc.SelectSingleNode("Toolbar/Information/ImageFolder").InnerText;
            }
            XmlNodeList nodes = doc.SelectNodes("Toolbar/Item");
            nToolbar.BringToFront();
            nToolbar.GripStyle = ToolStripGripStyle.Hidden;
            nToolbar.Dock = DockStyle.Top;
            nToolbar.ShowItemToolTips = true;
            nToolbar.RenderMode = ToolStripRenderMode.Professional;
            if (nodes.Count != 0)
            {
                foreach (XmlNode nd in nodes)
                {
                    // Type and Style are lowercased, so "Button" and "BUTTON" both match.
                    string type = nd.SelectSingleNode("Type").InnerText.ToLower();
                    switch (type)
                    {
                        case "button":
                            //Generating ButtonX
                            ToolBarButtonX toolbar_button = new ToolBarButtonX();
                            nToolbar.Items.Add(toolbar_button);
                            // At top level only buttons read a Code element, so labels and
                            // drop-down headers get no click wiring from the file.
                            if (nd.SelectNodes("Code").Count != 0)
                            {
                                addcode(toolbar_button, nd.SelectSingleNode("Code").InnerText);
                            }
                            // Any Style value other than image or imageandtext falls to the text
                            // branch, which requires a Text element.
                            type = nd.SelectSingleNode("Style").InnerText.ToLower();
                            switch (type)
                            {
                                case "image":
                                    toolbar_button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                                    addimage(toolbar_button, nd.SelectSingleNode("Image").InnerText);
                                    // Only a top-level image button may carry optional Text, which
                                    // gives it a tooltip without showing the text; the other image
                                    // branches ignore Text.
                                    if (nd.SelectNodes("Text").Count>0)
                                    {
                                        addtext(toolbar_button, nd.SelectSingleNode("Text").InnerText);
                                    }
                                    break;
                                case "imageandtext":
                                    toolbar_button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                                    addimage(toolbar_button, nd.SelectSingleNode("Image").InnerText);
                                    addtext(toolbar_button, nd.SelectSingleNode("Text").InnerText);
                                    break;
                                default:
                                    toolbar_button.DisplayStyle = ToolStripItemDisplayStyle.Text;
                                    addtext(toolbar_button, nd.SelectSingleNode("Text").InnerText);
                                    break;
                            }
                            break;
                        case "label":
                            //Generating LabelX
                            ToolBarLabelX toolbar_label = new ToolBarLabelX();
                            nToolbar.Items.Add(toolbar_label);
                            type = nd.SelectSingleNode("Style").InnerText.ToLower();
                            switch (type)
                            {
                                case "image":
                                    toolbar_label.DisplayStyle = ToolStripItemDisplayStyle.Image;
                                    addimage(toolbar_label, nd.SelectSingleNode("Image").InnerText);
                                    break;
                                case "imageandtext":
                                    toolbar_label.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                                    addimage(toolbar_label, nd.SelectSingleNode("Image").InnerText);
                                    addtext(toolbar_label, nd.SelectSingleNode("Text").InnerText);
                                    break;
                                default:
                                    toolbar_label.DisplayStyle = ToolStripItemDisplayStyle.Text;
                                    addtext(toolbar_label, nd.SelectSingleNode("Text").InnerText);
                                    break;
                            }
                            break;
                        case "dropdown":
                            //Generating MenuItemX
                            MenuItemX toolbar_dropdown = new MenuItemX();
                            nToolbar.Items.Add(toolbar_dropdown);
                            type = nd.SelectSingleNode("Style").InnerText.ToLower();
                            switch (type)
                            {
                                case "image":
                                    toolbar_dropdown.DisplayStyle = ToolStripItemDisplayStyle.Image;
                                    addimage(toolbar_dropdown, nd.SelectSingleNode("Image").InnerText);
                                    break;
                                case "imageandtext":
                                    toolbar_dropdown.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                                    addimage(toolbar_dropdown, nd.SelectSingleNode("Image").InnerText);
                                    addtext(toolbar_dropdown, nd.SelectSingleNode("Text").InnerText);
                                    break;
                                default:
                                    toolbar_dropdown.DisplayStyle = ToolStripItemDisplayStyle.Text;
                                    addtext(toolbar_dropdown, nd.SelectSingleNode("Text").InnerText);
                                    break;
                            }
                            // Subitems go one level deep: a Subitem of type dropdown is ignored,
                            // as is any unknown type.
                            foreach (XmlNode subnd in nd.SelectNodes("Subitem"))
                            {
                                type = subnd.SelectSingleNode("Type").InnerText.ToLower();
                                switch (type)
                                {
                                    case "button":
                                        // Subitem buttons are MenuItemX rather than
                                        // ToolBarButtonX, so they render as menu entries, and they
                                        // may carry Code like top-level buttons.
                                        MenuItemX sub_button = new MenuItemX();
                                        toolbar_dropdown.DropDownItems.Add(sub_button);
                                        if (subnd.SelectNodes("Code").Count != 0)
                                        {
                                            addcode(sub_button, subnd.SelectSingleNode("Code").InnerText);
                                        }
                                        type = subnd.SelectSingleNode("Style").InnerText.ToLower();
                                        switch (type)
                                        {
                                            case "image":
                                                sub_button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                                                addimage(sub_button, subnd.SelectSingleNode("Image").InnerText);
                                                break;
                                            case "imageandtext":
                                                sub_button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                                                addimage(sub_button, subnd.SelectSingleNode("Image").InnerText);
                                                addtext(sub_button, subnd.SelectSingleNode("Text").InnerText);
                                                break;
                                            default:
                                                sub_button.DisplayStyle = ToolStripItemDisplayStyle.Text;
                                                addtext(sub_button, subnd.SelectSingleNode("Text").InnerText);
                                                break;
                                        }
                                        break;
                                    case "label":
                                        ToolBarLabelX toolbar_sublabel = new ToolBarLabelX();
                                        toolbar_dropdown.DropDownItems.Add(toolbar_sublabel);
                                        type = subnd.SelectSingleNode("Style").InnerText.ToLower();
                                        switch (type)
                                        {
                                            case "image":
                                                toolbar_sublabel.DisplayStyle = ToolStripItemDisplayStyle.Image;
                                                addimage(toolbar_sublabel, subnd.SelectSingleNode("Image").InnerText);
                                                break;
                                            case "imageandtext":
                                                toolbar_sublabel.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                                                addimage(toolbar_sublabel, subnd.SelectSingleNode("Image").InnerText);
                                                addtext(toolbar_sublabel, subnd.SelectSingleNode("Text").InnerText);
                                                break;
                                            default:
                                                toolbar_sublabel.DisplayStyle = ToolStripItemDisplayStyle.Text;
                                                addtext(toolbar_sublabel, subnd.SelectSingleNode("Text").InnerText);
                                                break;
                                        }
                                        break;
                                    case "spectator":
                                        // Type "spectator" yields a separator, both here and at
                                        // top level.
                                        ToolStripSeparator separator = new ToolStripSeparator();
                                        toolbar_dropdown.DropDownItems.Add(separator);
                                        break;
                                }
                            }
                            break;
                        case "spectator":
                            ToolStripSeparator separatornode = new ToolStripSeparator();
                            nToolbar.Items.Add(separatornode);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads only the Information header of a toolbar file and returns Name, Author, Version
        /// and Description in that order. Any failure, such as an unreadable file, bad XML or a
        /// missing element, returns null instead of throwing. ImageFolder and the items are not
        /// read.
        /// </summary>
        public static string[] hashToolbar(string path)
        {
            string[] ret;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(path);
                ret = new string[4];
                ret[0] = doc.SelectSingleNode("Toolbar/Information/Name").InnerText;
                ret[1] = doc.SelectSingleNode("Toolbar/Information/Author").InnerText;
                ret[2] = doc.SelectSingleNode("Toolbar/Information/Version").InnerText;
                ret[3] = doc.SelectSingleNode("Toolbar/Information/Description").InnerText;
            }
            catch (Exception) 
            {
                ret = null;
            }
            return ret;
        }
    }
}
