using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Notepad_X;
using Notepad_X.Classes;
using SideBarPlugin;
using System.Xml;

namespace SnippetsSidebarPlugin
{
	/// <summary>
	/// Class Snippets
	/// </summary>
	public class Snippets : UserControl
	{
	    Main main = Static.MainInstance;
		private System.ComponentModel.IContainer components;
		
		private ListView SnippetList;
		
		private Panel ControlsPanel;
		
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem menu_remove;
		private ToolStripMenuItem menu_select;
		
		/// <summary>
		/// path to snippets.xml
		/// </summary>
		private string SnippetsPath = Main.System_ROOT + "/Plugins/Snippets.xml";
		
		
		// constructor
		public Snippets()
		{
			InitializeComponent();
			// Loads now rather than only when the panel is first shown, so that the list saved on
			// exit holds the file's snippets even when the panel was never shown.
			Snippets_Load(this, EventArgs.Empty);
		}
		
		// adds a new item to the listView
		/// <param name="Data"> item data</param>
		public void addNewItem(string Data)
		{
			ListViewItem item = new ListViewItem();
			// Line breaks are dropped so the label stays on one line.
			string text = Data.Replace("\n", "").Replace("\r", "");
			// A 30-character snippet shows as its first 22 characters plus "...", 25 in all; 25
			// characters or fewer show unchanged.
			if (text.Length > 25)
			{
				text = text.Substring(0, 22) + "...";
			}
			item.Text = text;
			// SubItems[1] keeps the full snippet while Text is only the label; saving and
			// inserting both read SubItems[1], so this index must stay.
			item.SubItems.Add(Data);
			item.ToolTipText = Data;
			SnippetList.Items.Add(item);
		}
		
		// add selected item to form
		/// <summary>
		/// Adds the Selected Item to the active form
		/// </summary>
		public void AddSelectedItemToForm()
		{
		    // -1 means no document tab is selected.
		    int selected_tab = main.get_selectedID();
            if (selected_tab != -1 && SnippetList.SelectedItems.Count > 0)
            {
                string Data = SnippetList.SelectedItems[0].SubItems[1].Text;
                int position = main.Documents[selected_tab].text_box.ActiveTextAreaControl.Caret.Offset;
                main.Documents[selected_tab].text_box.Document.Insert(position, Data);
            }
		}
		//==========================================
		/// <summary>
		/// Snippets list - drag over
		/// </summary>
		void SnippetList_DragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Copy;
		}
		
		/// <summary>
		/// Snippets list - drag drop
		/// </summary>
		void SnippetList_DragDrop(object sender, DragEventArgs e)
		{
			// Only string data is taken; other formats give null and are ignored.
			string data = (string) e.Data.GetData(typeof(string));
			if (data != null)
			{
				addNewItem(data);
			}
			e.Effect = DragDropEffects.None;
		}
		
		/// <summary>
		/// Save Snippets
		/// </summary>
		public void SaveSnippets()
		{
			// Rewrites the whole file from the list, in list order.
			XmlTextWriter doc = new XmlTextWriter(SnippetsPath, System.Text.Encoding.UTF8);
			try
			{
				doc.Formatting = Formatting.Indented; // Indented - LF + TAB, None - only LF
				doc.WriteStartElement("NotepadX");
				doc.WriteStartElement("Snippets");
				
				foreach (ListViewItem item in SnippetList.Items)
				{
					doc.WriteStartElement("Snippet");
					// CDATA keeps the text as written, and loading reads it back through InnerText.
					// One section cannot hold "]]>", so the text is cut after each "]]" and the
					// sections, written one after another, join again on loading.
					string[] parts = item.SubItems[1].Text.Split(new string[] { "]]>" }, StringSplitOptions.None);
					for (int i = 0; i < parts.Length; i++)
						doc.WriteCData((i > 0 ? ">" : "") + parts[i] + (i < parts.Length - 1 ? "]]" : ""));
					doc.WriteEndElement(); // end Snippet
				}
				
				doc.WriteEndElement(); // end Snippets
				doc.WriteEndElement(); // end NotepadX
			}
			finally
			{
				doc.Close();
			}
		}
		
		/// <summary>
		/// Load Snippets On Startup
		/// </summary>
		void Snippets_Load(object sender, EventArgs e)
		{
			// Clearing first keeps a second load from duplicating items.
			SnippetList.Items.Clear();
			if (File.Exists(SnippetsPath))
			{
				XmlDocument doc = new XmlDocument();
				// External references in the file are not resolved.
				doc.XmlResolver = null;
				doc.Load(SnippetsPath);
				XmlNodeList snippets = doc.GetElementsByTagName("Snippets");
				// With zero or several Snippets elements nothing is loaded.
				if (snippets.Count == 1)
				{
					// Every child of Snippets is cast to XmlElement, so any other node type there
					// fails the cast.
					foreach(XmlElement xml_node in snippets[0].ChildNodes)
					{
						addNewItem(xml_node.InnerText);
					}
				}
			}
			menu_select.Text = Main.app_language.GetString(Strings.Select);
			menu_remove.Text = Main.app_language.GetString(Strings.Remove);
		}
		
		/// <summary>
		/// Delete Snippets Menu Item Click.
		/// </summary>
		void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (SnippetList.SelectedItems.Count > 0)
			{
				// MultiSelect is off, so at most one item is selected.
				SnippetList.Items.Remove(SnippetList.SelectedItems[0]);
			}
		}
		
		/// <summary>
		/// Add Snippet Menu Item Click.
		/// </summary>
		void addToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AddSelectedItemToForm();
		}
		
		/// <summary>
		/// Snippets ListView Mouse Double click event
		/// </summary>
		void SnippetList_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (SnippetList.SelectedItems.Count > 0)
			{
				AddSelectedItemToForm();
			}
		}
			
		/// <summary>
		/// Clean Up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
	        {
	            if (components != null)
	            {
	                components.Dispose();
	            }
	        }
	        base.Dispose(disposing);
		}
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SnippetList = new System.Windows.Forms.ListView();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menu_select = new System.Windows.Forms.ToolStripMenuItem();
			this.menu_remove = new System.Windows.Forms.ToolStripMenuItem();
			this.ControlsPanel = new System.Windows.Forms.Panel();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// SnippetList
			// 
			this.SnippetList.Alignment = System.Windows.Forms.ListViewAlignment.Left;
			this.SnippetList.AllowDrop = true;
			this.SnippetList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.SnippetList.ContextMenuStrip = this.contextMenuStrip1;
			this.SnippetList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SnippetList.FullRowSelect = true;
			this.SnippetList.HideSelection = false;
			this.SnippetList.LabelWrap = false;
			this.SnippetList.Location = new System.Drawing.Point(0, 0);
			this.SnippetList.MultiSelect = false;
			this.SnippetList.Name = "SnippetList";
			this.SnippetList.ShowItemToolTips = true;
			this.SnippetList.Size = new System.Drawing.Size(170, 282);
			this.SnippetList.TabIndex = 0;
			this.SnippetList.UseCompatibleStateImageBehavior = false;
			this.SnippetList.View = System.Windows.Forms.View.List;
			this.SnippetList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SnippetList_MouseDoubleClick);
			this.SnippetList.DragDrop += new System.Windows.Forms.DragEventHandler(this.SnippetList_DragDrop);
			this.SnippetList.DragOver += new System.Windows.Forms.DragEventHandler(this.SnippetList_DragOver);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.menu_select,
									this.menu_remove});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(115, 48);
			// 
			// menu_select
			// 
			this.menu_select.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
			this.menu_select.Name = "menu_select";
			this.menu_select.Size = new System.Drawing.Size(114, 22);
			this.menu_select.Text = "Select";
			this.menu_select.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
			// 
			// menu_remove
			// 
			this.menu_remove.Name = "menu_remove";
			this.menu_remove.Size = new System.Drawing.Size(114, 22);
			this.menu_remove.Text = "remove";
			this.menu_remove.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// ControlsPanel
			// 
			this.ControlsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ControlsPanel.Location = new System.Drawing.Point(0, 282);
			this.ControlsPanel.Name = "ControlsPanel";
			this.ControlsPanel.Size = new System.Drawing.Size(170, 18);
			this.ControlsPanel.TabIndex = 1;
			this.ControlsPanel.Visible = false;
			// 
			// Snippets
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.SnippetList);
			this.Controls.Add(this.ControlsPanel);
			this.Name = "Snippets";
			this.Size = new System.Drawing.Size(170, 300);
			this.Load += new System.EventHandler(this.Snippets_Load);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
