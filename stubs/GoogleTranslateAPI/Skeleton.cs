// Stand-in for the Google Translate API library: compile skeleton only.
namespace Google.API.Translate
{
    public enum Language { Unknown, English, French }
    public static class Translator { public static string Translate(string text, Language from, Language to) { return text; } }
}
