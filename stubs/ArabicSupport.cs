// Stand-in for the ArabicSupport plug-in: joins Arabic letters into their contextual forms (Arabic Presentation
// Forms-B) and reverses the right-to-left runs for left-to-right drawing. Not the plug-in's code.
using System.Text;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		// Forms per letter U+0621..U+064A in Presentation Forms-B order from U+FE80: 1 hamza (no joining),
		// 2 joins only to the right (isolated, final), 4 joins both ways (isolated, final, initial, medial), 0 none.
		const string Forms = "122224242444442222444444440000004444444224";
		const string Alefs = "\u0622\u0623\u0625\u0627", Mirrors = "()[]{}<>";

		public static string Fix(string s) { return Fix(s, true, false); }

		public static string Fix(string s, bool showTashkeel, bool useHinduNumbers)
		{
			if (s == null)
				return s;
			string[] lines = s.Split('\n');
			for (int i = 0; i < lines.Length; i++)
				lines[i] = FixLine(lines[i], showTashkeel, useHinduNumbers);
			return string.Join("\n", lines);
		}

		static int FormCount(char c) { return c >= '\u0621' && c <= '\u064A' ? Forms[c - 0x621] - '0' : 0; }
		static bool JoinsNext(char c) { return FormCount(c) == 4 || c == '\u0640'; }
		static bool Arabic(char c) { return c >= '\u0600' && c < '\u0700' || c >= '\uFB50'; }
		static bool Mark(char c) { return c >= '\u064B' && c <= '\u065F' || c == '\u0670'; }
		static bool Ltr(char c) { return char.IsDigit(c) || char.IsLetter(c) && !Arabic(c); }

		static string FixLine(string line, bool showTashkeel, bool useHinduNumbers)
		{
			bool any = false;
			StringBuilder t = new StringBuilder();
			foreach (char c in line)
			{
				any |= Arabic(c);
				if (showTashkeel || !Mark(c))
					t.Append(useHinduNumbers && c >= '0' && c <= '9' ? (char)(c + 0x630) : c);
			}
			if (!any)
				return line;

			// Shape in logical order; marks are transparent to joining.
			StringBuilder o = new StringBuilder();
			for (int i = 0; i < t.Length; i++)
			{
				char c = t[i];
				int k = FormCount(c);
				if (k == 0)
				{
					o.Append(c);
					continue;
				}
				int p = i - 1, n = i + 1;
				while (p >= 0 && Mark(t[p])) p--;
				while (n < t.Length && Mark(t[n])) n++;
				char next = n < t.Length ? t[n] : ' ';
				bool joinPrev = k > 1 && p >= 0 && JoinsNext(t[p]);
				int alef = Alefs.IndexOf(next);
				if (c == '\u0644' && alef >= 0)
				{
					o.Append((char)(0xFEF5 + 2 * alef + (joinPrev ? 1 : 0)));
					o.Append(t.ToString(i + 1, n - i - 1));
					i = n;
					continue;
				}
				bool joinNext = k == 4 && (FormCount(next) > 1 || next == '\u0640');
				int iso = 0xFE80;
				for (int j = 0; j < c - 0x621; j++)
					iso += Forms[j] - '0';
				o.Append((char)(iso + (joinPrev ? (joinNext ? 3 : 1) : (joinNext ? 2 : 0))));
			}

			// Reverse for left-to-right drawing, keeping Latin/digit runs and letter+mark clusters in order.
			StringBuilder r = new StringBuilder();
			for (int e = o.Length; e > 0;)
			{
				int b = e - 1;
				if (Ltr(o[b]))
				{
					for (int m = b - 1; m >= 0 && (Ltr(o[m]) || !Arabic(o[m])); m--)
						if (Ltr(o[m]))
							b = m;
					r.Append(o.ToString(b, e - b));
				}
				else
				{
					while (b > 0 && Mark(o[b]))
						b--;
					int mi = Mirrors.IndexOf(o[b]);
					r.Append(mi < 0 ? o[b] : Mirrors[mi ^ 1]).Append(o.ToString(b + 1, e - b - 1));
				}
				e = b;
			}
			return r.ToString();
		}
	}
}
