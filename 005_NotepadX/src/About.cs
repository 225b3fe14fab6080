/*
 * Shows a fixed, always-on-top About dialog that localizes its labels, takes its window icon from
 * the main window's image list and animates a gradient-filled title. The constructor reads the
 * shared main window instance before it builds the controls. The Load handler then fills in the
 * language strings, the icon and the version text. A 10 ms timer, enabled at creation, redraws the
 * title on each tick and slides the gradient's end point back and forth. The link labels and the
 * donate button each open a web page, and the close button closes the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Notepad_X.Classes;

namespace Notepad_X
{
    public class About : Form
    {
        /// <summary>
        /// Owns the timer, so disposing it in Dispose also stops the animation.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Timer effect;
        private System.Windows.Forms.LinkLabel about_website;
        private System.Windows.Forms.Label about_dev;
        private System.Windows.Forms.LinkLabel about_galsanex;
        private System.Windows.Forms.Label about_translation;
        private System.Windows.Forms.Button about_close;
        private System.Windows.Forms.Button about_donate;
        private System.Windows.Forms.Label about_version;
        private System.Windows.Forms.Label about_translator;
        private System.Windows.Forms.LinkLabel about_licence;

        /// <summary>
        /// X coordinate of the gradient's end point. It moves by gradiantStep on each tick and
        /// stays a multiple of 5 between -50 and 200.
        /// </summary>
        int currentGradientShift = 10;
        int gradiantStep = 5;
        Main main;
        /// <summary>
        /// Start colour of the title gradient. Load sets it to the same green that the designer
        /// uses for the link colours.
        /// </summary>
        Color c = new Color();

        public About()
        {
            // Must come before the form loads, because About_Load reads main.IconsCollection.
            main = Static.MainInstance;
            InitializeComponent();
        }

        private void About_Load(object sender, EventArgs e)
        {
            c = Color.FromArgb(76, 197, 82);

            #region Translation
            // The comparison ignores case, so any language other than English shows the translator
            // row with that language's Author value.
            if (Main.app_language.language.ToLower() != "english")
            {
                about_translator.Visible = true;
                about_translation.Visible = true;
                about_translator.Text = Main.app_language.Author;
            }
            else
            {
                about_translation.Visible = false;
                about_translator.Visible = false;
            }

            Text = Main.app_language[Strings.About];
            about_translation.Text = Main.app_language[Strings.Author];
            about_close.Text = Main.app_language[Strings.Close];            
            about_dev.Text = Main.app_language[Strings.Developers];
            #endregion

            if (main.IconsCollection.Images.ContainsKey("about"))
            {
                // Builds a bitmap from the image list entry so that an icon handle can be made
                // from it. The bitmap is disposed once the Icon has been created.
                Bitmap icon = new Bitmap(main.IconsCollection.Images["about"]);
                this.Icon = Icon.FromHandle(icon.GetHicon());
                icon.Dispose();
            }
            else
            {
                // Without an "about" image, the title bar shows no icon at all.
                this.ShowIcon = false;
            }

            about_version.Text = Main.app_language[Strings.Version] + " " + Main.VersionName;
        }

        private void effect_Tick(object sender, EventArgs e)
        {
            Graphics g = CreateGraphics();

            Font f = new Font("Microsoft Sans Serif", 35, FontStyle.Bold, GraphicsUnit.Point);

            string text = "Notepad X";

            SizeF stringSize = new SizeF(g.MeasureString(text, f));

            PointF point1 = new PointF(5F, 5F);

            PointF point2 = new PointF(0, 0);
            // The Y value of 100 keeps this point apart from point2 even when the shift passes
            // through 0.
            PointF point3 = new PointF(currentGradientShift, 100);

            LinearGradientBrush gradientBrush =
                      new LinearGradientBrush(point2, point3, c, Color.WhiteSmoke);

            g.DrawString(text, f, gradientBrush, point1);

            f.Dispose();
            gradientBrush.Dispose();
            g.Dispose();

            // Starting at 10 with steps of 5, the value reaches 200 after 38 ticks and then falls
            // to -50. The equality checks below work only because the value stays on multiples of
            // 5.
            currentGradientShift += gradiantStep;
            
            if (currentGradientShift == 200)
            {
                gradiantStep = -5;
            }
            else if (currentGradientShift == -50)
            {
                gradiantStep = 5;
            }
        }

        private void close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void about_website_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Any exception from starting the browser is caught and ignored, so the dialog stays
            // open and usable.
            try
            {
                Process.Start("http://notepad-x.example");
            }
            catch (Exception)
            {
            }
        }

        private void about_galsanex_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://notepad-x.example/?author=1");
            }
            catch (Exception)
            {
            }
        }

        private void about_licence_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://www.gnu.org/licenses/gpl.html");
            }
            catch (Exception)
            {
            }
        }

        private void about_donate_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://notepad-x.example/donate");
            }
            catch (Exception)
            {
            }
        }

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
            this.effect = new System.Windows.Forms.Timer(this.components);
            this.about_website = new System.Windows.Forms.LinkLabel();
            this.about_dev = new System.Windows.Forms.Label();
            this.about_galsanex = new System.Windows.Forms.LinkLabel();
            this.about_translation = new System.Windows.Forms.Label();
            this.about_close = new System.Windows.Forms.Button();
            this.about_donate = new System.Windows.Forms.Button();
            this.about_version = new System.Windows.Forms.Label();
            this.about_translator = new System.Windows.Forms.Label();
            this.about_licence = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // effect
            // 
            this.effect.Enabled = true;
            this.effect.Interval = 10;
            this.effect.Tick += new System.EventHandler(this.effect_Tick);
            // 
            // about_website
            // 
            this.about_website.AutoSize = true;
            this.about_website.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.about_website.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(197)))), ((int)(((byte)(82)))));
            this.about_website.Location = new System.Drawing.Point(17, 82);
            this.about_website.Name = "about_website";
            this.about_website.Size = new System.Drawing.Size(236, 20);
            this.about_website.TabIndex = 1;
            this.about_website.TabStop = true;
            this.about_website.Text = "http://notepad-x.example";
            this.about_website.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.about_website_LinkClicked);
            // 
            // about_dev
            // 
            this.about_dev.AutoSize = true;
            this.about_dev.Location = new System.Drawing.Point(121, 104);
            this.about_dev.Name = "about_dev";
            this.about_dev.Size = new System.Drawing.Size(61, 13);
            this.about_dev.TabIndex = 2;
            this.about_dev.Text = "Developers";
            // 
            // about_galsanex
            // 
            this.about_galsanex.AutoSize = true;
            this.about_galsanex.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.about_galsanex.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(197)))), ((int)(((byte)(82)))));
            this.about_galsanex.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(197)))), ((int)(((byte)(82)))));
            this.about_galsanex.Location = new System.Drawing.Point(116, 117);
            this.about_galsanex.Name = "about_galsanex";
            this.about_galsanex.Size = new System.Drawing.Size(72, 16);
            this.about_galsanex.TabIndex = 2;
            this.about_galsanex.TabStop = true;
            this.about_galsanex.Text = "GalsaNex";
            this.about_galsanex.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.about_galsanex_LinkClicked);
            // 
            // about_translation
            // 
            this.about_translation.AutoSize = true;
            this.about_translation.Location = new System.Drawing.Point(121, 133);
            this.about_translation.Name = "about_translation";
            this.about_translation.Size = new System.Drawing.Size(59, 13);
            this.about_translation.TabIndex = 4;
            this.about_translation.Text = "Translation";
            // 
            // about_close
            // 
            this.about_close.Location = new System.Drawing.Point(181, 197);
            this.about_close.Name = "about_close";
            this.about_close.Size = new System.Drawing.Size(75, 23);
            this.about_close.TabIndex = 0;
            this.about_close.Text = "Close";
            this.about_close.UseVisualStyleBackColor = true;
            this.about_close.Click += new System.EventHandler(this.close_Click);
            // 
            // about_donate
            // 
            this.about_donate.Location = new System.Drawing.Point(12, 197);
            this.about_donate.Name = "about_donate";
            this.about_donate.Size = new System.Drawing.Size(75, 23);
            this.about_donate.TabIndex = 3;
            this.about_donate.Text = "Donate";
            this.about_donate.UseVisualStyleBackColor = true;
            this.about_donate.Click += new System.EventHandler(this.about_donate_Click);
            // 
            // about_version
            // 
            this.about_version.AutoSize = true;
            this.about_version.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.about_version.Location = new System.Drawing.Point(173, 69);
            this.about_version.Name = "about_version";
            this.about_version.Size = new System.Drawing.Size(70, 13);
            this.about_version.TabIndex = 9;
            this.about_version.Text = "Version 2.0.X";
            // 
            // about_translator
            // 
            this.about_translator.AutoSize = true;
            this.about_translator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.about_translator.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(197)))), ((int)(((byte)(82)))));
            this.about_translator.Location = new System.Drawing.Point(116, 146);
            this.about_translator.Name = "about_translator";
            this.about_translator.Size = new System.Drawing.Size(72, 16);
            this.about_translator.TabIndex = 10;
            this.about_translator.Text = "GalsaNex";
            // 
            // about_licence
            // 
            this.about_licence.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.about_licence.LinkColor = System.Drawing.SystemColors.ControlText;
            this.about_licence.Location = new System.Drawing.Point(12, 165);
            this.about_licence.Name = "about_licence";
            this.about_licence.Size = new System.Drawing.Size(241, 29);
            this.about_licence.TabIndex = 11;
            this.about_licence.TabStop = true;
            this.about_licence.Text = "Notepad X is released under GPL v3";
            this.about_licence.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.about_licence_LinkClicked);
            // 
            // About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(270, 232);
            this.Controls.Add(this.about_licence);
            this.Controls.Add(this.about_translator);
            this.Controls.Add(this.about_version);
            this.Controls.Add(this.about_donate);
            this.Controls.Add(this.about_close);
            this.Controls.Add(this.about_translation);
            this.Controls.Add(this.about_galsanex);
            this.Controls.Add(this.about_dev);
            this.Controls.Add(this.about_website);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.About_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
