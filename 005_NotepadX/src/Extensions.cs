/*
 * Modal, topmost dialog that gathers a description and an extension pattern and returns them as a
 * two-element array. EditDialog prefills both boxes and AddDialog clears them. Either one then
 * blocks in ShowDialog until Apply or Cancel closes the form.
 */
using Notepad_X.Classes;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Notepad_X
{
    public class Extensions : Form
    {
        private Panel controls_panel;
        private Button _apply;
        private Button _cancel;
        private Label d_label;
        private TextBox d;
        private Label e_label;
        private TextBox e;
        private Label label1;
        private System.ComponentModel.IContainer components = null;

        public Extensions(Main main)
        {
            InitializeComponent();
            d_label.Text = Main.app_language[Strings.Description];
            e_label.Text = Main.app_language[Strings.Extensions];
            Text = Main.app_language[Strings.Extensions];
            // Icons replace text-only buttons only when the icon setting is not "default" (any
            // case), and each only if its key exists.
            if (Main.app_settings.icons.ToLower() != "default")
            {
                if (main.IconsCollection.Images.ContainsKey("apply"))
                {
                    _apply.Image = main.IconsCollection.Images["apply"];
                }
                if (main.IconsCollection.Images.ContainsKey("cancel"))
                {
                    _cancel.Image = main.IconsCollection.Images["cancel"];
                }
            }
        }
        public string[] EditDialog(string des, string ext)
        {
            d.Text = des;
            e.Text = ext;
            ShowDialog();
            // Read after ShowDialog returns, so the array reflects whichever button closed the
            // form.
            return new string[2] { d.Text, e.Text };
        }
        public string[] AddDialog()
        {
            d.Text = null;
            e.Text = null;
            ShowDialog();
            return new string[2] { d.Text, e.Text };
        }
        private void Extensions_Load(object sender, EventArgs evt)
        {

        }

        private void _cancel_Click(object sender, EventArgs evt)
        {
            // Cancel empties both boxes before closing, so the caller receives cleared values
            // instead of what was typed.
            d.Text = null;
            e.Text = null;
            Close();
        }

        private void _apply_Click(object sender, EventArgs e)
        {
            // Apply leaves the typed texts in place for the dialog method to return.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            controls_panel = new Panel();
            _apply = new Button();
            _cancel = new Button();
            d_label = new Label();
            d = new TextBox();
            e_label = new Label();
            e = new TextBox();
            label1 = new Label();
            controls_panel.SuspendLayout();
            SuspendLayout();
            // 
            // controls_panel
            // 
            controls_panel.Controls.Add(_apply);
            controls_panel.Controls.Add(_cancel);
            controls_panel.Dock = DockStyle.Bottom;
            controls_panel.Location = new Point(0, 110);
            controls_panel.Name = "controls_panel";
            controls_panel.Size = new Size(330, 33);
            controls_panel.TabIndex = 17;
            // 
            // _apply
            // 
            _apply.ImageAlign = ContentAlignment.TopLeft;
            _apply.Location = new Point(108, 6);
            _apply.Name = "_apply";
            _apply.Size = new Size(102, 24);
            _apply.TabIndex = 8;
            _apply.Text = "Apply";
            _apply.TextAlign = ContentAlignment.MiddleRight;
            _apply.UseVisualStyleBackColor = true;
            _apply.Click += new EventHandler(_apply_Click);
            // 
            // _cancel
            // 
            _cancel.ImageAlign = ContentAlignment.TopLeft;
            _cancel.Location = new Point(216, 6);
            _cancel.Name = "_cancel";
            _cancel.Size = new Size(102, 24);
            _cancel.TabIndex = 7;
            _cancel.Text = "Cancel";
            _cancel.TextAlign = ContentAlignment.MiddleRight;
            _cancel.UseVisualStyleBackColor = true;
            _cancel.Click += new EventHandler(_cancel_Click);
            // 
            // d_label
            // 
            d_label.AutoSize = true;
            d_label.Location = new Point(12, 9);
            d_label.Name = "d_label";
            d_label.Size = new Size(60, 13);
            d_label.TabIndex = 18;
            d_label.Text = "Description";
            // 
            // d
            // 
            d.Location = new Point(15, 25);
            d.Name = "d";
            d.Size = new Size(303, 20);
            d.TabIndex = 19;
            // 
            // e_label
            // 
            e_label.AutoSize = true;
            e_label.Location = new Point(12, 48);
            e_label.Name = "e_label";
            e_label.Size = new Size(58, 13);
            e_label.TabIndex = 20;
            e_label.Text = "Extensions";
            // 
            // e
            // 
            e.Location = new Point(15, 64);
            e.Name = "e";
            e.Size = new Size(303, 20);
            e.TabIndex = 21;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(106, 87);
            label1.Name = "label1";
            label1.Size = new Size(212, 13);
            label1.TabIndex = 22;
            label1.Text = "example : *.txt or for more than one *.txt;*.ini";
            // 
            // Extensions
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(330, 143);
            ControlBox = false;
            Controls.Add(label1);
            Controls.Add(e);
            Controls.Add(e_label);
            Controls.Add(d);
            Controls.Add(d_label);
            Controls.Add(controls_panel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Extensions";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Extensions";
            TopMost = true;
            Load += new EventHandler(Extensions_Load);
            controls_panel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
