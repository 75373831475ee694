using System;
using System.Text.RegularExpressions;

namespace PAtch
{
	class DOSfilter
	{
		Regex expr;
		char[] escaped_chars = { '.', '$', '^', '{', '[', '(', ')', '+', '\\' };
		
		public DOSfilter(string dos_filter)
		{
			string dos = dos_filter;
			int i = 0;
			// escape chars that means something in regexp
			while ((i = dos.IndexOfAny(escaped_chars, i)) != -1)
			{
				dos = dos.Insert(i, "\\");
				// Step past both the inserted backslash and the escaped character, so a backslash
				// is not found and escaped again endlessly.
				i += 2;
			}
			
			// figure out where each substring begins and ends
			i = 0;
			do
			{
				int j = i;
				// find first non-white character
				while (j < dos.Length && dos[j] == ' ') j++;
				dos = dos.Remove(i, j - i);
			
				// find first | (or end of string)
				i = dos.IndexOf('|', i);
				if (i == -1) i = dos.Length;
				
				// walk backwards till first non-white char
				j = i - 1;
				while (j >= 0 && dos[j] == ' ') j--;
				// Drop the spaces before the bar or the end, so " *.txt | *.doc " becomes
				// "*.txt|*.doc".
				dos = dos.Remove(j + 1, i - j - 1);
				// After trimming, j + 1 is the bar, so j + 2 is where the next pattern starts.
				i = j + 2;
			}
			while (i < dos.Length);
			
			// add parantheses and replace | with )|(, pretty clever eh?
			// remove quotes
			dos = dos.Replace("\"", "");
			// surround with paranteses
			dos = '(' + dos.Replace("|", ")|(") + ')';

			// replace dos-wildcards with regexp-wildcards
			dos = dos.Replace("?", ".");
			// A star matches any run of characters, including none.
			dos = dos.Replace("*",".*");

			// if !dos.empty() -> compile it into regexp matching the whole name
			expr = (dos.Length > 2? new Regex("^(" + dos + ")$", RegexOptions.IgnoreCase) : null);
		}

		// determines if file name is is in files-list
		public bool Match(string fn)
		{
			// matches everything if no files list has been set
			return (expr == null? true : expr.Match(fn).Success);
		}
	}
}
