using System;
using System.Text;

namespace IxtaBex
{
	/// <summary>
	/// String helpers shared by the table code.
	/// </summary>
	public class MsiLibrary
	{
		/// <summary>
		/// Replaces every occurrence of find in text, ignoring case. A null text or an empty find
		/// gives text back unchanged.
		/// </summary>
		public static string CReplace(string text, string find, string replaceWith)
		{
			if (text == null || find == null || find.Length == 0)
				return text;
			StringBuilder sb = new StringBuilder();
			int start = 0;
			int at;
			while ((at = text.IndexOf(find, start, StringComparison.OrdinalIgnoreCase)) >= 0)
			{
				sb.Append(text, start, at - start).Append(replaceWith);
				start = at + find.Length;
			}
			return sb.Append(text, start, text.Length - start).ToString();
		}

		/// <summary>
		/// The long name of a "short|long" file name, or the name itself when it has no long part.
		/// </summary>
		public static string GetLongFileName(string name)
		{
			if (name == null)
				return null;
			int bar = name.IndexOf('|');
			return bar >= 0 ? name.Substring(bar + 1) : name;
		}
	}

	/// <summary>
	/// The kinds of line in the output and error lists.
	/// </summary>
	public class ERROR_TYPE
	{
		public const int ERROR = 0;
		public const int WARNING = 1;
		public const int INFORMATION = 2;
	}

	/// <summary>
	/// Resource numbers of the Windows Installer runtimes inside setup.exe.
	/// </summary>
	public enum resid
	{
		msi = 101,
		msiw = 102
	}
}
