using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IxtaBex
{
	/// <summary>
	/// Keeps one icon per file type in a small and a large image list, as a file list shows them.
	/// </summary>
	public class IconListManager
	{
		private ImageList small;
		private ImageList large;
		private Hashtable indexes = new Hashtable();

		public IconListManager(ImageList small, ImageList large)
		{
			this.small = small;
			this.large = large;
		}

		/// <summary>
		/// The image index of the file's icon, added to both lists for the first file of its type
		/// (programs and icons each have their own).
		/// </summary>
		public int AddFileIcon(string path)
		{
			string ext = Path.GetExtension(path).ToLower();
			string key = ext == ".exe" || ext == ".ico" ? path : ext;
			if (indexes.Contains(key))
				return (int)indexes[key];
			Icon icon = Icon.ExtractAssociatedIcon(path);
			small.Images.Add(icon);
			large.Images.Add(icon);
			indexes[key] = small.Images.Count - 1;
			return small.Images.Count - 1;
		}
	}
}
