using System;
using System.IO;
using System.Windows.Forms;

namespace IxtaBex
{
	/// <summary>
	/// Fills the file panel's view of the machine's folders.
	/// </summary>
	public class FileViewLibrary
	{
		/// <summary>
		/// Puts the roots in the tree: the drives, or on Linux "/" and the home folder. A node's
		/// FullPath is its folder's path, so the tree joins names with the system's separator;
		/// "/" is shown as "/." so that its folders' paths do not start with "//" (a network
		/// path).
		/// </summary>
		public static void ShowDrives(TreeView tree)
		{
			tree.Nodes.Clear();
			tree.PathSeparator = Path.DirectorySeparatorChar.ToString();
			string[] roots = Path.DirectorySeparatorChar == '/'
				? new string[] { "/.", Environment.GetFolderPath(Environment.SpecialFolder.Personal) }
				: Environment.GetLogicalDrives();
			foreach (string root in roots)
			{
				TreeNode node = new TreeNode(root.TrimEnd('\\'), 0, 0);
				node.Nodes.Add("");
				tree.Nodes.Add(node);
			}
		}

		/// <summary>
		/// Replaces the node's children with its folder's subfolders (hidden ones left out); a
		/// subfolder that has folders in turn gets an empty child so that it can be expanded.
		/// </summary>
		public static void FillFoldersInTree(TreeNode node)
		{
			node.Nodes.Clear();
			DirectoryInfo[] dirs = new DirectoryInfo(node.FullPath).GetDirectories();
			Array.Sort(dirs, delegate(DirectoryInfo a, DirectoryInfo b) { return string.Compare(a.Name, b.Name, true); });
			foreach (DirectoryInfo dir in dirs)
			{
				if ((dir.Attributes & FileAttributes.Hidden) != 0)
					continue;
				TreeNode child = new TreeNode(dir.Name, 1, 2);
				try
				{
					if (dir.GetDirectories().Length > 0)
						child.Nodes.Add("");
				}
				catch (UnauthorizedAccessException)
				{
				}
				node.Nodes.Add(child);
			}
		}

		/// <summary>
		/// Sorts the files by name, type (extension), size or date.
		/// </summary>
		public static void Sort(FileInfo[] files, ESort order)
		{
			Array.Sort(files, delegate(FileInfo a, FileInfo b)
			{
				switch (order)
				{
					case ESort.ByType:
						return string.Compare(a.Extension, b.Extension, true);
					case ESort.BySize:
						return a.Length.CompareTo(b.Length);
					case ESort.ByDate:
						return a.LastWriteTime.CompareTo(b.LastWriteTime);
				}
				return string.Compare(a.Name, b.Name, true);
			});
		}
	}
}
