using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IxtaBex
{
	/// <summary>
	/// Form1's summary information, table import/export, default directory and options commands.
	/// </summary>
	public partial class Form1
	{
		/// <summary>
		/// The summary properties the panel shows, by property id; null ids are not shown.
		/// </summary>
		private static readonly string[] summaryNames = { null, "Codepage", "Title", "Subject", "Author", "Keywords",
			"Comments", "Template", "Last Saved By", "Revision Number", null, "Last Printed", "Create Time",
			"Last Save Time", "Page Count", "Word Count", "Character Count", null, "Creating Application", "Security" };

		/// <summary>
		/// Shows the package's summary properties in the content area; Save writes them to the
		/// package.
		/// </summary>
		private void mISummaryInfo_Click(object sender, EventArgs e)
		{
			Table table = this.dataSet.summaryInfo;
			Panel panel = new Panel();
			panel.AutoScroll = true;
			TextBox[] boxes = new TextBox[summaryNames.Length];
			int y = 10;
			for (int id = 0; id < summaryNames.Length; id++)
			{
				if (summaryNames[id] == null)
					continue;
				Label label = new Label();
				label.Text = summaryNames[id];
				label.SetBounds(10, y + 3, 140, 20);
				DataRow row = table.Rows.Find(id);
				object value = row == null ? DBNull.Value : row["Value"];
				boxes[id] = new TextBox();
				boxes[id].Name = summaryNames[id];
				boxes[id].SetBounds(150, y, 400, 22);
				// Dates are shown only: the package sets them when it is saved.
				boxes[id].ReadOnly = id >= 11 && id <= 13;
				if (value is MsiState.FILETIME)
					boxes[id].Text = DateTime.FromFileTime(((long)((MsiState.FILETIME)value).dwHighDateTime << 32) | (uint)((MsiState.FILETIME)value).dwLowDateTime).ToString();
				else
					boxes[id].Text = value.ToString();
				panel.Controls.Add(label);
				panel.Controls.Add(boxes[id]);
				y += 26;
			}
			Button save = new Button();
			save.Name = "SaveSummary";
			save.Text = "&Save";
			save.SetBounds(470, y + 5, 80, 26);
			save.Click += delegate
			{
				try
				{
					for (int id = 0; id < boxes.Length; id++)
					{
						if (boxes[id] == null || boxes[id].ReadOnly)
							continue;
						string text = boxes[id].Text;
						object value = text.Length == 0 ? DBNull.Value : id == 1 ? (object)Convert.ToInt16(text)
							: id >= 14 && id != 18 ? (object)Convert.ToInt32(text) : text;
						DataRow row = table.Rows.Find(id);
						if (row == null)
							row = table.Rows.Add(new object[] { id });
						if (!row["Value"].Equals(value))
							row["Value"] = value;
					}
					this.dataSet.SetSummaryInfo(table);
					setStatusBarText("The summary information was saved.");
				}
				catch (FormatException ex)
				{
					ErrorGrid_AddError("Summary information: " + ex.Message, null, null, ERROR_TYPE.ERROR);
				}
			};
			panel.Controls.Add(save);
			ShowPanel(panel);
		}

		private void mIExportTable_Click(object sender, EventArgs e)
		{
			string tableName = this.dataSet.getCurrentTableName();
			if (tableName == null)
				return;
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "Table files (*.idt)|*.idt";
			dialog.FileName = tableName + ".idt";
			if (dialog.ShowDialog(this) == DialogResult.OK && !ExportTable(tableName, dialog.FileName))
				ErrorGrid_AddError("The table could not be exported to " + dialog.FileName, tableName, null, ERROR_TYPE.ERROR);
		}

		/// <summary>
		/// Writes the table, as saved in the package, to an .idt file.
		/// </summary>
		public bool ExportTable(string tableName, string fileName)
		{
			return this.dataSet.ExportTable(tableName, Path.GetDirectoryName(Path.GetFullPath(fileName)), Path.GetFileName(fileName));
		}

		private void mIImportTable_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "Table files (*.idt)|*.idt|All files (*.*)|*.*";
			if (dialog.ShowDialog(this) == DialogResult.OK && !ImportTable(dialog.FileName))
				ErrorGrid_AddError("The table could not be imported from " + dialog.FileName, null, null, ERROR_TYPE.ERROR);
		}

		/// <summary>
		/// Imports an .idt file into the package as the table it names, reads that table again
		/// and shows it. A transform leaves its base package as it is: the table goes into the
		/// copy that the transform is generated from.
		/// </summary>
		public bool ImportTable(string fileName)
		{
			string tableName = msi.GetTableNameFromIDT(fileName);
			string package = this.dataSet.GetFileName();
			if (IsTransform())
				this.dataSet.SetFileName(TransformWorkFile());
			try
			{
				if (tableName == null || !this.dataSet.ImportTable(Path.GetFileName(fileName), Path.GetDirectoryName(Path.GetFullPath(fileName))))
					return false;
				// A table new to the package joins the set with the columns the import gave it.
				ListView list = this.listViewTables;
				this.dataSet.LoadAllTables(null, ref list, false, true, false);
				if (this.dataSet.Tables.Contains(tableName))
					this.dataSet.LoadTable(this.dataSet.GetDatabase(), tableName, true);
				ShowTable(tableName);
			}
			finally
			{
				if (IsTransform())
					this.dataSet.SetFileName(package);
			}
			return true;
		}

		private void mIDefaultDir_Click(object sender, EventArgs e)
		{
			ShowPanel(new ProjectForm(this));
		}

		private void mIOptions_Click(object sender, EventArgs e)
		{
			CreateOptionsForm().ShowDialog(this);
		}

		/// <summary>
		/// The options dialog: how an opened package loads its tables (LoadDataMethods); OK
		/// stores the choice. The column-size toggle is on the main window's toolbar.
		/// </summary>
		public Form CreateOptionsForm()
		{
			int[] methods = { LoadDataMethods.Background, LoadDataMethods.FirstUp, LoadDataMethods.AsClicked };
			string[] names = { "Load all tables in the background", "Load all tables when the package opens", "Load each table when it is first shown" };
			Form dialog = new Form();
			dialog.Text = "Options";
			dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
			dialog.ClientSize = new Size(300, 125);
			RadioButton[] buttons = new RadioButton[methods.Length];
			for (int i = 0; i < methods.Length; i++)
			{
				buttons[i] = new RadioButton();
				buttons[i].Text = names[i];
				buttons[i].Checked = methods[i] == LoadDataMethods.getMethod();
				buttons[i].SetBounds(10, 10 + 25 * i, 280, 22);
				dialog.Controls.Add(buttons[i]);
			}
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(210, 90, 80, 26);
			ok.Click += delegate
			{
				for (int i = 0; i < methods.Length; i++)
				{
					if (buttons[i].Checked)
						LoadDataMethods.setMethod(methods[i]);
				}
				dialog.Close();
			};
			dialog.Controls.Add(ok);
			dialog.AcceptButton = ok;
			return dialog;
		}
	}
}
