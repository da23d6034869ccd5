using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxtaBex
{
	/// <summary>
	/// Dialog to pick a directory of the package from its directory tree; it opens on the
	/// directory whose key it is given.
	/// </summary>
	public class DirectorySelect : Form
	{
		private Form1 form1;
		private TreeViewProject treeDirectories;
		private string key;

		public DirectorySelect(Form1 form1, string dirKey)
		{
			this.form1 = form1;
			this.Text = "Select Directory";
			this.ClientSize = new Size(320, 360);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.treeDirectories = new TreeViewProject(form1, new ListView(), null, null);
			this.treeDirectories.HideSelection = false;
			this.treeDirectories.SetBounds(10, 10, 300, 304);
			TreeNode[] found = dirKey == null ? new TreeNode[0] : this.treeDirectories.Nodes.Find(dirKey, true);
			if (found.Length > 0)
			{
				this.treeDirectories.SelectedNode = found[0];
				this.key = (string)found[0].Tag;
			}
			// Under Mono the tree of a closed dialog gives back the node set before it was shown,
			// so the key is kept as the user picks.
			this.treeDirectories.AfterSelect += delegate(object sender, TreeViewEventArgs e) { this.key = (string)e.Node.Tag; };
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(140, 324, 80, 26);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(230, 324, 80, 26);
			this.Controls.AddRange(new Control[] { this.treeDirectories, ok, cancel });
			this.AcceptButton = ok;
			this.CancelButton = cancel;
		}

		/// <summary>
		/// The target path of the chosen directory.
		/// </summary>
		public string getFullPath()
		{
			return ((T_Directory)form1.getTable("Directory")).getFullPathFromKey(getKey() ?? "");
		}

		/// <summary>
		/// The key of the chosen directory, or null when none is chosen.
		/// </summary>
		public string getKey()
		{
			return this.key;
		}
	}
}
