using System;
using System.Data;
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
		/// The value of the named property; "" when it is absent or null.
		/// </summary>
		public string getProperty(string name)
		{
			DataRow row = getDataRow(name);
			return row == null ? "" : row["Value"].ToString();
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
			text = System.Text.RegularExpressions.Regex.Replace(text, "\\[\\\\(.)\\]", delegate(System.Text.RegularExpressions.Match m)
			{
				char c = m.Groups[1].Value[0];
				return (c == '[' ? open : c == ']' ? close : c).ToString();
			});
			T_Directory dirTable = (T_Directory)form1.getTable("Directory");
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
					DataRow fileRow = form1.getTable("File").getDataRow(name.Substring(1));
					DataRow compRow = fileRow == null ? null : form1.getTable("Component").getDataRow(fileRow["Component_"]);
					if (compRow != null)
					{
						string[] names = fileRow["FileName"].ToString().Split('|');
						value = dirTable.getFullPathFromKey(compRow["Directory_"].ToString()).TrimEnd('\\') + "\\" + (name.StartsWith("!") ? names[0] : names[names.Length - 1]);
					}
				}
				else if (name.StartsWith("$"))
				{
					DataRow compRow = form1.getTable("Component").getDataRow(name.Substring(1));
					if (compRow != null)
						value = dirTable.getFullPathFromKey(compRow["Directory_"].ToString());
				}
				else if (getDataRow(name) != null)
					value = getProperty(name);
				else if (name.Length > 0 && (dirTable.getDataRow(name) != null || dirTable.AStandardProperties(name)))
					value = dirTable.getFullPathFromKey(name);
				text = text.Substring(0, start) + value + text.Substring(end + 1);
				end = start;
			}
			return text.Replace(open, '[').Replace(close, ']');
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
					valid = System.Text.RegularExpressions.Regex.IsMatch(value, "^\\{[0-9A-F]{8}(-[0-9A-F]{4}){3}-[0-9A-F]{12}\\}$");
				else if (name.Equals("ProductLanguage"))
					valid = System.Text.RegularExpressions.Regex.IsMatch(value, "^[0-9]+$");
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
