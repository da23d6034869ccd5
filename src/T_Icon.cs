using System;
using System.Data;
using System.Drawing;
using System.IO;
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Icon.
	/// </summary>
	public class T_Icon : Table
	{
		public T_Icon(bool hasChanges) : base("Icon")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Name", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Data", typeof(object), -1, false, false));
				setPrimaryKeys(1);
			}
		}
	
		/// <summary>
		/// Adds an Icon row whose data is read from fileName when the package is saved; the key is
		/// the file name, numbered before its extension when taken, since shortcut icons must keep
		/// the .exe or .ico ending.
		/// </summary>
		public string CreateNewIcon(string fileName)
		{
			string ext = Path.GetExtension(fileName);
			string stem = CreateKeyValue(Path.GetFileNameWithoutExtension(fileName));
			string key = stem + ext;
			for (int i = 1; getDataRow(key) != null; i++)
				key = stem + i + ext;
			Rows.Add(new object[] { key, fileName });
			return key;
		}

		/// <summary>
		/// The index-th icon of an .exe or .dll, or the image of an .ico, .png or .bmp file.
		/// </summary>
		public static Image GetImageFromFile(string fileName, int index)
		{
			byte[] data = File.ReadAllBytes(fileName);
			byte[] ico = data.Length > 64 && data[0] == 'M' && data[1] == 'Z' ? IconFromPE(data, index) : null;
			if (ico == null && data.Length > 4 && data[0] == 0 && data[1] == 0 && data[2] == 1 && data[3] == 0)
				ico = data;
			if (ico != null)
				return new Icon(new MemoryStream(ico)).ToBitmap();
			return Image.FromStream(new MemoryStream(data));
		}

		/// <summary>
		/// The icon group that is the index-th RT_GROUP_ICON resource of a PE file, as .ico bytes,
		/// or null when the file has none.
		/// </summary>
		private static byte[] IconFromPE(byte[] pe, int index)
		{
			try
			{
				int header = BitConverter.ToInt32(pe, 0x3C);
				if (BitConverter.ToUInt32(pe, header) != 0x4550)
					return null;
				int sections = BitConverter.ToUInt16(pe, header + 6);
				int optional = header + 24;
				int firstSection = optional + BitConverter.ToUInt16(pe, header + 20);
				// The resource directory is entry 2 of the data directories (PE32 or PE32+).
				int rsrcRva = BitConverter.ToInt32(pe, optional + (BitConverter.ToUInt16(pe, optional) == 0x20b ? 128 : 112));
				int rsrc = RvaToOffset(pe, firstSection, sections, rsrcRva);
				if (rsrcRva == 0 || rsrc < 0)
					return null;
				int group = ResourceData(pe, rsrc, 14, -1, index);
				if (group < 0)
					return null;
				int groupAt = RvaToOffset(pe, firstSection, sections, BitConverter.ToInt32(pe, group));
				int count = BitConverter.ToUInt16(pe, groupAt + 4);
				MemoryStream ico = new MemoryStream();
				BinaryWriter writer = new BinaryWriter(ico);
				writer.Write(pe, groupAt, 6);
				byte[][] images = new byte[count][];
				int offset = 6 + 16 * count;
				for (int i = 0; i < count; i++)
				{
					int entry = groupAt + 6 + 14 * i;
					int image = ResourceData(pe, rsrc, 3, BitConverter.ToUInt16(pe, entry + 12), 0);
					int size = BitConverter.ToInt32(pe, image + 4);
					images[i] = new byte[size];
					Array.Copy(pe, RvaToOffset(pe, firstSection, sections, BitConverter.ToInt32(pe, image)), images[i], 0, size);
					writer.Write(pe, entry, 8);
					writer.Write(size);
					writer.Write(offset);
					offset += size;
				}
				foreach (byte[] image in images)
					writer.Write(image);
				return ico.ToArray();
			}
			catch (ArgumentException)
			{
				return null;
			}
			catch (IndexOutOfRangeException)
			{
				return null;
			}
		}

		/// <summary>
		/// The data entry (RVA, size) of resource type/name, the name given by id or, when id is
		/// -1, by its position; the first language is taken. -1 when there is none.
		/// </summary>
		private static int ResourceData(byte[] pe, int rsrc, int type, int id, int index)
		{
			int dir = rsrc;
			int[] ids = new int[] { type, id, -1 };
			int[] positions = new int[] { 0, index, 0 };
			for (int level = 0; level < 3; level++)
			{
				int entries = BitConverter.ToUInt16(pe, dir + 12) + BitConverter.ToUInt16(pe, dir + 14);
				int found = -1;
				for (int i = 0; i < entries && found < 0; i++)
				{
					int entry = dir + 16 + 8 * i;
					if (ids[level] == -1 ? i == positions[level] : BitConverter.ToInt32(pe, entry) == ids[level])
						found = BitConverter.ToInt32(pe, entry + 4);
				}
				if (found == -1)
					return -1;
				dir = rsrc + (found & 0x7FFFFFFF);
			}
			return dir;
		}

		private static int RvaToOffset(byte[] pe, int firstSection, int sections, int rva)
		{
			for (int i = 0; i < sections; i++)
			{
				int section = firstSection + 40 * i;
				int start = BitConverter.ToInt32(pe, section + 12);
				if (rva >= start && rva < start + Math.Max(BitConverter.ToInt32(pe, section + 8), BitConverter.ToInt32(pe, section + 16)))
					return rva - start + BitConverter.ToInt32(pe, section + 20);
			}
			return -1;
		}

		/// <summary>
		/// Reports Icon rows a build cannot use: no data, or a file that is missing or holds no
		/// readable icon. Data already in the package ("" in a saved row) is not read again.
		/// </summary>
		public void CheckForErrors(Form1 form1)
		{
			foreach (DataRow row in Select(null, null, DataViewRowState.CurrentRows))
			{
				string file = row["Data"] as string;
				if (file == null || (file.Length == 0 && row.RowState == DataRowState.Added))
					form1.ErrorGrid_AddError("The icon has no data.", "Icon", (string)row["Name"], ERROR_TYPE.ERROR);
				else if (file.Length > 0 && !File.Exists(file))
					form1.ErrorGrid_AddError("The icon file does not exist: " + file, "Icon", (string)row["Name"], ERROR_TYPE.ERROR);
				else if (file.Length > 0)
				{
					try
					{
						GetImageFromFile(file, 0).Dispose();
					}
					catch (Exception e)
					{
						form1.ErrorGrid_AddError("The icon file could not be read: " + file + ". " + e.Message, "Icon", (string)row["Name"], ERROR_TYPE.ERROR);
					}
				}
			}
		}
	}
}
