/*
 * Adds an import button to the icons group of the host editor's options dialog. Clicking it checks
 * for DotNetZip.dll in the plugins folder and offers to download it if absent. It then lets the
 * user pick a .pack archive, unzips it into the icons folder and refreshes the icon list.
 * Initialize must run before Dispose, which uses the main instance and button it sets.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Ionic.Zip;

namespace IconPackImportPlugin
{
    public class Program : Notepad_X.Plugin.IPlugin
    {
		private Notepad_X.Main main;
		private Button button;
		
		public string Name
		{
			get {
					return "Icon Pack Import Plugin";
				}
		}

		public string Author
		{
			get {
					return "PluginAuthor";
				}
		}

		public string Description
		{
			get {
					return "This plugin creates an import button at the Icons Options Panel";
				}
		}

		public string Version
		{
			get {
					return "1";
				}
		}
		
        public void Initialize()
        {
            main = Notepad_X.Static.MainInstance;
			button = new Button();
			main.Options_Dialog.tab_i.Controls["i_group"].Controls.Add(button);
			button.Location = new Point(332,19);
			button.Size = new Size(102,24);
			button.TextAlign=ContentAlignment.MiddleRight;
			button.Click+=new EventHandler(handler_button);
			button.ImageAlign=ContentAlignment.TopLeft;
			// Caption and image are set on each dialog load, not here, so they follow the current
			// language and the host's add button.
			main.Options_Dialog.Load+=new EventHandler(OptionsLoad);
		} 
		
		private void OptionsLoad(object sender, EventArgs e)
        {
			button.Text=Notepad_X.Main.app_language.strings["Add"].ToString();
			button.Image=((Button)main.Options_Dialog.tab_tl.Controls["tl_group"].Controls["tl_add"]).Image;		
		}
		private void handler_button(object sender, EventArgs e)
        {
			bool ok=true;
			if (!File.Exists(Application.StartupPath + "//Plugins//DotNetZip.dll"))
			{
				if (MessageBox.Show("DotNetZip.dll is missing, Notepad X will try to download it automaticly contiue or you must fix it manually",""
				,MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					Notepad_X.Download Download1 = new Notepad_X.Download("https://downloads.example/files/DotNetZip.dll"
					,Application.StartupPath + "//Plugins//DotNetZip.dll","autoclose");
					// ShowDialog is modal, so extraction below starts only after the download
					// window closes.
					Download1.ShowDialog(null);
				}
				else
				{ok=false;}
			}
			if (ok==true)
			{
				extract extract1 = new extract();
				// Runs after the constructor returns, whether or not an archive was chosen.
				main.Options_Dialog.icons_fill();
			}
		}

		public void Dispose()
		{
			// A new delegate with the same target and method compares equal, so this detaches the
			// handler added in Initialize.
			button.Click-=new EventHandler(handler_button);
			main.Options_Dialog.tab_i.Controls["i_group"].Controls.Remove(button);
			main.Options_Dialog.Load-=new EventHandler(OptionsLoad);
		}

        static void Main(string[] args)
        {}
		
    }
	
	// DotNetZip is used only in this class, so handler_button runs before DotNetZip.dll is
	// needed and can download it first.
	class extract
	{
		/// <summary>
		/// All the work happens in the constructor: pick, read and extract.
		/// </summary>
		public extract()
		{
			OpenFileDialog F = new OpenFileDialog();
			F.Filter = "PackFiles (*.pack)|*.pack";
			if (F.ShowDialog() == DialogResult.OK)
			{
				try
				{
					using (ZipFile zip = ZipFile.Read(F.FileName))
						zip.ExtractAll(Notepad_X.Main.System_ROOT + "/Icons/", ExtractExistingFileAction.OverwriteSilently);
				}
				catch (Exception e)
				{
					// Any read or extract error is shown to the user and not rethrown.
					MessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
	}

}
