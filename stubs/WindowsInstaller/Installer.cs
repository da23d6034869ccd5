// Stand-in for the WindowsInstaller COM interop assembly (the Windows Installer automation
// object): the members the program calls. FileSize and FileAttributes come from the file
// system; FileVersion reads the version resource (VS_VERSIONINFO) out of the PE file's bytes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace WindowsInstaller
{
	/// <summary>
	/// The Windows Installer object's file queries.
	/// </summary>
	public class Installer
	{
		/// <summary>
		/// The size of the file in bytes (of the file a link points to, as Windows opens it).
		/// </summary>
		public int FileSize(string path)
		{
			using (FileStream file = File.OpenRead(path))
				return (int)file.Length;
		}

		/// <summary>
		/// The file's attributes as Windows file attribute bits (read-only 1, hidden 2, ...).
		/// </summary>
		public int FileAttributes(string path)
		{
			return (int)File.GetAttributes(path);
		}

		/// <summary>
		/// The file version "a.b.c.d" of the PE file's version resource, or with language true
		/// its languages as decimal LCIDs ("1033"; several are joined by ","). A file without a
		/// version resource gives "".
		/// </summary>
		public object FileVersion(string path, bool language)
		{
			byte[] b = File.ReadAllBytes(path);
			int info = FindVersionResource(b);
			if (info < 0)
				return "";
			// VS_VERSIONINFO: wLength, wValueLength, wType, "VS_VERSION_INFO", then the
			// VS_FIXEDFILEINFO (signature 0xFEEF04BD) on a 4-byte boundary.
			int fixedInfo = Align(info + 6 + 32);
			if (!language)
			{
				if (BitConverter.ToUInt32(b, fixedInfo) != 0xFEEF04BD)
					return "";
				uint ms = BitConverter.ToUInt32(b, fixedInfo + 8), ls = BitConverter.ToUInt32(b, fixedInfo + 12);
				return (ms >> 16) + "." + (ms & 0xffff) + "." + (ls >> 16) + "." + (ls & 0xffff);
			}
			// The children follow the value: VarFileInfo holds Var "Translation", a list of
			// (language, code page) word pairs.
			List<string> languages = new List<string>();
			int end = info + BitConverter.ToUInt16(b, info);
			for (int child = Align(fixedInfo + BitConverter.ToUInt16(b, info + 2)); child + 6 < end && BitConverter.ToUInt16(b, child) > 0; child = Align(child + BitConverter.ToUInt16(b, child)))
			{
				if (Key(b, child) != "VarFileInfo")
					continue;
				int var = Align(child + 6 + 2 * ("VarFileInfo".Length + 1));
				int value = Align(var + 6 + 2 * ("Translation".Length + 1));
				if (Key(b, var) == "Translation")
					for (int i = 0; i + 4 <= BitConverter.ToUInt16(b, var + 2); i += 4)
						languages.Add(BitConverter.ToUInt16(b, value + i).ToString());
			}
			return string.Join(",", languages.ToArray());
		}

		static int Align(int offset)
		{
			return (offset + 3) & ~3;
		}

		/// <summary>
		/// The UTF-16 key of the version block at offset.
		/// </summary>
		static string Key(byte[] b, int offset)
		{
			int end = offset + 6;
			while (end + 1 < b.Length && (b[end] != 0 || b[end + 1] != 0))
				end += 2;
			return Encoding.Unicode.GetString(b, offset + 6, end - offset - 6);
		}

		/// <summary>
		/// File offset of the first RT_VERSION resource, or -1 when the file has none (or is no
		/// PE file).
		/// </summary>
		static int FindVersionResource(byte[] b)
		{
			if (b.Length < 0x40 || b[0] != 'M' || b[1] != 'Z')
				return -1;
			int pe = BitConverter.ToInt32(b, 0x3c);
			if (pe < 0 || pe + 24 > b.Length || BitConverter.ToUInt32(b, pe) != 0x4550)
				return -1;
			int sections = BitConverter.ToUInt16(b, pe + 6), optional = pe + 24;
			int sectionTable = optional + BitConverter.ToUInt16(b, pe + 20);
			// Data directory 2 (resources), after 96 bytes of a PE32 or 112 of a PE32+ header.
			int directory = optional + (BitConverter.ToUInt16(b, optional) == 0x20b ? 112 : 96) + 2 * 8;
			uint resourceRva = BitConverter.ToUInt32(b, directory);
			int root = ToOffset(b, sectionTable, sections, resourceRva);
			if (resourceRva == 0 || root < 0)
				return -1;
			// Three levels: type (16 = RT_VERSION), name, language; take the first entry below.
			int entry = FindEntry(b, root, 16);
			for (int level = 0; level < 2 && entry >= 0; level++)
				entry = FindEntry(b, root + (int)(BitConverter.ToUInt32(b, entry + 4) & 0x7fffffff), -1);
			if (entry < 0)
				return -1;
			int data = root + (int)BitConverter.ToUInt32(b, entry + 4);
			return ToOffset(b, sectionTable, sections, BitConverter.ToUInt32(b, data));
		}

		/// <summary>
		/// Offset of the directory entry with the id (the first entry for -1), or -1.
		/// </summary>
		static int FindEntry(byte[] b, int directory, int id)
		{
			int count = BitConverter.ToUInt16(b, directory + 12) + BitConverter.ToUInt16(b, directory + 14);
			for (int i = 0; i < count; i++)
			{
				int entry = directory + 16 + 8 * i;
				if (id < 0 || BitConverter.ToUInt32(b, entry) == id)
					return entry;
			}
			return -1;
		}

		/// <summary>
		/// File offset of a relative virtual address, from the section table; -1 outside them.
		/// </summary>
		static int ToOffset(byte[] b, int sectionTable, int sections, uint rva)
		{
			for (int i = 0; i < sections; i++)
			{
				int s = sectionTable + 40 * i;
				uint start = BitConverter.ToUInt32(b, s + 12), size = Math.Max(BitConverter.ToUInt32(b, s + 8), BitConverter.ToUInt32(b, s + 16));
				if (rva >= start && rva < start + size)
					return (int)(rva - start + BitConverter.ToUInt32(b, s + 20));
			}
			return -1;
		}
	}

	/// <summary>
	/// A Windows Installer database object; the program only names the type.
	/// </summary>
	public class Database
	{
	}
}
