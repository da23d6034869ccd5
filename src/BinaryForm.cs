using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxtaBex
{
	/// <summary>
	/// Edits a binary cell: exports the row's stream in the package to a file, or chooses a file
	/// whose contents become the stream when the package is saved.
	/// </summary>
	public class BinaryForm : Form
	{
		private Form1 form1;
		private string table;
		private string name;
		private int column;
		private DataGridTextBox cell;

		public BinaryForm(Form1 form1, string table, string name, int column, bool isTransform, DataGridTextBox cell, string value)
		{
			this.form1 = form1;
			this.table = table;
			this.name = name;
			this.column = column;
			this.cell = cell;
			Label label = new Label();
			// A cell holding a path has a file waiting to be stored on the next save.
			label.Text = table + "." + name + (isTransform && value != "" ? "\nFile to store: " + value : "");
			label.SetBounds(10, 10, 380, 40);
			Button export = new Button();
			export.Text = "&Export to File...";
			export.Enabled = name != "";
			export.SetBounds(10, 60, 120, 26);
			export.Click += new EventHandler(this.export_Click);
			Button store = new Button();
			store.Text = "&Store File...";
			store.SetBounds(140, 60, 120, 26);
			store.Click += new EventHandler(this.store_Click);
			Button close = new Button();
			close.Text = "Close";
			close.DialogResult = DialogResult.Cancel;
			close.SetBounds(310, 60, 80, 26);
			this.Controls.AddRange(new Control[] { label, export, store, close });
			this.CancelButton = close;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ClientSize = new Size(400, 96);
			this.Text = "Binary Data";
		}

		private void export_Click(object sender, EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.FileName = this.name;
			if (dialog.ShowDialog(this) == DialogResult.OK)
				ExportTo(dialog.FileName);
		}

		private void store_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				StoreFile(dialog.FileName);
				Close();
			}
		}

		/// <summary>
		/// Writes the row's stream, as saved in the package, to fileName.
		/// </summary>
		public void ExportTo(string fileName)
		{
			MsiDataSet dataSet = this.form1.getDataSet();
			dataSet.writeBinaryToFile(fileName, this.table, dataSet.GetBinaryArrayFromDataSet(this.table, this.name, this.column), false);
		}

		/// <summary>
		/// Puts fileName in the current cell; the save stores the file's contents as the stream.
		/// </summary>
		public void StoreFile(string fileName)
		{
			MsiDataGrid grid = this.form1.getDataGrid();
			grid[grid.CurrentCell] = fileName;
			if (this.cell != null)
				this.cell.Text = fileName;
		}
	}
}
