using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using Notepad_X.Classes;

namespace Notepad_X
{
    /// <summary>
    /// Downloads url to path when it loads, showing the progress. With mode "autoclose" it closes
    /// itself once the file is in; when the download fails it shows the error and closes.
    /// </summary>
    public class Download : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label download_label;
        private System.Windows.Forms.ProgressBar download_progress;

        string url, path, mode;

        public Download(string url, string path, string mode)
        {
            this.url = url;
            this.path = path;
            this.mode = mode;
            InitializeComponent();
        }

        private void Download_Load(object sender, EventArgs e)
        {
            Text = Main.app_language[Strings.Download];
            download_label.Text = url;
            WebClient client = new WebClient();
            // Both events come back on this form's thread, so they may touch its controls.
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(handler_progress);
            client.DownloadFileCompleted += new AsyncCompletedEventHandler(handler_completed);
            client.DownloadFileAsync(new Uri(url), path);
        }

        private void handler_progress(object sender, DownloadProgressChangedEventArgs e)
        {
            download_progress.Value = e.ProgressPercentage;
        }

        private void handler_completed(object sender, AsyncCompletedEventArgs e)
        {
            ((WebClient)sender).Dispose();
            if (e.Error != null)
            {
                // The file was created when the download began; left behind, it would pass the
                // plug-ins' check that their DLL exists.
                System.IO.File.Delete(path);
                MessageBox.Show(e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            download_progress.Value = 100;
            if (mode == "autoclose")
                Close();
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
            this.download_label = new System.Windows.Forms.Label();
            this.download_progress = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // download_label
            // 
            this.download_label.AutoEllipsis = true;
            this.download_label.Location = new System.Drawing.Point(12, 9);
            this.download_label.Name = "download_label";
            this.download_label.Size = new System.Drawing.Size(310, 13);
            this.download_label.TabIndex = 0;
            // 
            // download_progress
            // 
            this.download_progress.Location = new System.Drawing.Point(12, 29);
            this.download_progress.Name = "download_progress";
            this.download_progress.Size = new System.Drawing.Size(310, 23);
            this.download_progress.TabIndex = 1;
            // 
            // Download
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 64);
            this.Controls.Add(this.download_progress);
            this.Controls.Add(this.download_label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Download";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download";
            this.Load += new System.EventHandler(this.Download_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
