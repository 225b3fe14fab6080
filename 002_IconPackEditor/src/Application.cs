/*
 * Edits an icon pack. The list has one row for each name in the host's Icons enum except "none",
 * and each row can be bound to an image file; the form also holds name, author, version,
 * description and link fields. A row's image lives in imageCollection under the row's key, and the
 * row's second and third columns hold the file name without extension and the full source path.
 * SaveAs writes the fields and every row that has a path into <Icons>/<name>.xml and copies the
 * images into <Icons>/<name>/, while OpenIcon reads them back; Import and Export wrap these with
 * Packages.Unpack and Packages.Pack. FileName remembers the open XML, so Save can tell overwriting
 * it apart from a clash with another pack.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Notepad_X;
using Notepad_X.Classes;
namespace IconPackEditor
{
    public partial class Application : Form
    {
        /// <summary>
        /// Host instance, read here only for its IconsCollection. It is taken once, when the form
        /// is constructed.
        /// </summary>
        Main main = Static.MainInstance;
        public Application()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Full path of the pack XML that is loaded or was last saved, and null after New. Save and
        /// Export compare it with &lt;Icons&gt;/&lt;name&gt;.xml to decide whether an existing file
        /// is this pack or another one.
        /// </summary>
        string FileName;
        private void Application_Load(object sender, EventArgs e)
        {
            // Fills the list with empty rows before the form is shown, so every later action finds
            // one row per icon key.
            CreateNew(null, null);
            if (main.IconsCollection.Images.ContainsKey("icons"))
            {
                // The window uses the host's "icons" image when it has one; otherwise no window
                // icon is shown.
                this.Icon = Icon.FromHandle(new Bitmap(main.IconsCollection.Images["icons"]).GetHicon());
            }
            else
            {
                this.ShowIcon = false;
            }
        }

        private void List_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (List.SelectedItems.Count == 0)
            {
                editGroup.Enabled = false;
            }
            else
            {
                editGroup.Enabled = true;
            }

        }

        /// <summary>
        /// Previews the edited pack on this form: the menu and buttons show the pack's images
        /// stored under the keys file, new, open, save, clear and add. A key without an image
        /// clears that control's image, so the preview never keeps an image the pack no longer has.
        /// </summary>
        private void UpdateControlImages()
        {
            if (imageCollection.Images.ContainsKey("file"))
            {
                File_.Image = imageCollection.Images["file"];
            }
            else
            {
                File_.Image = null;
            }

            if (imageCollection.Images.ContainsKey("new"))
            {
                File_New.Image = imageCollection.Images["new"];
            }
            else
            {
                File_New.Image = null;
            }

            if (imageCollection.Images.ContainsKey("open"))
            {
                File_Open.Image = imageCollection.Images["open"];
            }
            else
            {
                File_Open.Image = null;
            }

            if (imageCollection.Images.ContainsKey("save"))
            {
                File_Save.Image = imageCollection.Images["save"];
            }
            else
            {
                File_Save.Image = null;
            }

            if (imageCollection.Images.ContainsKey("clear"))
            {
                btnClearImage.Image=imageCollection.Images["clear"];
                clearImageToolStrip.Image = imageCollection.Images["clear"];
            }
            else
            {
                btnClearImage.Image = null;
                clearImageToolStrip.Image = null;
            }

            if (imageCollection.Images.ContainsKey("add"))
            {
                btnSetImage.Image = imageCollection.Images["add"];
                setImageToolStrip.Image = imageCollection.Images["add"];
            }
            else
            {
                btnSetImage.Image = null;
                setImageToolStrip.Image = null;
            }
        }

        /// <summary>
        /// Asks for an image file for the selected row. The image is stored in imageCollection
        /// under the row's key, and the row records the file name without extension and the full
        /// path; SaveAs later copies from that path. Cancelling the dialog changes nothing but
        /// still refreshes the preview.
        /// </summary>
        private void btnSetImage_Click(object sender, EventArgs e)
        {
            if (List.SelectedItems.Count == 0)
            {
                return;
            }

            OpenFileDialog F = new OpenFileDialog();
            F.Filter = "Images|*.png;*.jpg;*.gif;*.bmp";
            F.Title = "Icon for " + List.SelectedItems[0].Text;
            if (F.ShowDialog() == DialogResult.OK)
            {
                string iconname = List.SelectedItems[0].Text;
                // The image is read through memory, so its file is not held open while the image
                // lives: a replaced or cleared image keeps no file locked.
                Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(F.FileName)));
                if (imageCollection.Images.ContainsKey(iconname))
                {
                    // Replacing in place keeps the image at the same index, so the other rows'
                    // images do not move.
                    int index = imageCollection.Images.IndexOfKey(iconname);
                    imageCollection.Images[index] = image;
                }
                else
                {
                    imageCollection.Images.Add(iconname, image);
                }
                // Example: choosing C:/img/save.png for row "save" stores the image under "save",
                // shows "save" in the second column and C:/img/save.png in the third.
                List.SelectedItems[0].ImageKey=iconname;
                List.SelectedItems[0].SubItems[1].Text=Path.GetFileNameWithoutExtension(F.FileName);
                List.SelectedItems[0].SubItems[2].Text = F.FileName;
                List.Update();
                List.Focus();
            }
            UpdateControlImages();
        }

        /// <summary>
        /// Pressing Enter in the list acts like Set Image. The handler does not read its EventArgs,
        /// so null is passed.
        /// </summary>
        private void List_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                btnSetImage_Click(sender, null);
            }
        }

        /// <summary>
        /// Unbinds the selected row: it clears the row's file columns and image key and removes its
        /// image from imageCollection, so SaveAs writes no Icon entry for it.
        /// </summary>
        private void btnClearImage_Click(object sender, EventArgs e)
        {
            if (List.SelectedItems.Count == 0)
            {
                return;
            }
            string iconname = List.SelectedItems[0].Text;
            List.SelectedItems[0].SubItems[1].Text = null;
            List.SelectedItems[0].SubItems[2].Text = null;
            List.SelectedItems[0].ImageKey = null;

            if (imageCollection.Images.ContainsKey(iconname))
            {
                imageCollection.Images.RemoveByKey(iconname);
            }
            // Removing an image changes the collection the rows draw from, so every row is bound
            // again by its own key. Rows that still have an image get it back, and the rest show
            // none.
            foreach (ListViewItem item in List.Items)
            {
                if (imageCollection.Images.ContainsKey(item.Text))
                {
                    item.ImageKey = item.Text;
                }
                else
                {
                    item.ImageKey = null;
                }
            }
            List.Update();
            List.Focus();
            UpdateControlImages();
        }

        /// <summary>
        /// Double-clicking a selected row opens the same file dialog as Set Image.
        /// </summary>
        private void List_DoubleClick(object sender, EventArgs e)
        {
            if (List.SelectedItems.Count > 0)
            {
                btnSetImage_Click(null, null);
            }

        }
        /// <summary>
        /// Writes the pack as &lt;dir&gt;/&lt;name&gt;.xml and copies each bound image into
        /// &lt;dir&gt;/&lt;name&gt;/. Example: dir C:/NX/Icons and name Dark give
        /// C:/NX/Icons/Dark.xml and the image folder C:/NX/Icons/Dark. A row whose third column is
        /// C:/img/save.png copies that file to C:/NX/Icons/Dark/save.png and writes Key "save" with
        /// File "save.png".
        /// </summary>
        private void SaveAs(string IconPackDirectory)
        {
            string name =info_Name.Text;
            string path = IconPackDirectory + "/" + name;
            // Creating the image folder first also creates the Icons folder the XML goes into.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            XmlTextWriter W = new XmlTextWriter(path + ".xml", Encoding.UTF8);
            try
            {
                W.Formatting = Formatting.Indented;
                // The root NotepadX holds one Information element with the text fields, then one
                // Icon element per bound row. ImageFolder repeats the pack name, which matches the
                // folder created above.
                W.WriteStartElement("NotepadX");
                W.WriteStartElement("Information");
                W.WriteStartElement("Name");
                W.WriteString(info_Name.Text);
                W.WriteEndElement();
                W.WriteStartElement("Author");
                W.WriteString(info_Author.Text);
                W.WriteEndElement();
                W.WriteStartElement("Version");
                 W.WriteString(info_Version.Text);
                W.WriteEndElement();
                W.WriteStartElement("Description");
                W.WriteString(info_Description.Text);
                W.WriteEndElement();
                W.WriteStartElement("Link");
                W.WriteString(info_Link.Text);
                W.WriteEndElement();
                W.WriteStartElement("ImageFolder");
                W.WriteString(info_Name.Text);
                W.WriteEndElement();
                W.WriteEndElement();

                string fileName;
                foreach (ListViewItem item in List.Items)
                {
                    // Rows without a full path are left out of the XML entirely. Images are named
                    // only by file name, relative to the image folder.
                    if (!string.IsNullOrEmpty(item.SubItems[2].Text))
                    {
                        fileName = Path.GetFileName(item.SubItems[2].Text);
                        // The copy is skipped only when the source text equals the destination
                        // text. The check compares strings, so the same file spelled another way
                        // is still copied, and overwrite is on.
                        if (item.SubItems[2].Text != path + "/" + fileName)
                        {
                            File.Copy(item.SubItems[2].Text, path + "/" + fileName, true);
                        }
                        W.WriteStartElement("Icon");
                        W.WriteAttributeString("Key", item.Text);
                        W.WriteAttributeString("File", fileName);
                        W.WriteEndElement();
                    }
                }
                W.WriteEndElement();
                W.Flush();
            }
            finally
            {
                // Closing in finally releases the XML file even when a copy throws. FileName is
                // updated only after the whole write has finished.
                W.Close();
            }
            FileName = path + ".xml";
        }

        /// <summary>
        /// Resets the editor to one row per Icons enum name except "none", each with empty file
        /// columns. Name is set to the key so rows can be found through List.Items[key]. All images
        /// and text fields are cleared and FileName is dropped, so the next Save treats the pack as
        /// new.
        /// </summary>
        private void CreateNew(object sender, EventArgs e)
        {
            FileName = null;
            List.Items.Clear();
            imageCollection.Images.Clear();
            ListViewItem Item;
            foreach (string iconname in Enum.GetNames(typeof(Icons)))
            {
                if (iconname != "none")
                {
                    Item = new ListViewItem(iconname);
                    Item.Name = iconname;
                    Item.SubItems.Add("");
                    Item.SubItems.Add("");
                    Item.ImageKey = iconname;
                    List.Items.Add(Item);
                }

            }
            info_Name.Text = null;
            info_Author.Text= null;
            info_Description.Text = null;
            info_Version.Text = null;
            info_Link.Text = null;
            UpdateControlImages();
        }

        /// <summary>
        /// Opens an existing pack XML, starting in the host's Icons folder.
        /// </summary>
        private void File_OpenClick(object sender, EventArgs e)
        {
            OpenFileDialog F = new OpenFileDialog();
            F.Filter = "Notepad X Icon Files (*.xml)|*.xml";
            F.InitialDirectory = Main.System_ROOT + "/Icons/";
            F.Multiselect = false;
            if (F.ShowDialog() == DialogResult.OK)
            {
                OpenIcon(F.FileName);
            }
        }
        /// <summary>
        /// Loads a pack XML into a fresh editor. Settings.hashIconPack supplies the text fields,
        /// used here as name, author, version, description and link at indexes 0, 1, 2, 3 and 4. A
        /// null result shows an error and leaves the current editor untouched.
        /// </summary>
        private void OpenIcon(string Path)
        {
            string[] array = Settings.hashIconPack(Path);
            if (array == null)
            {
                MessageBox.Show("Error invalid icon file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            CreateNew(null, null);
            FileName = Path;
            info_Name.Text = array[0];
            info_Author.Text = array[1];
            info_Description.Text = array[3];
            info_Version.Text = array[2];
            info_Link.Text = array[4];

            // Images are read from the folder named after the XML file, beside it. Example:
            // C:/NX/Icons/Dark.xml gives the folder Dark inside C:/NX/Icons.
            string iconsFolder = System.IO.Path.GetFileNameWithoutExtension(Path);
            string iconsPath = System.IO.Path.GetDirectoryName(Path)+"/"+iconsFolder+"/";
            XmlDocument doc = new XmlDocument();
            // With no resolver set, loading does not fetch external entities or DTDs.
            doc.XmlResolver = null;
            doc.Load(Path);
            string iconKey;
            string iconName;

            foreach (XmlNode node in doc.SelectNodes("NotepadX/Icon"))
            {
                // Keys are lowercased before the lookup. An entry is skipped when its file is
                // missing, its key matches no row, or the key already has an image, so among
                // duplicate keys the first entry wins.
                iconKey = node.Attributes.GetNamedItem("Key").InnerText.ToLower();
                iconName = node.Attributes.GetNamedItem("File").InnerText;
                if (File.Exists(iconsPath + iconName))
                {
                    if (List.Items.ContainsKey(iconKey))
                    {
                        if (!imageCollection.Images.ContainsKey(iconKey))
                        {
                            imageCollection.Images.Add(iconKey, Image.FromStream(new MemoryStream(File.ReadAllBytes(iconsPath + iconName))));
                            List.Items[iconKey].ImageKey = iconKey;
                            List.Items[iconKey].SubItems[1].Text = System.IO.Path.GetFileNameWithoutExtension(iconsPath + iconName);
                            List.Items[iconKey].SubItems[2].Text = iconsPath + iconName;
                        }
                    }
                }
            }
            List.Update();
            List.Focus();
            FileName = Path;
            UpdateControlImages();
        }

        /// <summary>
        /// Saves into the host's Icons folder under the pack name. If &lt;name&gt;.xml already
        /// exists there and is not the open file, the user must confirm the replace, and No cancels
        /// the save. Example: opening Dark, renaming it Light while Light.xml exists, then saving
        /// asks first.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //check if same pack exist
            bool flag = true;
            if (File.Exists(Main.System_ROOT + "/Icons/" + info_Name.Text + ".xml"))
            {
                if (FileName != Main.System_ROOT + "/Icons/" + info_Name.Text + ".xml")
                {
                    flag = false;
                    if (MessageBox.Show(info_Name.Text + " iconpack alread exists do you want to replace it ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        flag = true;
                    }
                }

            }

            if (flag)
            {
                SaveAs(Main.System_ROOT + "/Icons");
            }
        }

        /// <summary>
        /// Exports a .pack bundle to a chosen file. It runs the same replace check as Save and then
        /// saves into the Icons folder, so exporting also updates the installed pack; declining the
        /// replace skips both steps. Cancelling the file dialog does nothing.
        /// </summary>
        private void exportAsPackpackFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog F = new SaveFileDialog();
            F.FileName = info_Name.Text;
            F.Filter = "Pack Files (.pack)|*.pack";
            if (F.ShowDialog() == DialogResult.OK)
            {
                //check if same pack exist
                bool flag = true;
                if (FileName != Main.System_ROOT + "/Icons/" + info_Name.Text + ".xml")
                {
                    if (File.Exists(Main.System_ROOT + "/Icons/" + info_Name.Text + ".xml"))
                    {
                        flag = false;
                        if (MessageBox.Show(info_Name.Text + " iconpack alread exists do you want to replace it ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            flag = true;
                        }
                    }
                }

                if (flag)
                {
                   
                    // The pack is saved into the Icons folder first, because the bundle is built
                    // from those files. Folder entries are stored under the "<name>/" prefix.
                    SaveAs(Main.System_ROOT + "/Icons");
                    PackFileInfoCollection collection = new PackFileInfoCollection();
                    collection.AddFile(Main.System_ROOT + "/Icons/" + info_Name.Text + ".xml");
                    collection.AddDirectory(Main.System_ROOT + "/Icons/" + info_Name.Text, info_Name.Text + "/");
                    Packages.Pack(collection, F.FileName);
                }
            }
        }

        /// <summary>
        /// Unpacks a .pack into the Icons folder, then opens the XML named after the pack file.
        /// Example: Dark.pack opens Icons/Dark.xml; if that XML is not there after unpacking,
        /// nothing is opened.
        /// </summary>
        private void File_Import_Click(object sender, EventArgs e)
        {
            OpenFileDialog F = new OpenFileDialog();
            F.Filter = "PackFiles (*.pack)|*.pack";
            F.Multiselect = false;
            if (F.ShowDialog() == DialogResult.OK)
            {
                string name = Path.GetFileNameWithoutExtension(F.FileName);

                if (Packages.Unpack(F.FileName, Main.System_ROOT + "/Icons/") && File.Exists(Main.System_ROOT + "/Icons/" + name+".xml"))
                {
                    OpenIcon(Main.System_ROOT + "/Icons/" + name + ".xml");
                }
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

    }
}
