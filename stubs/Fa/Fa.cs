// Small working replacement of the outside Persian text helper (static class Fa in
// System.Collections): it shapes Arabic-script letters into their presentation forms and lays a line
// out left to right for a renderer without bidi support.
using System.Collections.Generic;
using System.Text;

namespace System.Collections
{
    public static class Fa
    {
        // Letter to its isolated presentation form and how many forms follow it: 2 for a letter that
        // joins only the one before it (isolated, final), 4 for one that joins both sides
        // (isolated, final, initial, medial).
        static readonly Dictionary<char, (int form, int count)> letters = new Dictionary<char, (int, int)>
        {
            ['\u0621'] = (0xFE80, 1), ['\u0622'] = (0xFE81, 2), ['\u0623'] = (0xFE83, 2), ['\u0624'] = (0xFE85, 2),
            ['\u0625'] = (0xFE87, 2), ['\u0626'] = (0xFE89, 4), ['\u0627'] = (0xFE8D, 2), ['\u0628'] = (0xFE8F, 4),
            ['\u0629'] = (0xFE93, 2), ['\u062A'] = (0xFE95, 4), ['\u062B'] = (0xFE99, 4), ['\u062C'] = (0xFE9D, 4),
            ['\u062D'] = (0xFEA1, 4), ['\u062E'] = (0xFEA5, 4), ['\u062F'] = (0xFEA9, 2), ['\u0630'] = (0xFEAB, 2),
            ['\u0631'] = (0xFEAD, 2), ['\u0632'] = (0xFEAF, 2), ['\u0633'] = (0xFEB1, 4), ['\u0634'] = (0xFEB5, 4),
            ['\u0635'] = (0xFEB9, 4), ['\u0636'] = (0xFEBD, 4), ['\u0637'] = (0xFEC1, 4), ['\u0638'] = (0xFEC5, 4),
            ['\u0639'] = (0xFEC9, 4), ['\u063A'] = (0xFECD, 4), ['\u0641'] = (0xFED1, 4), ['\u0642'] = (0xFED5, 4),
            ['\u0643'] = (0xFED9, 4), ['\u0644'] = (0xFEDD, 4), ['\u0645'] = (0xFEE1, 4), ['\u0646'] = (0xFEE5, 4),
            ['\u0647'] = (0xFEE9, 4), ['\u0648'] = (0xFEED, 2), ['\u0649'] = (0xFEEF, 2), ['\u064A'] = (0xFEF1, 4),
            ['\u067E'] = (0xFB56, 4), ['\u0686'] = (0xFB7A, 4), ['\u0698'] = (0xFB8A, 2), ['\u06A9'] = (0xFB8E, 4),
            ['\u06AF'] = (0xFB92, 4), ['\u06CC'] = (0xFBFC, 4),
        };

        static bool JoinsNext(char c) => letters.TryGetValue(c, out var l) && l.count == 4;
        static bool JoinsPrevious(char c) => letters.TryGetValue(c, out var l) && l.count > 1;
        static bool RightToLeft(char c) => (c >= '\u0600' && c <= '\u06FF') || (c >= '\uFB50' && c <= '\uFEFF');
        /// <summary>A letter or digit of either direction; a space or punctuation is not.</summary>
        static bool Strong(char c) => RightToLeft(c) || char.IsLetterOrDigit(c);

        /// <summary>Each line converted on its own, kept in order and joined by "\n".</summary>
        public static string faConvert(string text)
        {
            string[] lines = text.Split('\n');
            for (int i = 0; i < lines.Length; i++) lines[i] = faConvertLine(lines[i]);
            return string.Join("\n", lines);
        }

        /// <summary>
        /// Shapes the letters (lam before alef becomes the lam-alef ligature), then lays the line out
        /// right to left: a number or Latin run keeps its order, and a space or punctuation takes the
        /// right-to-left direction unless it stands between two such runs.
        /// </summary>
        public static string faConvertLine(string line)
        {
            var shaped = new StringBuilder(line.Length);
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (!letters.TryGetValue(c, out var l)) { shaped.Append(c); continue; }
                bool before = i > 0 && JoinsNext(line[i - 1]) && JoinsPrevious(c);
                if (c == '\u0644' && i + 1 < line.Length && line[i + 1] == '\u0627')
                {
                    shaped.Append(before ? '\uFEFC' : '\uFEFB');
                    i++;
                    continue;
                }
                bool after = i + 1 < line.Length && l.count == 4 && JoinsPrevious(line[i + 1]);
                int offset = before && after ? 3 : after ? 2 : before ? 1 : 0;
                shaped.Append((char)(l.form + Math.Min(offset, l.count - 1)));
            }
            var rtl = new bool[shaped.Length];
            for (int i = 0; i < shaped.Length; i++)
            {
                int p = i, n = i;
                while (p >= 0 && !Strong(shaped[p])) p--;
                while (n < shaped.Length && !Strong(shaped[n])) n++;
                rtl[i] = p < 0 || n == shaped.Length || RightToLeft(shaped[p]) || RightToLeft(shaped[n]);
            }
            var result = new StringBuilder(line.Length);
            int end = shaped.Length;
            while (end > 0)
            {
                int start = end - 1;
                while (start > 0 && rtl[start - 1] == rtl[end - 1]) start--;
                if (rtl[end - 1])
                    for (int k = end - 1; k >= start; k--) result.Append(shaped[k]);
                else
                    result.Append(shaped, start, end - start);
                end = start;
            }
            return result.ToString();
        }
    }
}
