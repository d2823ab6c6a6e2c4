using System;

namespace PuntoExe.Patterns.PXTools.Helper
{
	public class CommandCode
	{
		private CommandCode()
		{
		}

		/// <summary>
		/// Replaces each line of code that holds only the command (any case) by the replacement;
		/// returns whether any line was replaced.
		/// </summary>
		public static bool Parse(string code, string command, string replacement, ref string parsed)
		{
			bool replaced = false;
			string[] lines = code.Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				if (string.Compare(lines[i].Trim(), command, true) == 0)
				{
					lines[i] = replacement;
					replaced = true;
				}
			}
			parsed = string.Join("\n", lines);
			return replaced;
		}
	}
}
