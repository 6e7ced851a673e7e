// Replacement for the outside ArabicSupport library, which no package registry serves; written
// from its callers. Fix turns Arabic letters into their contextual presentation forms (isolated,
// initial, medial, final; lam with alef as one ligature) and reverses the string, so that a
// left-to-right text mesh shows it in order. Text with no Arabic comes back unchanged.
using System;
using System.Linq;
using System.Text;

namespace ArabicSupport {

	public static class ArabicFixer {
		// Joining type of U+0621..U+064A: N none, R joins the letter before only, D both sides,
		// T tatweel (joins, no forms), X not a letter. Forms of each letter follow one another from
		// U+FE80 on: one for N, two for R (isolated, final), four for D (and initial, medial).
		const string Types = "NRRRRDRDRDDDDDRRRRDDDDDDDDXXXXXTDDDDDDDRRD";

		static char Type(char c) { return c >= '\u0621' && c <= '\u064A' ? Types[c - 0x0621] : 'X'; }
		static bool Transparent(char c) { return c >= '\u064B' && c <= '\u065F' || c == '\u0670'; }
		static bool IsAlef(char c) { return c == '\u0622' || c == '\u0623' || c == '\u0625' || c == '\u0627'; }

		static int FirstForm(char c) {
			int f = 0xFE80;
			for (int i = 0; i < c - 0x0621; i++) f += Types[i] == 'R' ? 2 : Types[i] == 'D' ? 4 : Types[i] == 'N' ? 1 : 0;
			return f;
		}

		/// <summary>The next letter in logical order, skipping marks, or '\0'.</summary>
		static char Neighbour(string s, int i, int step) {
			for (i += step; i >= 0 && i < s.Length; i += step) if (!Transparent(s[i])) return s[i];
			return '\0';
		}

		public static string Fix(string str) {
			if (str == null || str.All(c => Type(c) == 'X')) return str;
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < str.Length; i++) {
				char c = str[i], t = Type(c);
				if (t == 'X' || t == 'T') { b.Append(c); continue; }
				char prev = Neighbour(str, i, -1), next = Neighbour(str, i, 1);
				bool joinsBefore = t != 'N' && (Type(prev) == 'D' || Type(prev) == 'T');
				if (c == '\u0644' && IsAlef(next)) {
					int lig = next == '\u0622' ? 0xFEF5 : next == '\u0623' ? 0xFEF7 : next == '\u0625' ? 0xFEF9 : 0xFEFB;
					b.Append((char)(lig + (joinsBefore ? 1 : 0)));
					i = str.IndexOf(next, i + 1);
					continue;
				}
				char tn = Type(next);
				bool joinsAfter = t == 'D' && (tn == 'D' || tn == 'R' || tn == 'T');
				int form = joinsBefore ? (joinsAfter ? 3 : 1) : (joinsAfter ? 2 : 0);
				b.Append((char)(FirstForm(c) + form));
			}
			char[] r = b.ToString().ToCharArray();
			Array.Reverse(r);
			return new string(r);
		}
	}
}
