using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxtaBex
{
	/// <summary>
	/// Edits a long text cell in a multi-line box; OK hands the text back to the grid.
	/// </summary>
	public class MultilineEditBox : Form
	{
		private TextBox textBox;

		public MultilineEditBox(string text)
		{
			// Sized first, so the anchored controls keep their places when the box is resized.
			this.ClientSize = new Size(500, 350);
			this.textBox = new TextBox();
			this.textBox.Multiline = true;
			this.textBox.AcceptsReturn = true;
			this.textBox.AcceptsTab = true;
			this.textBox.WordWrap = false;
			this.textBox.ScrollBars = ScrollBars.Both;
			this.textBox.SetBounds(8, 8, 484, 300);
			this.textBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.textBox.Text = text;
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(326, 316, 80, 26);
			ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(412, 316, 80, 26);
			cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.Controls.AddRange(new Control[] { this.textBox, ok, cancel });
			this.CancelButton = cancel;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Edit Text";
		}

		public string GetText()
		{
			return this.textBox.Text;
		}
	}
}
