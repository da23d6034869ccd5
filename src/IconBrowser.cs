/*
 * Lets the user pick a file that holds icons, by typing a path or through a file dialog, and
 * previews its first icon. The text box is the only state: Browse writes to it, its TextChanged
 * handler refreshes the preview and enables OK only for a readable icon, and getIconFileName
 * returns the text after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxtaBex
{
	/// <summary>
	/// Chooses an icon file (.ico, or an .exe or .dll holding icons) and shows its first icon;
	/// getIconFileName gives the file after OK.
	/// </summary>
	public class IconBrowser : Form
	{
		private TextBox textBoxFile;
		private Button buttonBrowse;
		private PictureBox pictureBox;
		private Button buttonOK;
		private Button buttonCancel;

		public IconBrowser()
		{
			this.textBoxFile = new TextBox();
			this.textBoxFile.SetBounds(12, 12, 300, 20);
			this.textBoxFile.TextChanged += new EventHandler(this.textBoxFile_TextChanged);
			this.buttonBrowse = new Button();
			this.buttonBrowse.Text = "Browse...";
			this.buttonBrowse.SetBounds(320, 10, 78, 24);
			this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
			this.pictureBox = new PictureBox();
			this.pictureBox.SetBounds(12, 44, 48, 48);
			this.pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
			this.pictureBox.BorderStyle = BorderStyle.FixedSingle;
			this.buttonOK = new Button();
			this.buttonOK.Text = "OK";
			this.buttonOK.DialogResult = DialogResult.OK;
			// Starts disabled because the box is empty and TextChanged has not fired yet.
			this.buttonOK.Enabled = false;
			this.buttonOK.SetBounds(236, 68, 78, 24);
			this.buttonCancel = new Button();
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.SetBounds(320, 68, 78, 24);
			this.Controls.AddRange(new Control[] { this.textBoxFile, this.buttonBrowse, this.pictureBox, this.buttonOK, this.buttonCancel });
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(410, 104);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.Text = "Choose Icon";
		}

		public string getIconFileName()
		{
			// Returns the text whichever button closed the dialog, so callers check the dialog
			// result first.
			return this.textBoxFile.Text;
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "Icons (*.ico;*.exe;*.dll)|*.ico;*.exe;*.dll|All files (*.*)|*.*";
			if (dialog.ShowDialog(this) == DialogResult.OK)
				this.textBoxFile.Text = dialog.FileName;
		}

		/// <summary>
		/// Shows the file's first icon; OK is allowed only for a file whose icon can be read.
		/// </summary>
		private void textBoxFile_TextChanged(object sender, EventArgs e)
		{
			try
			{
				// Runs on every keystroke, so partial paths are common here; 0 is passed as the
				// icon index.
				this.pictureBox.Image = T_Icon.GetImageFromFile(this.textBoxFile.Text, 0);
			}
			catch
			{
				// Any failure, such as a missing or non-icon file, clears the preview instead of
				// leaving the previous icon on show.
				this.pictureBox.Image = null;
			}
			this.buttonOK.Enabled = this.pictureBox.Image != null;
		}
	}
}
