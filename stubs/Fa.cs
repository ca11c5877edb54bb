// Stand-in for the Unity Farsi text helper: shapes Persian text for a left-to-right text renderer.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace System.Collections
{
    public static class Fa
    {
        // Each letter's presentation forms in a row: isolated, final, initial, medial (letters that
        // do not join the next one have only the first two).
        static readonly Dictionary<char, (int first, int count)> forms = Forms();

        static Dictionary<char, (int, int)> Forms()
        {
            var d = new Dictionary<char, (int, int)>();
            int cp = 0xFE80;
            foreach (char c in "ءآأؤإئابةتثجحخدذرزسشصضطظعغفقكلمنهوىي")
            {
                int n = c == 'ء' ? 1 : "آأؤإاةدذرزوى".IndexOf(c) >= 0 ? 2 : 4;
                d[c] = (cp, n);
                cp += n;
            }
            d['پ'] = (0xFB56, 4); d['چ'] = (0xFB7A, 4); d['ژ'] = (0xFB8A, 2);
            d['ک'] = (0xFB8E, 4); d['گ'] = (0xFB92, 4); d['ی'] = (0xFBFC, 4);
            d['ـ'] = ('ـ', 4); // the tatweel joins both sides and keeps its own shape
            return d;
        }

        public static string faConvert(this string text)
        {
            var digits = new string(text.Select(c => c >= '0' && c <= '9' ? (char)('۰' + c - '0') : c).ToArray());
            return string.Join("\n", digits.Split('\n').Select(line => Reorder(Shape(line))));
        }

        // The letter before or after i, passing over short vowels, which do not break joining.
        static char Near(string s, int i, int step)
        {
            for (i += step; i >= 0 && i < s.Length; i += step)
                if (s[i] < '\u064B' || s[i] > '\u0652') return s[i];
            return ' ';
        }

        static bool JoinsNext(char c) => forms.TryGetValue(c, out var f) && f.count == 4;
        static bool JoinsPrev(char c) => forms.TryGetValue(c, out var f) && f.count > 1;

        static string Shape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (!forms.TryGetValue(c, out var f)) { sb.Append(c); continue; }
                bool prev = JoinsPrev(c) && JoinsNext(Near(s, i, -1));
                int alef = c == 'ل' && i + 1 < s.Length ? "آأإا".IndexOf(s[i + 1]) : -1;
                if (alef >= 0)
                {
                    sb.Append((char)(0xFEF5 + 2 * alef + (prev ? 1 : 0)));
                    i++;
                    continue;
                }
                bool next = JoinsNext(c) && JoinsPrev(Near(s, i, 1));
                int form = prev && next ? 3 : prev ? 1 : next ? 2 : 0;
                sb.Append(c == 'ـ' ? c : (char)(f.first + form));
            }
            return sb.ToString();
        }

        static bool IsRtl(char c) => !char.IsDigit(c) && (c >= '\u0600' && c <= '\u06FF' || c >= '\uFB50' && c <= '\uFEFF');
        static bool IsLtr(char c) => char.IsDigit(c) || char.IsLetter(c) && !IsRtl(c);

        // Reverses the line, keeping each run of digits or Latin text (with what stands between
        // its characters) in its own order.
        static string Reorder(string s)
        {
            var sb = new StringBuilder();
            for (int i = s.Length - 1; i >= 0; i--)
            {
                if (!IsLtr(s[i])) { sb.Append(s[i]); continue; }
                int start = i;
                for (int k = i; k >= 0 && !IsRtl(s[k]); k--)
                    if (IsLtr(s[k])) start = k;
                sb.Append(s, start, i - start + 1);
                i = start;
            }
            return sb.ToString();
        }
    }
}
