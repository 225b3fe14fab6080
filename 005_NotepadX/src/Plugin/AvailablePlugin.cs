/*
 * Pairs an IPlugin instance with an assembly path string, exposed as two read-write properties
 * that store whatever is assigned, without checks.
 */
namespace Notepad_X.Plugin
{
    public class AvailablePlugin
    {
        /// <summary>
        /// Remains null until Instance is set.
        /// </summary>
        private IPlugin myInstance = null;

        private string myAssemblyPath = "";

        public IPlugin Instance
        {
            get
            {
                return myInstance;
            }

            set
            {
                myInstance = value;
            }
        }

        public string AssemblyPath
        {
            get
            {
                return myAssemblyPath;
            }

            set
            {
                myAssemblyPath = value;
            }
        }
    }
}
