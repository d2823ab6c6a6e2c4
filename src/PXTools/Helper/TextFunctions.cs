using System;

namespace PuntoExe.Patterns.PXTools.Helper
{
	public class TextFunctions
	{
		private TextFunctions()
		{
		}

		// Puts level tabs in front of each non-empty line of text.
		public static string Indent(string text, int level)
		{
			string tabs = new string('\t', level);
			string[] lines = text.Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				if (lines[i].Trim() != string.Empty)
					lines[i] = tabs + lines[i];
			}
			return string.Join("\n", lines);
		}
	}
}
