/*
 * Plugin entry point that the host loads. It reports fixed name, author, description and version
 * strings. On Initialize it makes sure GoogleTranslateAPI.dll sits in the Plugins folder under
 * Main.System_ROOT before creating the translator. When the DLL is missing, the user is asked
 * whether to download it: Yes shows a blocking download dialog and then continues, while No leaves
 * the plugin idle. start builds a piTranslator bound to Static.MainInstance, and Dispose tears it
 * down only if start ran.
 */
using System;
using Notepad_X.Plugin;
using Notepad_X;
using System.Windows.Forms;
using GoogleTranslatePlugin.Translate;
using Microsoft.Win32;
using System.IO;
using System.Runtime.CompilerServices;

namespace GoogleTranslatePlugin
{
    public class Application:IPlugin
    {
        /// <summary>
        /// Stays null when the user declined the download, and Dispose relies on that.
        /// </summary>
        piTranslator translator;
        #region IPlugin Members

        public string Description
        {
            get { return "Translate text using the Google translator"; }
        }

        public string Author
        {
            get { return "Plugin Author"; }
        }

        public string Name
        {
            get { return "Google Translate"; }
        }

        public string Version
        {
            get { return "0.6.0"; }
        }

        public void Initialize()
        {
            bool continue_success = true;
            if (!File.Exists(Main.System_ROOT + "//Plugins//GoogleTranslateAPI.dll"))
            {
                if (MessageBox.Show("GoogleTranslateAPI.dll is missing, Notepad X will try to download it automaticly contiue or you must fix it manually", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Download down = new Download("https://downloads.example/files/GoogleTranslateAPI.dll", Main.System_ROOT + "//Plugins//GoogleTranslateAPI.dll", "autoclose");
                    // ShowDialog blocks until the download window closes, so start below runs only
                    // afterwards.
                    down.ShowDialog();
                }
                else
                {
                    continue_success = false;
                }
            }
            if (continue_success == true)
            {
                start();
            }
        }

        /// <summary>
        /// piTranslator's fields use GoogleTranslateAPI.dll's types, so it is created and disposed
        /// apart from Initialize and Dispose: compiling those then needs no such type, and the
        /// check for the DLL runs first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void start()
        {
            translator = new piTranslator();
            translator.Initialize(Static.MainInstance);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void stop()
        {
            translator.Dispose();
        }

        public void Dispose()
        {
            // Skipping stop here keeps the translator's DLL-typed code from ever loading when
            // start never ran.
            if (translator != null)
            {
                stop();
            }
        }

        #endregion
    }
}
