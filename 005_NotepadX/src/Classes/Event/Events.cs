using System;
using System.Reflection;

namespace Notepad_X.Classes.Event
{
    public static class Events
    {
        /// <summary>
        /// The public Main handler named "handler_" + name ("save" gives handler_save), bound to
        /// the main window, or null when Main has no such handler.
        /// </summary>
        public static EventHandler AddHandler(string name)
        {
            MethodInfo method = typeof(Main).GetMethod("handler_" + name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase, null, new Type[] { typeof(object), typeof(EventArgs) }, null);
            if (method == null)
                return null;
            return (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Static.MainInstance, method);
        }
    }
}
