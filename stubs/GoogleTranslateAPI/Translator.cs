// Stand-in for the Google Translate API library (GoogleTranslateAPI.dll), whose web service
// cannot be reached from here. It translates word by word from the small glossary below and
// leaves a word it does not know as it is.
using System.Text.RegularExpressions;

namespace Google.API.Translate
{
    /// <summary>
    /// Unknown, the default value, means no language chosen yet.
    /// </summary>
    public enum Language { Unknown, English, French, German, Spanish, Italian }

    public static class Translator
    {
        // One word a row, in the order of Language after Unknown; a word found in several rows
        // takes the first.
        static readonly string[] Glossary = {
            "hello bonjour hallo hola ciao",
            "goodbye adieu tschüss adiós addio",
            "yes oui ja sí sì",
            "no non nein no no",
            "thanks merci danke gracias grazie",
            "good bon gut bueno buono",
            "morning matin morgen mañana mattina",
            "day jour tag día giorno",
            "night nuit nacht noche notte",
            "friend ami freund amigo amico",
            "house maison haus casa casa",
            "water eau wasser agua acqua",
            "bread pain brot pan pane",
            "cat chat katze gato gatto",
            "dog chien hund perro cane",
            "book livre buch libro libro",
            "world monde welt mundo mondo",
            "sun soleil sonne sol sole",
            "moon lune mond luna luna",
            "tree arbre baum árbol albero",
            "man homme mann hombre uomo",
            "woman femme frau mujer donna",
            "child enfant kind niño bambino",
            "love amour liebe amor amore",
            "time temps zeit tiempo tempo",
            "city ville stadt ciudad città",
            "car voiture auto coche macchina",
            "red rouge rot rojo rosso",
            "blue bleu blau azul blu",
            "green vert grün verde verde",
            "big grand groß grande grande",
            "small petit klein pequeño piccolo",
            "new nouveau neu nuevo nuovo",
            "old vieux alt viejo vecchio",
            "two deux zwei dos due",
            "three trois drei tres tre",
            "the le der el il",
            "a un ein un un",
            "and et und y e",
            "is est ist es è",
            "i je ich yo io",
            "you tu du tú tu",
            "we nous wir nosotros noi",
            "my mon mein mi mio",
            "with avec mit con con",
            "of de von de di",
        };

        /// <summary>
        /// Replaces each word found in the glossary under from with its word under to, keeping
        /// the case of its first letter and everything between the words; with either language
        /// not chosen the text comes back as it is.
        /// </summary>
        public static string Translate(string text, Language from, Language to)
        {
            if (from == Language.Unknown || to == Language.Unknown)
                return text;
            return Regex.Replace(text, @"\p{L}+", match =>
            {
                string word = match.Value.ToLowerInvariant();
                foreach (string row in Glossary)
                {
                    string[] words = row.Split(' ');
                    if (words[(int)from - 1] == word)
                    {
                        string found = words[(int)to - 1];
                        return char.IsUpper(match.Value[0]) ? char.ToUpperInvariant(found[0]) + found.Substring(1) : found;
                    }
                }
                return match.Value;
            });
        }
    }
}
