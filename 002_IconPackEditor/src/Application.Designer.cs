using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace IconPackEditor
{
    partial class Application
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.List = new System.Windows.Forms.ListView();
            this.cl1 = new System.Windows.Forms.ColumnHeader();
            this.cl2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.setImageToolStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.clearImageToolStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.imageCollection = new System.Windows.Forms.ImageList(this.components);
            this.menu_ = new System.Windows.Forms.MenuStrip();
            this.File_ = new System.Windows.Forms.ToolStripMenuItem();
            this.File_New = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.File_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.File_Import = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.File_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.exportAsPackpackFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.info_Version = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.info_Link = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.info_Description = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.info_Author = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.info_Name = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.editGroup = new System.Windows.Forms.GroupBox();
            this.btnClearImage = new System.Windows.Forms.Button();
            this.btnSetImage = new System.Windows.Forms.Button();
            this.contextMenu.SuspendLayout();
            this.menu_.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.editGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // List
            // 
            this.List.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cl1,
            this.cl2,
            this.columnHeader1});
            this.List.ContextMenuStrip = this.contextMenu;
            this.List.FullRowSelect = true;
            this.List.GridLines = true;
            this.List.Location = new System.Drawing.Point(161, 28);
            this.List.MultiSelect = false;
            this.List.Name = "List";
            this.List.Size = new System.Drawing.Size(507, 309);
            this.List.SmallImageList = this.imageCollection;
            this.List.TabIndex = 0;
            this.List.UseCompatibleStateImageBehavior = false;
            this.List.View = System.Windows.Forms.View.Details;
            this.List.SelectedIndexChanged += new System.EventHandler(this.List_SelectedIndexChanged);
            this.List.DoubleClick += new System.EventHandler(this.List_DoubleClick);
            this.List.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.List_KeyPress);
            // 
            // cl1
            // 
            this.cl1.Text = "Icon Key";
            this.cl1.Width = 200;
            // 
            // cl2
            // 
            this.cl2.Text = "Image File";
            this.cl2.Width = 300;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setImageToolStrip,
            this.clearImageToolStrip});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(135, 48);
            // 
            // setImageToolStrip
            // 
            this.setImageToolStrip.Name = "setImageToolStrip";
            this.setImageToolStrip.Size = new System.Drawing.Size(134, 22);
            this.setImageToolStrip.Text = "Set Image";
            this.setImageToolStrip.Click += new System.EventHandler(this.btnSetImage_Click);
            // 
            // clearImageToolStrip
            // 
            this.clearImageToolStrip.Name = "clearImageToolStrip";
            this.clearImageToolStrip.Size = new System.Drawing.Size(134, 22);
            this.clearImageToolStrip.Text = "ClearImage";
            this.clearImageToolStrip.Click += new System.EventHandler(this.btnClearImage_Click);
            // 
            // imageCollection
            // 
            this.imageCollection.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageCollection.TransparentColor = System.Drawing.Color.Transparent;
            this.imageCollection.Images.SetKeyName(0, "arrow_left.png");
            // 
            // menu_
            // 
            this.menu_.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.File_});
            this.menu_.Location = new System.Drawing.Point(0, 0);
            this.menu_.Name = "menu_";
            this.menu_.Size = new System.Drawing.Size(680, 24);
            this.menu_.TabIndex = 2;
            this.menu_.Text = "menuStrip1";
            // 
            // File_
            // 
            this.File_.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.File_New,
            this.toolStripSeparator1,
            this.File_Open,
            this.File_Import,
            this.toolStripSeparator2,
            this.File_Save,
            this.exportAsPackpackFileToolStripMenuItem,
            this.toolStripSeparator3,
            this.exitToolStripMenuItem});
            this.File_.Name = "File_";
            this.File_.Size = new System.Drawing.Size(37, 20);
            this.File_.Text = "File";
            // 
            // File_New
            // 
            this.File_New.Name = "File_New";
            this.File_New.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.File_New.Size = new System.Drawing.Size(279, 22);
            this.File_New.Text = "New";
            this.File_New.Click += new System.EventHandler(this.CreateNew);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(276, 6);
            // 
            // File_Open
            // 
            this.File_Open.Name = "File_Open";
            this.File_Open.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.File_Open.Size = new System.Drawing.Size(279, 22);
            this.File_Open.Text = "Open";
            this.File_Open.Click += new System.EventHandler(this.File_OpenClick);
            // 
            // File_Import
            // 
            this.File_Import.Name = "File_Import";
            this.File_Import.Size = new System.Drawing.Size(279, 22);
            this.File_Import.Text = "Import PackFile (.pack)";
            this.File_Import.Click += new System.EventHandler(this.File_Import_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(276, 6);
            // 
            // File_Save
            // 
            this.File_Save.Name = "File_Save";
            this.File_Save.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.File_Save.Size = new System.Drawing.Size(279, 22);
            this.File_Save.Text = "Save";
            this.File_Save.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // exportAsPackpackFileToolStripMenuItem
            // 
            this.exportAsPackpackFileToolStripMenuItem.Name = "exportAsPackpackFileToolStripMenuItem";
            this.exportAsPackpackFileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.exportAsPackpackFileToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.exportAsPackpackFileToolStripMenuItem.Text = "Export as pack (.pack file)";
            this.exportAsPackpackFileToolStripMenuItem.Click += new System.EventHandler(this.exportAsPackpackFileToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(276, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.info_Version);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.info_Link);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.info_Description);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.info_Author);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.info_Name);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(13, 28);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(142, 366);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Information";
            // 
            // info_Version
            // 
            this.info_Version.Location = new System.Drawing.Point(7, 117);
            this.info_Version.Name = "info_Version";
            this.info_Version.Size = new System.Drawing.Size(129, 20);
            this.info_Version.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 100);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Version";
            // 
            // info_Link
            // 
            this.info_Link.Location = new System.Drawing.Point(7, 230);
            this.info_Link.Name = "info_Link";
            this.info_Link.Size = new System.Drawing.Size(129, 20);
            this.info_Link.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 214);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Icons author link";
            // 
            // info_Description
            // 
            this.info_Description.Location = new System.Drawing.Point(7, 156);
            this.info_Description.Multiline = true;
            this.info_Description.Name = "info_Description";
            this.info_Description.Size = new System.Drawing.Size(129, 55);
            this.info_Description.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 140);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Description";
            // 
            // info_Author
            // 
            this.info_Author.Location = new System.Drawing.Point(7, 77);
            this.info_Author.Name = "info_Author";
            this.info_Author.Size = new System.Drawing.Size(129, 20);
            this.info_Author.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Pack author";
            // 
            // info_Name
            // 
            this.info_Name.Location = new System.Drawing.Point(7, 37);
            this.info_Name.MaxLength = 16;
            this.info_Name.Name = "info_Name";
            this.info_Name.Size = new System.Drawing.Size(129, 20);
            this.info_Name.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Pack name";
            // 
            // editGroup
            // 
            this.editGroup.Controls.Add(this.btnClearImage);
            this.editGroup.Controls.Add(this.btnSetImage);
            this.editGroup.Location = new System.Drawing.Point(161, 343);
            this.editGroup.Name = "editGroup";
            this.editGroup.Size = new System.Drawing.Size(507, 51);
            this.editGroup.TabIndex = 4;
            this.editGroup.TabStop = false;
            // 
            // btnClearImage
            // 
            this.btnClearImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClearImage.Location = new System.Drawing.Point(107, 15);
            this.btnClearImage.Name = "btnClearImage";
            this.btnClearImage.Size = new System.Drawing.Size(95, 26);
            this.btnClearImage.TabIndex = 2;
            this.btnClearImage.Text = "Clear Image";
            this.btnClearImage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClearImage.UseVisualStyleBackColor = true;
            this.btnClearImage.Click += new System.EventHandler(this.btnClearImage_Click);
            // 
            // btnSetImage
            // 
            this.btnSetImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetImage.Location = new System.Drawing.Point(6, 15);
            this.btnSetImage.Name = "btnSetImage";
            this.btnSetImage.Size = new System.Drawing.Size(95, 26);
            this.btnSetImage.TabIndex = 0;
            this.btnSetImage.Text = "Set Image";
            this.btnSetImage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSetImage.UseVisualStyleBackColor = true;
            this.btnSetImage.Click += new System.EventHandler(this.btnSetImage_Click);
            // 
            // Application
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 401);
            this.Controls.Add(this.editGroup);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.List);
            this.Controls.Add(this.menu_);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menu_;
            this.MaximizeBox = false;
            this.Name = "Application";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IconPack Editor Plugin";
            this.Load += new System.EventHandler(this.Application_Load);
            this.contextMenu.ResumeLayout(false);
            this.menu_.ResumeLayout(false);
            this.menu_.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.editGroup.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView List;
        private System.Windows.Forms.ImageList imageCollection;
        private System.Windows.Forms.ColumnHeader cl1;
        private System.Windows.Forms.ColumnHeader cl2;
        private System.Windows.Forms.MenuStrip menu_;
        private System.Windows.Forms.ToolStripMenuItem File_;
        private System.Windows.Forms.ToolStripMenuItem File_New;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox editGroup;
        private System.Windows.Forms.Button btnClearImage;
        private System.Windows.Forms.Button btnSetImage;
        private System.Windows.Forms.TextBox info_Link;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox info_Description;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox info_Author;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox info_Name;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem setImageToolStrip;
        private System.Windows.Forms.ToolStripMenuItem clearImageToolStrip;
        private System.Windows.Forms.ToolStripMenuItem File_Open;
        private System.Windows.Forms.ToolStripMenuItem File_Save;
        private System.Windows.Forms.ToolStripMenuItem exportAsPackpackFileToolStripMenuItem;
        private System.Windows.Forms.TextBox info_Version;
        private System.Windows.Forms.Label label5;
        private ColumnHeader columnHeader1;
        private System.Windows.Forms.ToolStripMenuItem File_Import;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem exitToolStripMenuItem;

    }
}
