/*
 * A list view that shows validation results, one row per message, with the ice text in the first
 * column, the message as sub-item 1, and a warning or error icon. AddRow sends AddARow through
 * Invoke, so rows are added on the thread that owns the control. On double-click,
 * getTableInfoFromString reads the selected row's ice text and message. It tries the labeled
 * 'Table:', 'Column:' and 'Key(s):' fields through getValueOf, then falls back to message patterns
 * tied to ice names. A table name it finds is passed to the Form1 four parents up, which moves to
 * that position.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace IxtaBex
{
	public class OutputDataGrid : System.Windows.Forms.ListView
	{
		
		private DateTime gridMouseDownTime;
		private DataTable valResultsTable;


		/// <summary>
		/// Both handlers are attached once per instance, and the double-click is what starts
		/// navigation to a table cell.
		/// </summary>
		public OutputDataGrid()
		{
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GridMouseDown);

			this.DoubleClick += new System.EventHandler(this.valGridDoubleClick);
		}
		public void Clear_All_Rows()
		{
			this.Items.Clear();
		}
		private void GridMouseDown (Object sender, MouseEventArgs me) 
		{
			this.gridMouseDownTime = DateTime.Now;
		}

		/// <summary>
		/// Any exception is swallowed, so a double-click never throws. That includes a row with no
		/// message sub-item, or a parent chain that is null or is not a Form1 four levels up.
		/// </summary>
		private void valGridDoubleClick(object sender, EventArgs e) 
		{
			if(this.SelectedItems.Count > 0)
			{			
				try
				{
					string ice = this.SelectedItems[0].Text;
					string message = this.SelectedItems[0].SubItems[1].Text;
					string tableName = null;
					string columnName = null;
					string key = null;
					getTableInfoFromString(ice, message, ref tableName, ref columnName, ref key);
					// Navigation needs only a table name. Column and key may still be null, as
					// with the Property or Upgrade patterns.
					if(tableName != null)
						((Form1)this.Parent.Parent.Parent.Parent).GoToTablePosition(tableName, columnName, key);					
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Any type other than "warning", compared case-insensitively, gets the error icon. A null
		/// type throws in ToLower, and the catch then drops the row without adding it.
		/// </summary>
		private void AddARow(string ice, string type, string message)
		{
			try
			{
				ListViewItem item = new ListViewItem(ice);
				if(type.ToLower().Equals("warning"))
				{
					item.ImageIndex = ERROR_TYPE.WARNING;
				}
				else
				{
					item.ImageIndex = ERROR_TYPE.ERROR;
				}
				// The message becomes sub-item 1, which valGridDoubleClick reads back.
				item.SubItems.Add(message);
				this.Items.Add(item);
			}
			catch
			{
			}
		}

		public delegate void AddRowInvoker(string ice, string type, string message);
		/// <summary>
		/// Invoke blocks until AddARow has run on the control's thread, so rows appear in call
		/// order. The control's handle must already exist, or Invoke throws.
		/// </summary>
		public void AddRow(string ice, string type, string message)
		{
			AddRowInvoker invoker = new AddRowInvoker(AddARow);
			Object[] args = { ice, type, message};
			this.Invoke(invoker, args);
		}

		/// <summary>
		/// Returns the text after keyName plus one skipped character, up to the next comma or space
		/// (a key keeps its periods, as in "readme.txt;"), searching from one past that start.
		/// Example: "Table: 'File', Column" with "Table:" gives 'File' and then File once the quotes
		/// are stripped.
		/// Returns null when the message is null or keyName is absent or ends it with at most one
		/// character after it.
		/// </summary>
		private string getValueOf(string thisMessage, string keyName, bool isKey)
		{
			if(thisMessage == null)
				return null;
			string value = null;
			int start = thisMessage.IndexOf(keyName);
			// At least two characters must follow keyName. For "Table: X" (length 8), keyName
			// length 6 gives 0+6+1 < 8, so start moves to 7, just past the skipped space.
			if(start >= 0 && start + keyName.Length + 1 < thisMessage.Length)
			{
				start += (keyName.Length + 1);
				int end = -1;
				if(isKey)
					end = thisMessage.IndexOfAny(new char[] {',', ' '}, start + 1);
				else
					end = thisMessage.IndexOfAny(new char[] {',', ' '}, start + 1);
				if(end < 0) 
					end = thisMessage.Length;
				value = thisMessage.Substring(start, end - start);
			}
			if(value != null) 
			{
				// The trailing quote is removed before the leading one. A value that is a lone
				// quote therefore becomes an empty string rather than failing.
				if(value.EndsWith("'"))
					value = value.Remove(value.Length - 1, 1);
				if(value.StartsWith("'"))
					value = value.Remove(0, 1);
			}
			return value;
		}
		/// <summary>
		/// Returns at the first pattern that sets a table, so the order of the checks decides which
		/// pattern wins.
		/// </summary>
		private void getTableInfoFromString(string ice, string thisMessage, ref string tableName, ref string columnName, ref string key)
		{
			//Table/Column/Key(s) == ',' is important. Make sure it is added before being sent here.
			tableName = getValueOf(thisMessage, "Table:", false);
			columnName = getValueOf(thisMessage, "Column:", false);
			key = getValueOf(thisMessage, "Key(s):", true);

			//Try some known patterns					
			if(tableName == null)
			{
				// A null message reaches here because getValueOf tolerates null, and all three
				// outputs stay null.
				if(thisMessage == null)
					return;
				//look for patterns where the cells can be identified easily
				//ICE18 
				if(ice.Equals("ICE18") && thisMessage.StartsWith("KeyPath for Component:"))
				{
					tableName = "Component"; 
					// For "KeyPath for Component: 'X' ...", the parts are KeyPath, for, Component:
					// and 'X', so parts[3] trimmed gives X.
					string[] parts = thisMessage.Split(' ');
					columnName = "Component";
					if(parts.Length > 3)
						key = parts[3].Trim('\'');
					return;
				}
				//ICE19
				if(ice.Equals("ICE19") && thisMessage.StartsWith("Extension:"))
				{
					// If the message has no second word, the index throws after table and column
					// are set. The catch keeps them, and key stays null.
					try
					{
						tableName = "Extension"; 
						columnName = "Extension";
						key = thisMessage.Split(' ')[1].Trim('\'');
					}
					catch
					{
					}
					return;
				}
				//ICE30
				if(ice.Equals("ICE30"))
				{
					tableName = "File"; 
					// Splitting on single quotes puts quoted values at odd indexes, so parts[5] is
					// the third quoted value. This branch accepts every ICE30 message, so no later
					// pattern runs for ICE30.
					string[] parts = thisMessage.Split('\'');
					columnName = "File";
					if(parts.Length > 5)
						key = parts[5];
					return;
				}
				//ICE33
				if(ice.Equals("ICE33") && thisMessage.StartsWith("Reg key"))
				{
					tableName = "Registry"; 
					string[] parts = thisMessage.Split(' ');
					columnName = "Registry";
					// The third space-separated word follows "Reg key" and keeps any quotes,
					// unlike the ICE69 branch.
					if(parts.Length > 2)
						key = parts[2];
					return;
				}
				//ICE36
				if(ice.Equals("ICE36") && thisMessage.StartsWith("Icon Bloat."))
				{
					try
					{
						tableName = "Icon"; 
						columnName = "Name";
						key = thisMessage.Split(' ')[3];
					}
					catch
					{
					}
					return;
				}
				//ICE91
				if(ice.Equals("ICE91") && thisMessage.StartsWith("The file '"))
				{
					// parts[1] is the text between the first pair of quotes, right after "The file
					// ".
					string[] parts = thisMessage.Split('\'');
					tableName = "File"; 
					columnName = "File";
					if(parts.Length > 1)
						key = parts[1];
					return;
				}
				//ICE60
				if(ice.Equals("ICE60") && thisMessage.StartsWith("The file"))
				{
					try
					{
						tableName = "File"; 
						columnName = "File";
						key = thisMessage.Split(' ')[2];
					}
					catch
					{
					}
					return;
				}
				//ICE69
				if(thisMessage.StartsWith("Reg Entry"))
				{
					try
					{
						tableName = "Registry"; 
						columnName = "Registry";
						key = thisMessage.Split(' ')[2].Trim('\'');
					}
					catch
					{
					}
					return;
				}
				//ICE30
				if(thisMessage.IndexOf("Upgrade.") >= 0)
				{
					tableName = "Upgrade";
					return;
				}
				//ICE5, 48
				if(thisMessage.IndexOf("'Property' table") >= 0 || thisMessage.IndexOf("Property table") >= 0) 
				{
					tableName = "Property";
					return;
				}
				//ICE02
				tableName = getValueOf(thisMessage, "in the table", false);
				key = getValueOf(thisMessage, "This action", false);
				if(key != null)
					columnName = "Action";
				if(tableName != null)
					return;
				//QC5
				tableName = getValueOf(thisMessage, "does not have an event defined in the", false);
				if(tableName != null)
					return;
				//QC10
				tableName = getValueOf(thisMessage, "Complete functionality of the", false);
				if(tableName != null)
					return;
				//ICE42
				if(thisMessage.IndexOf("The Media table requires") >= 0)
				{
					tableName = "Media";
					return;
				}
				//ICE13
				if(thisMessage.StartsWith("Component:"))
				{
					tableName = "Component";
					columnName = "Component";
					string[] parts = thisMessage.Split(' ');
					if(parts.Length > 1)
						key = parts[1];
					return;
				}
				//ICE 15
				key = getValueOf(thisMessage, "Component", false);
				if(key != null)
				{
					tableName = "Component";
					columnName = "Component";
					return;
				}

				tableName = getValueOf(thisMessage, "but is not listed in the", false);
				if(tableName != null)
					return;
				//ICE03
				tableName = getValueOf(thisMessage, "not found in", false);
				if(tableName != null)
					return;
			}
		}
	}	
}
