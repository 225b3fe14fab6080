namespace Notepad_X.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Notepad_X.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap page_green {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("page_green")));
            }
        }

        internal static System.Drawing.Bitmap page_red {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("page_red")));
            }
        }
    }
}
