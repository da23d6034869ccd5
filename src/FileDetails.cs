/*
 * Builds a fixed-size dialog that lists one File table row as property and value pairs. The
 * constructor looks the key up in the File table and in FileSourcePath, and lays out the list and
 * OK button. It fills the list through Add only when the File row exists, so a missing key still
 * opens an empty dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace IxtaBex
{
	/// <summary>
	/// Dialog showing one File row: its names, component, target and source paths, size, version,
	/// language, attributes and sequence.
	/// </summary>
	public class FileDetails : Form
	{
		private ListView listDetails;

		public FileDetails(Form1 form1, string fileKey)
		{
			T_File fileTable = (T_File)form1.getTable("File");
			DataRow fileRow = fileTable.getDataRow(fileKey);
			// Looked up separately and may be null when no source path is recorded, in which case
			// the Source Path line shows an empty string.
			DataRow source = form1.getTable("FileSourcePath").getDataRow(fileKey);
			this.Text = "File Details";
			this.ClientSize = new Size(420, 280);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.listDetails = new ListView();
			this.listDetails.View = View.Details;
			this.listDetails.FullRowSelect = true;
			this.listDetails.SetBounds(10, 10, 400, 226);
			this.listDetails.Columns.Add("Property", 100, HorizontalAlignment.Left);
			this.listDetails.Columns.Add("Value", 290, HorizontalAlignment.Left);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(330, 246, 80, 26);
			this.Controls.AddRange(new Control[] { this.listDetails, ok });
			this.AcceptButton = ok;
			// Layout is finished above this check, so the early return still leaves a working
			// dialog that closes with OK.
			if (fileRow == null)
				return;
			string fileName = (string)fileRow["FileName"];
			Add("File", fileKey);
			Add("Name", T_File.getLongFileName(fileName));
			Add("Short Name", T_File.getShortFileName(fileName));
			Add("Component", fileRow["Component_"].ToString());
			Add("Target Path", fileTable.getFullPathForRow(form1, fileRow));
			Add("Source Path", source == null ? "" : source["SourcePath"].ToString());
			Add("Size", fileRow["FileSize"].ToString());
			Add("Version", fileRow["Version"].ToString());
			Add("Language", fileRow["Language"].ToString());
			Add("Attributes", fileRow["Attributes"].ToString());
			Add("Sequence", fileRow["Sequence"].ToString());
		}

		private void Add(string name, string value)
		{
			this.listDetails.Items.Add(new ListViewItem(new string[] { name, value }));
		}
	}
}
