using System.IO;

namespace IxtaBex
{
	/// <summary>
	/// File system questions of the file panel.
	/// </summary>
	public class MelnevoIO
	{
		/// <summary>
		/// True when path names a folder rather than a file.
		/// </summary>
		public static bool IsFolder(string path)
		{
			return Directory.Exists(path);
		}
	}
}
