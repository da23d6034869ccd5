using System.Text;

namespace IxtaBex.ShellPathNameConvert
{
	/// <summary>
	/// Converts paths between their long and short (8.3) forms.
	/// </summary>
	public class Convert
	{
		private const int MAX_PATH = 260;

		/// <summary>
		/// The short form of the path, or "" when it cannot be had.
		/// </summary>
		public static string ToShortPathName(string longPath)
		{
			StringBuilder shortPath = new StringBuilder(MAX_PATH);
			int length = Win32API.Shell32.GetShortPathName(longPath, shortPath, MAX_PATH);
			if (length == 0 || length >= MAX_PATH)
				return "";
			return shortPath.ToString();
		}

		/// <summary>
		/// The long form of the path, or the path itself when it cannot be had (for example
		/// when it does not exist).
		/// </summary>
		public static string ToLongPathName(string shortPath)
		{
			StringBuilder longPath = new StringBuilder(MAX_PATH);
			int length = Win32API.Shell32.GetLongPathName(shortPath, longPath, MAX_PATH);
			if (length == 0 || length >= MAX_PATH)
				return shortPath;
			return longPath.ToString();
		}
	}
}
