/*
 * Adds translation to the host editor. Initialize hangs a submenu with Translate and Options under
 * the Tools menu, and appends a separator and a Translate entry to the editor's context menu, all
 * wired to the handlers here. Translate takes the active document's selected text, opens a small
 * window holding it and fills the destination box through the library's Translator.Translate.
 * Options opens a window with two lists of Language names, and its OK button stores the choices in
 * source_lng and destination_lng, which Translate needs before it does anything. Dispose removes
 * the added menu entries from the host.
 */
using System;
using System.Collections.Generic;
using ICSharpCode.TextEditor;
using System.Windows.Forms;
using Notepad_X;
using System.Drawing;
using Google.API.Translate;
using Google.API;
using GoogleTranslatePlugin.Properties;


namespace GoogleTranslatePlugin.Translate
{
    class piTranslator
    {
        ToolStripMenuItem menuItem = new ToolStripMenuItem();
        ToolStripSeparator SpectatormenuItem = new ToolStripSeparator();
        ToolStripMenuItem Translate_menuItem = new ToolStripMenuItem();
        ToolStripMenuItem Options_menuItem = new ToolStripMenuItem();
        ToolStripMenuItem Context_menuItem = new ToolStripMenuItem();

        ComboBox source_combobox;
        ComboBox destination_combobox;

        /// <summary>
        /// The enum's zero value counts as not chosen yet, and both fields stay so until the first
        /// OK in Options.
        /// </summary>
        Language source_lng;
        Language destination_lng;

        /// <summary>
        /// A new form replaces this on each Options click, and ok_button_Click closes whichever is
        /// latest.
        /// </summary>
        Form options;
        Main main;

        /// <summary>
        /// These fields point at the most recently opened Translate window, whose boxes hander_f_b
        /// reads and writes.
        /// </summary>
        Form f_translate;
        Icon f_icon;
        GroupBox f_g_source;
        TextBox f_source;
        TextBox f_destination;
        GroupBox f_g_destination;
        Button f_b_translate;
        Button f_b_copy;
        private void handler_menuItem(object sender, EventArgs e)
        {
            // With either language unset, the Options window opens instead and nothing is
            // translated, so the user must choose Translate again afterwards.
            if (source_lng == default(Language) || destination_lng == default(Language))
            {
                handler_Options_menuItem(null, null);
                return;
            }
            int selected = main.get_selectedID();
            // With no selected document the text stays null, and an empty selection yields an
            // empty string; in either case the check below opens no window.
            string text = selected != -1 ? ((Document)main.Documents[selected]).text_box.ActiveTextAreaControl.SelectionManager.SelectedText : null;
            if (selected != -1 && !String.IsNullOrEmpty(text))
            {
                f_translate = new Form();
                f_translate.ClientSize = new Size(214, 254);
                f_translate.MinimizeBox = false;
                f_translate.MaximizeBox = false;
                // One icon serves every window: each new one from GetHicon would hold a handle.
                if (f_icon == null)
                    f_icon = System.Drawing.Icon.FromHandle(new Bitmap(Resources.text_replace).GetHicon());
                f_translate.Icon = f_icon;
                f_translate.Text = "Translate";


                f_g_source = new GroupBox();
                f_g_source.Text = "Source";
                f_translate.Controls.Add(f_g_source);

                f_source = new TextBox();
                f_g_source.Controls.Add(f_source);

                // The groups stack vertically: source spans y 6 to 111, destination 117 to 222,
                // and the buttons 228 to 252, inside the 254-pixel client height.
                f_g_source.Location = new Point(6, 6);
                f_g_source.Size = new Size(200, 105);

                f_source.Location = new Point(6, 19);
                f_source.Size = new Size(188, 80);
                f_source.Multiline = true;
                f_source.Text = text;

                f_g_destination = new GroupBox();
                f_g_destination.Text = "Destination";
                f_translate.Controls.Add(f_g_destination);

                f_destination = new TextBox();
                f_g_destination.Controls.Add(f_destination);

                f_g_destination.Location = new Point(6, 117);
                f_g_destination.Size = new Size(200, 105);

                f_destination.Location = new Point(6, 19);
                f_destination.Size = new Size(188, 80);
                f_destination.Multiline = true;
                // Destination starts as a copy of the source, so if the translation below fails
                // the original text stays visible.
                f_destination.Text = text;

                f_b_translate = new Button();
                f_b_translate.Image = Resources.text_replace;
                f_translate.Controls.Add(f_b_translate);
                f_b_translate.Location = new Point(6, 228);
                f_b_translate.Size = new Size(80, 24);
                f_b_translate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                f_b_translate.ImageAlign = ContentAlignment.MiddleLeft;
                f_b_translate.Text = "Translate";
                f_b_translate.Click += new EventHandler(hander_f_b);

                f_b_copy = new Button();
                // This button opens the Options window, like the Options menu item.
                f_b_copy.Image = main.IconsCollection.Images["options"];
                f_translate.Controls.Add(f_b_copy);
                f_b_copy.Location = new Point(126, 228);
                f_b_copy.Size = new Size(80, 24);
                f_b_copy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                f_b_copy.ImageAlign = ContentAlignment.MiddleLeft;
                f_b_copy.Text = "Options";
                f_b_copy.Click += new EventHandler(handler_Options_menuItem);


                f_translate.Show();
                // Show does not block, so the first translation runs right after the window
                // appears, called with null arguments since hander_f_b ignores them.
                hander_f_b(null, null);

            }
        }
        private void hander_f_b(object sender, EventArgs e)
        {
            // Any exception from the call is shown in a message box and leaves the destination
            // text unchanged.
            try
            {
                f_destination.Text = Google.API.Translate.Translator.Translate(f_source.Text, source_lng, destination_lng);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Translate", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void handler_Options_menuItem(object sender, EventArgs e)
        {
            options = new Form();
            options.Text = "Options";
            options.StartPosition = FormStartPosition.CenterScreen;
            options.MaximizeBox = false;
            options.MinimizeBox = false;
            options.FormBorderStyle = FormBorderStyle.FixedSingle;
            options.ShowIcon = false;
            options.ShowInTaskbar = false;
            options.Width = 265;
            options.Height = 105;

            Label label1 = new Label();
            options.Controls.Add(label1);
            label1.Location = new Point(8, 6);
            label1.AutoSize = true;
            label1.Text = "Source Text";

            Label label2 = new Label();
            options.Controls.Add(label2);
            label2.Location = new Point(135, 6);
            label2.AutoSize = true;
            label2.Text = "Destination Text";

            source_combobox = new ComboBox();
            options.Controls.Add(source_combobox);
            source_combobox.Location = new Point(7, 22);
            source_combobox.DropDownStyle = ComboBoxStyle.DropDownList;
            // Both lists hold the Language member names, which ok_button_Click later parses back.
            source_combobox.Items.AddRange(Enum.GetNames(typeof(Language)));

            destination_combobox = new ComboBox();
            options.Controls.Add(destination_combobox);
            destination_combobox.Location = new Point(134, 22);
            destination_combobox.DropDownStyle = ComboBoxStyle.DropDownList;
            destination_combobox.Items.AddRange(Enum.GetNames(typeof(Language)));

            Button ok_button = new Button();
            options.Controls.Add(ok_button);
            ok_button.Location = new Point(180, 49);
            ok_button.Text = "OK";
            ok_button.Click += new EventHandler(ok_button_Click);

            // FindStringExact gives -1 when the name is not in the list, and a SelectedIndex of -1
            // leaves the list with no selection.
            source_combobox.SelectedIndex = source_combobox.FindStringExact(source_lng.ToString());
            destination_combobox.SelectedIndex = destination_combobox.FindStringExact(destination_lng.ToString());


            options.Show();
        }

        private void ok_button_Click(object sender, EventArgs e)
        {
            // Parsing ignores case, and since the names come from Enum.GetNames, each one parses
            // back to the member it came from.
            source_lng = (Language)Enum.Parse(typeof(Language), source_combobox.SelectedItem.ToString(), true);
            destination_lng = (Language)Enum.Parse(typeof(Language), destination_combobox.SelectedItem.ToString(), true);
            options.Close();
        }

        public void Initialize(Main _form)
        {
            main = _form;

            menuItem.Name = "Google_Translate";
            menuItem.Text = "Google Translate";
            // The Translate item's image is set even when the Tools menu is missing and the item
            // is never shown.
            Translate_menuItem.Image =Resources.text_replace;

            // Without a Tools menu none of the entries are added or wired, so the plugin stays
            // invisible.
            if (main.system_menuItem_Get("Menu_Tools") != null)
            {
                // The submenu goes in at position 2 of the Tools items.
                main.system_menuItem_Get("Menu_Tools").DropDownItems.Insert(2, menuItem);

                Translate_menuItem.Name = "Google_Translate_Translate";
                Translate_menuItem.Text = "Translate";
                Translate_menuItem.Click += new EventHandler(handler_menuItem);
                menuItem.DropDownItems.Add(Translate_menuItem);


                Context_menuItem.Name = "Google_Translate_Translate_Context";
                Context_menuItem.Text = "Translate";
                Context_menuItem.Click += new EventHandler(handler_menuItem);
                Context_menuItem.Image = Resources.text_replace;
                // Inserting at Count appends, so the separator and then the Translate entry end
                // the context menu.
                main.Menu_Content.Items.Insert(main.Menu_Content.Items.Count, SpectatormenuItem);
                main.Menu_Content.Items.Insert(main.Menu_Content.Items.Count, Context_menuItem);


                Options_menuItem.Name = "Google_Translate_Options";
                Options_menuItem.Text = "Options";
                Options_menuItem.Click += new EventHandler(handler_Options_menuItem);
                // The options icon is optional here, and without it the item shows text only.
                if (main.IconsCollection.Images.ContainsKey("options"))
                {
                    Options_menuItem.Image = main.IconsCollection.Images["options"];
                }
                menuItem.DropDownItems.Add(Options_menuItem);



            }




        }
        /// <summary>
        /// Removing the submenu from Tools also takes its Translate and Options children with it,
        /// while the separator and the context entry are removed separately.
        /// </summary>
        public void Dispose()
        {
            MessageBox.Show("Disposing");
            main.system_menuItem_Get("Menu_Tools").DropDownItems.Remove(menuItem);
            main.Menu_Content.Items.Remove(SpectatormenuItem);
            main.Menu_Content.Items.Remove(Context_menuItem);
            Options_menuItem = null;
            Translate_menuItem = null;
            SpectatormenuItem = null;
            menuItem = null;
        }
    }
}
