using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace IxtaBex
{
	/// <summary>
	/// The product details panel: the choice of the package's default install directory
	/// (INSTALLDIR).
	/// </summary>
	public class ProjectForm : UserControl
	{
		private Form1 form1;
		private ComboBox comboDirectory;

		public ProjectForm(Form1 form1)
		{
			this.form1 = form1;
			Label label = new Label();
			label.Text = "Default install directory:";
			label.SetBounds(10, 13, 150, 20);
			this.comboDirectory = new ComboBox();
			this.comboDirectory.Name = "comboDirectory";
			this.comboDirectory.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboDirectory.SetBounds(160, 10, 250, 24);
			foreach (DataRow row in form1.getTable("Directory").Select(null, "Directory", DataViewRowState.CurrentRows))
				this.comboDirectory.Items.Add(row["Directory"]);
			this.comboDirectory.SelectedItem = "INSTALLDIR";
			Button set = new Button();
			set.Name = "buttonSet";
			set.Text = "&Set";
			set.SetBounds(420, 9, 80, 26);
			set.Click += new EventHandler(this.set_Click);
			this.Controls.AddRange(new Control[] { label, this.comboDirectory, set });
		}

		private void set_Click(object sender, EventArgs e)
		{
			if (this.comboDirectory.SelectedItem != null)
				SetDefaultDir(this.form1, (T_Directory)this.form1.getTable("Directory"), (string)this.comboDirectory.SelectedItem);
		}

		/// <summary>
		/// Makes dirName the default install directory: its row takes the key INSTALLDIR and the
		/// rows that refer to it follow. The former INSTALLDIR row goes; rows that referred to it
		/// now refer to the chosen directory.
		/// </summary>
		public static void SetDefaultDir(Form1 form1, T_Directory dirTable, string dirName)
		{
			DataRow chosen = dirTable.getDataRow(dirName);
			if (chosen == null || dirName.Equals("INSTALLDIR"))
				return;
			DataSet dataSet = dirTable.DataSet;
			bool enforce = dataSet.EnforceConstraints;
			// Off so that no cascade deletes or updates rows while the keys change.
			dataSet.EnforceConstraints = false;
			DataRow old = dirTable.getDataRow("INSTALLDIR");
			if (old != null)
			{
				if (chosen["Directory_Parent"].Equals("INSTALLDIR"))
					chosen["Directory_Parent"] = old["Directory_Parent"];
				old.Delete();
			}
			// The referring columns are those the data set relates to Directory (Directory_Parent
			// and the Directory_ columns), and those _Validation gives the key table Directory.
			ArrayList columns = new ArrayList();
			foreach (DataRelation relation in dirTable.ChildRelations)
				columns.Add(relation.ChildColumns[0]);
			if (dataSet.Tables.Contains("_Validation"))
			{
				foreach (DataRow check in form1.getTable("_Validation").Select("KeyTable = 'Directory'"))
				{
					if (dataSet.Tables.Contains((string)check["Table"]))
						columns.Add(dataSet.Tables[(string)check["Table"]].Columns[(string)check["Column"]]);
				}
			}
			foreach (DataColumn column in columns)
			{
				foreach (DataRow row in form1.getTable(column.Table.TableName).Select(null, null, DataViewRowState.CurrentRows))
				{
					if (dirName.Equals(row[column]))
						row[column] = "INSTALLDIR";
				}
			}
			chosen["Directory"] = "INSTALLDIR";
			dataSet.EnforceConstraints = enforce;
		}
	}
}
