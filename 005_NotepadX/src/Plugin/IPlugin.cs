/*
 * Declares four read-only descriptive strings and the Initialize and Dispose calls every plugin
 * implements.
 */
namespace Notepad_X.Plugin {

    public interface IPlugin {

        string Name { get; }
        string Description { get; }
        string Author { get; }
        string Version { get; }

        void Initialize();
        void Dispose();

    }
}
