/*
 * Shows the favourite files kept in Main.app_settings.favourites in a two-column list and lets the
 * user remove rows before writing the result back. Load fills the list and sets localized captions
 * and icons. Remove only edits the list view, so nothing changes in the settings or the Tools
 * favourites menu until Apply. Apply clears both, then passes each remaining row's path to
 * favourite_add; Cancel just closes, so removals are discarded.
 */
using Notepad_X.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Notepad_X.Components;

namespace Notepad_X
{
    public class Favourites : Form
    {
        private ListView list;
        private IContainer components = null;
        private ColumnHeader c_name;
        private ColumnHeader c_path;
        private Button l_r;
        private Panel controls_panel;
        private Button co_apply;
        private Button co_cancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.list = new System.Windows.Forms.ListView();
            this.c_name = new System.Windows.Forms.ColumnHeader();
            this.c_path = new System.Windows.Forms.ColumnHeader();
            this.l_r = new System.Windows.Forms.Button();
            this.controls_panel = new System.Windows.Forms.Panel();
            this.co_apply = new System.Windows.Forms.Button();
            this.co_cancel = new System.Windows.Forms.Button();
            this.controls_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // list
            // 
            this.list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.c_name,
            this.c_path});
            this.list.Location = new System.Drawing.Point(12, 12);
            this.list.Name = "list";
            this.list.Size = new System.Drawing.Size(278, 230);
            this.list.TabIndex = 0;
            this.list.UseCompatibleStateImageBehavior = false;
            this.list.View = System.Windows.Forms.View.Details;
            this.list.SelectedIndexChanged += new System.EventHandler(this.list_SelectedIndexChanged);
            // 
            // c_name
            // 
            this.c_name.Text = "Name";
            this.c_name.Width = 113;
            // 
            // c_path
            // 
            this.c_path.Text = "Path";
            this.c_path.Width = 148;
            // 
            // l_r
            // 
            this.l_r.Enabled = false;
            this.l_r.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.l_r.Location = new System.Drawing.Point(188, 248);
            this.l_r.Name = "l_r";
            this.l_r.Size = new System.Drawing.Size(102, 24);
            this.l_r.TabIndex = 14;
            this.l_r.Text = "Remove";
            this.l_r.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.l_r.UseVisualStyleBackColor = true;
            this.l_r.Click += new System.EventHandler(this.l_r_Click);
            // 
            // controls_panel
            // 
            this.controls_panel.Controls.Add(this.co_apply);
            this.controls_panel.Controls.Add(this.co_cancel);
            this.controls_panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.controls_panel.Location = new System.Drawing.Point(0, 287);
            this.controls_panel.Name = "controls_panel";
            this.controls_panel.Size = new System.Drawing.Size(302, 33);
            this.controls_panel.TabIndex = 16;
            // 
            // co_apply
            // 
            this.co_apply.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.co_apply.Location = new System.Drawing.Point(80, 6);
            this.co_apply.Name = "co_apply";
            this.co_apply.Size = new System.Drawing.Size(102, 24);
            this.co_apply.TabIndex = 8;
            this.co_apply.Text = "Apply";
            this.co_apply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.co_apply.UseVisualStyleBackColor = true;
            this.co_apply.Click += new System.EventHandler(this.co_apply_Click);
            // 
            // co_cancel
            // 
            this.co_cancel.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.co_cancel.Location = new System.Drawing.Point(188, 6);
            this.co_cancel.Name = "co_cancel";
            this.co_cancel.Size = new System.Drawing.Size(102, 24);
            this.co_cancel.TabIndex = 7;
            this.co_cancel.Text = "Cancel";
            this.co_cancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.co_cancel.UseVisualStyleBackColor = true;
            this.co_cancel.Click += new System.EventHandler(this.button15_Click);
            // 
            // Favourites
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(302, 320);
            this.Controls.Add(this.controls_panel);
            this.Controls.Add(this.l_r);
            this.Controls.Add(this.list);
            this.MaximizeBox = false;
            this.Name = "Favourites";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Favourites";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Favourites_Load);
            this.controls_panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Main main;

        public Favourites()
        {
            // Taken before the form loads because Favourites_Load and changeIcons read its icon
            // collection.
            main = Static.MainInstance;
            InitializeComponent();
        }

        private void list_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Remove stays enabled only while at least one row is selected.
            if (list.SelectedItems.Count > 0)
            {
                l_r.Enabled = true;
            }
            else
            {
                l_r.Enabled = false;
            }
        }

        private void l_r_Click(object sender, EventArgs e)
        {
            // Only the list view changes here; the settings are written back on Apply.
            foreach (ListViewItem item in list.SelectedItems)
            {
                list.Items.Remove(item);
            }
        }

        private void Favourites_Load(object sender, EventArgs e)
        {
            // The bitmap can be disposed once GetHicon has made the icon handle.
            if (main.IconsCollection.Images.ContainsKey("favourites")) { Bitmap icon = new Bitmap(main.IconsCollection.Images["favourites"]); Icon = Icon.FromHandle(icon.GetHicon()); icon.Dispose(); }
            Text = Main.app_language[Strings.Favourites];
            co_apply.Text = Main.app_language[Strings.Apply];
            co_cancel.Text = Main.app_language[Strings.Cancel];
            l_r.Text = Main.app_language[Strings.Remove];

            // Each row keeps the full path in its second column and shows only the file name in
            // the first, e.g. "C:\docs\a.txt" gives "a.txt". Apply reads the second column back.
            // Load runs on every show, so the rows of the last show go first.
            list.Items.Clear();
            foreach (RecentMenuItemX item in Main.app_settings.favourites)
            {
                ListViewItem temp = new ListViewItem();
                temp.Text = Path.GetFileName((item as RecentMenuItemX).path);
                temp.SubItems.Add((item as RecentMenuItemX).path);
                list.Items.Add(temp);
            }

            // With any icon set other than "default", each button shows the image under its key; a
            // missing key leaves the button without an image.
            if (Main.app_settings.icons.ToLower() != "default")
            {
                changeIcons(co_apply, "apply");
                changeIcons(co_cancel, "cancel");
                changeIcons(l_r, "remove");
            }
        }

        /// <summary>
        /// Takes the image from the main form's icon collection only when the key exists.
        /// </summary>
        private void changeIcons(Button item, string key)
        {
            if (main.IconsCollection.Images.ContainsKey(key))
            {
                item.Image = main.IconsCollection.Images[key];
            }
        }

        /// <summary>
        /// Closes without writing back, so rows removed in this session are not saved.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void co_apply_Click(object sender, EventArgs e)
        {
            // The settings list is emptied first so that favourites removed from the list are
            // dropped.
            Main.app_settings.favourites.Clear();

            // Every favourite item goes; walking backwards keeps the indexes still to visit valid.
            ToolStripItemCollection items = main.system_menuItem_Get("Menu_Tools_Favourites").DropDownItems;
            for (int i = items.Count - 1; i >= 0; i--)
            {
                if (items[i].GetType() == typeof(RecentMenuItemX))
                {
                    items.RemoveAt(i);
                }
            }

            foreach (ListViewItem item in list.Items)
            {
                // Column 1 holds the full path that Load put there; column 0 holds only the file
                // name.
                Main.app_settings.favourite_add(item.SubItems[1].Text);
            }
            Close();
        }
    }
}
