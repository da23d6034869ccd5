using System;
using System.Runtime.InteropServices;
using System.Text;

namespace IxtaBex
{
	/// <summary>
	/// Windows API calls used to find shell folders and to convert between long and short
	/// (8.3) path names.
	/// </summary>
	public class Win32API
	{
		/// <summary>
		/// The active window of the calling thread, or a null handle when there is none.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr GetActiveWindow();

		/// <summary>
		/// Shell folder and path name calls.
		/// </summary>
		public class Shell32
		{
			/// <summary>
			/// Gets the item id list of a special folder (a CSIDL value); returns 0 on success.
			/// </summary>
			[DllImport("shell32.dll")]
			public static extern int SHGetSpecialFolderLocation(IntPtr owner, int folder, out IntPtr idList);

			/// <summary>
			/// Writes the file system path of an item id list into path (at least MAX_PATH
			/// characters); returns 0 when there is no such path.
			/// </summary>
			[DllImport("shell32.dll", CharSet = CharSet.Ansi)]
			public static extern int SHGetPathFromIDList(IntPtr idList, StringBuilder path);

			/// <summary>
			/// Writes the short form of longPath into shortPath; returns its length, the size
			/// needed when the buffer is too small, or 0 on failure.
			/// </summary>
			[DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
			public static extern int GetShortPathName(string longPath, StringBuilder shortPath, int size);

			/// <summary>
			/// Writes the long form of shortPath into longPath; returns its length, the size
			/// needed when the buffer is too small, or 0 on failure.
			/// </summary>
			[DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
			public static extern int GetLongPathName(string shortPath, StringBuilder longPath, int size);
		}
	}
}
