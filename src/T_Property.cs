using System;
using System.Data;
using System.Text.RegularExpressions;
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Property.
	/// </summary>
	public class T_Property : Table
	{
		public T_Property(bool hasChanges) : base("Property")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Property", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Value", typeof(string), 0, true, false));
				setPrimaryKeys(1);
			}
		}
	
		/// <summary>
		/// The value of the named property (names are case-sensitive); "" when it is absent or null.
		/// </summary>
		public string getProperty(string name)
		{
			foreach (DataRow row in Select(null, null, DataViewRowState.CurrentRows))
			{
				if (row["Property"].Equals(name))
					return row["Value"].ToString();
			}
			return "";
		}

		/// <summary>
		/// Resolves a formatted string as the installer does, innermost brackets first:
		/// [\x] gives x, [~] a null character, [%VAR] the environment variable, [#file] and [!file]
		/// the long and short path of a file, [$comp] the directory of a component, and [NAME] the
		/// property, else the path of the directory or standard folder NAME, else "". Unmatched
		/// brackets stay.
		/// </summary>
		public string EvaluateFormattedString(Form1 form1, string text)
		{
			// Escaped brackets are held as private characters so they are not read again.
			const char open = '\uE000', close = '\uE001';
			text = Regex.Replace(text, "\\[\\\\(.)\\]", delegate(Match m)
			{
				char c = m.Groups[1].Value[0];
				return (c == '[' ? open : c == ']' ? close : c).ToString();
			});
			Table files = Existing(form1, "File"), components = Existing(form1, "Component");
			T_Directory dirTable = (T_Directory)Existing(form1, "Directory");
			for (int end = text.IndexOf(']'); end >= 0; end = text.IndexOf(']', end))
			{
				int start = text.LastIndexOf('[', end);
				if (start < 0)
				{
					end++;
					continue;
				}
				string name = text.Substring(start + 1, end - start - 1);
				string value = "";
				if (name.Equals("~"))
					value = "\0";
				else if (name.StartsWith("%"))
					value = Environment.GetEnvironmentVariable(name.Substring(1)) ?? "";
				else if (name.StartsWith("#") || name.StartsWith("!"))
				{
					DataRow fileRow = files == null ? null : files.getDataRow(name.Substring(1));
					DataRow compRow = fileRow == null || components == null ? null : components.getDataRow(fileRow["Component_"]);
					if (compRow != null && dirTable != null)
					{
						string[] names = fileRow["FileName"].ToString().Split('|');
						value = dirTable.getFullPathFromKey(compRow["Directory_"].ToString()).TrimEnd('\\') + "\\" + (name.StartsWith("!") ? names[0] : names[names.Length - 1]);
					}
				}
				else if (name.StartsWith("$"))
				{
					DataRow compRow = components == null ? null : components.getDataRow(name.Substring(1));
					if (compRow != null && dirTable != null)
						value = dirTable.getFullPathFromKey(compRow["Directory_"].ToString());
				}
				else if (getProperty(name).Length > 0)
					value = getProperty(name);
				else if (name.Length > 0 && dirTable != null && (dirTable.getDataRow(name) != null || dirTable.AStandardProperties(name)))
					value = dirTable.getFullPathFromKey(name);
				text = text.Substring(0, start) + value + text.Substring(end + 1);
				end = start;
			}
			return text.Replace(open, '[').Replace(close, ']');
		}

		/// <summary>
		/// The named table when the package has it, else null (getTable would create it).
		/// </summary>
		private static Table Existing(Form1 form1, string tableName)
		{
			return form1.getDataSet().Tables.Contains(tableName) ? form1.getTable(tableName) : null;
		}

		/// <summary>
		/// The value of the property a "[NAME]" text refers to ("" when absent), or the text itself.
		/// </summary>
		public string GetStringFromProperty(string text)
		{
			if (text.StartsWith("[") && text.EndsWith("]"))
				return getProperty(text.Substring(1, text.Length - 2));
			return text;
		}

		/// <summary>
		/// Reports to the error list the properties a package needs that are missing, empty or
		/// invalid: ProductCode (an upper-case GUID in braces), ProductName, ProductVersion
		/// (major.minor.build, at most 255.255.65535), Manufacturer and ProductLanguage (a number).
		/// </summary>
		public void CheckForErrors(Form1 form1)
		{
			foreach (string name in new string[] { "ProductCode", "ProductName", "ProductVersion", "Manufacturer", "ProductLanguage" })
			{
				string value = getProperty(name);
				if (value.Length == 0)
				{
					form1.ErrorGrid_AddError("The property " + name + " is required and has no value in the Property table.", "Property", name + ";", ERROR_TYPE.ERROR);
					continue;
				}
				bool valid = true;
				if (name.Equals("ProductCode"))
					valid = Regex.IsMatch(value, "^\\{[0-9A-F]{8}(-[0-9A-F]{4}){3}-[0-9A-F]{12}\\}$");
				else if (name.Equals("ProductLanguage"))
					valid = Regex.IsMatch(value, "^[0-9]+$");
				else if (name.Equals("ProductVersion"))
				{
					string[] parts = value.Split('.');
					int[] max = { 255, 255, 65535, int.MaxValue };
					valid = parts.Length >= 2 && parts.Length <= 4;
					for (int i = 0; valid && i < parts.Length; i++)
					{
						int part;
						valid = int.TryParse(parts[i], out part) && part >= 0 && part <= max[i];
					}
				}
				if (!valid)
					form1.ErrorGrid_AddError("The property " + name + " has an invalid value: '" + value + "'.", "Property", name + ";", ERROR_TYPE.ERROR);
			}
		}
	}
}
