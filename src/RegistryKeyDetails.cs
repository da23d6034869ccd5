using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace IxtaBex
{
	/// <summary>
	/// Details of one Registry row (its name, type, value and component), or with isKey of a key
	/// of the registry panel's tree (path, with the component of that key's rows). OK writes
	/// them to the table.
	/// </summary>
	public class RegistryKeyDetails : Form
	{
		private static readonly string[] types = { "String", "Expandable String", "DWORD", "Binary" };
		private static readonly string[] prefixes = { "", "#%", "#", "#x" };
		private T_Registry regTable;
		private DataRow row;
		private string path;
		private TextBox textName = new TextBox();
		private ComboBox comboType = new ComboBox();
		private TextBox textValue = new TextBox();
		private ComboBox comboComponent = new ComboBox();

		public RegistryKeyDetails(Form1 form1, string key, bool isKey, string path)
		{
			regTable = (T_Registry)form1.getTable("Registry");
			this.path = isKey ? path : null;
			Text = isKey ? "Registry Key Details" : "Registry Value Details";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ClientSize = new Size(420, 170);
			string[] labels = { isKey ? "Key:" : "Name:", "Type:", "Value:", "Component:" };
			Control[] boxes = { textName, comboType, textValue, comboComponent };
			for (int i = 0; i < boxes.Length; i++)
			{
				Controls.Add(new Label { Text = labels[i], Location = new Point(10, 13 + i * 30), Size = new Size(80, 20) });
				boxes[i].Location = new Point(95, 10 + i * 30);
				boxes[i].Size = new Size(315, 20);
				Controls.Add(boxes[i]);
			}
			comboType.DropDownStyle = ComboBoxStyle.DropDownList;
			comboType.Items.AddRange(types);
			comboType.SelectedIndex = 0;
			foreach (DataRow compRow in form1.getTable("Component").Select(null, null, DataViewRowState.CurrentRows))
				comboComponent.Items.Add(compRow["Component"]);
			Button buttonOK = new Button { Text = "OK", Location = new Point(250, 135), Size = new Size(75, 25) };
			Button buttonCancel = new Button { Text = "Cancel", Location = new Point(335, 135), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
			buttonOK.Click += new EventHandler(buttonOK_Click);
			Controls.Add(buttonOK);
			Controls.Add(buttonCancel);
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			if (isKey)
			{
				textName.Text = path;
				textName.ReadOnly = true;
				comboType.Enabled = false;
				textValue.Enabled = false;
				DataRow[] keyRows = GetKeyRows();
				if (keyRows.Length > 0)
					comboComponent.Text = (string)keyRows[0]["Component_"];
				return;
			}
			row = regTable.getDataRow(key);
			textName.Text = row["Name"] == DBNull.Value ? "" : (string)row["Name"];
			string value = row["Value"] == DBNull.Value ? "" : (string)row["Value"];
			// "##" starts a string that begins with "#".
			int type = value.StartsWith("##") || !value.StartsWith("#") ? 0 : value.StartsWith("#x") ? 3 : value.StartsWith("#%") ? 1 : 2;
			comboType.SelectedIndex = type;
			textValue.Text = value.Substring(type == 0 && value.StartsWith("#") ? 1 : prefixes[type].Length);
			comboComponent.Text = (string)row["Component_"];
		}

		/// <summary>
		/// The current rows of the key at path.
		/// </summary>
		private DataRow[] GetKeyRows()
		{
			string key = RegistryPanel.getSubKeyFromPath(path);
			return Array.FindAll(regTable.Select("Root=" + RegistryPanel.getRootKeyFromPath(path, true), null, DataViewRowState.CurrentRows),
				delegate(DataRow keyRow) { return ((string)keyRow["Key"]) == key; });
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (path != null)
			{
				foreach (DataRow keyRow in GetKeyRows())
					keyRow["Component_"] = comboComponent.Text;
			}
			else
			{
				row["Name"] = textName.Text == "" ? (object)DBNull.Value : textName.Text;
				string value = prefixes[comboType.SelectedIndex] + textValue.Text;
				if (comboType.SelectedIndex == 0 && value.StartsWith("#"))
					value = "#" + value;
				row["Value"] = value == "" ? (object)DBNull.Value : value;
				row["Component_"] = comboComponent.Text;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// The name as the panel's list shows it ("(Default)" for none), or the key's path.
		/// </summary>
		public string GetName()
		{
			return path == null && textName.Text == "" ? "(Default)" : textName.Text;
		}

		/// <summary>
		/// The value as the panel's list shows it, without its type prefix.
		/// </summary>
		public string GetValue()
		{
			return textValue.Text;
		}
	}
}
