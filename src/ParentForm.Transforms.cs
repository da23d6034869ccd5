/*
 * Adds three File menu commands that build transform projects. Each handler asks its questions in
 * turn through AskFile and AskChoice, and it stops at the first cancel because those helpers
 * return null or -1. The handler then passes a delegate to StartTransform. StartTransform creates
 * a fresh Form1 and runs the delegate on it. On success it hands the window to ShowProject; on
 * failure it reports the package and disposes the window.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace IxtaBex
{
	/// <summary>
	/// The File menu's transform commands: a new transform of a package, an existing transform
	/// opened on its package, and the differences between two packages.
	/// </summary>
	public partial class ParentForm
	{
		/// <summary>
		/// Shared by all three handlers; the All files entry still lets a package with another
		/// extension be chosen.
		/// </summary>
		private const string PackageFilter = "Windows Installer (*.msi;*.msm)|*.msi;*.msm|All files (*.*)|*.*";

		partial void AddTransformCommands(MenuItem file)
		{
			file.MenuItems.Add(new MenuItem("New &Transform...", new EventHandler(this.menuNewTransform_Click)));
			file.MenuItems.Add(new MenuItem("Open T&ransform...", new EventHandler(this.menuOpenTransform_Click)));
			file.MenuItems.Add(new MenuItem("View &Differences...", new EventHandler(this.menuViewDifferences_Click)));
		}

		private void menuNewTransform_Click(object sender, EventArgs e)
		{
			string package = AskFile("Package to transform", PackageFilter, null);
			// The choice dialog only appears when a package was picked. Index 0 passes true for
			// changed tables only, and index 1 passes false.
			int view = package == null ? -1 : AskChoice("New Transform", "Show only the tables the transform changes", "Show all tables");
			if (view >= 0)
				StartTransform(delegate (Form1 project) { return project.NewTransform(package, view == 0); }, package);
		}

		private void menuOpenTransform_Click(object sender, EventArgs e)
		{
			string transform = AskFile("Transform to open", "Transforms (*.mst)|*.mst|All files (*.*)|*.*", null);
			// Offers whatever RegistryMsi.TransformGetLastFile returns for this transform; AskFile
			// ignores the offer when it is null.
			string package = transform == null ? null : AskFile("Package the transform applies to", PackageFilter, RegistryMsi.TransformGetLastFile(transform));
			// Index 0 is changed tables only, 1 is all tables applied and 2 is a response
			// transform. The delegate passes view == 0 and view == 2, so picking 1 sends false,
			// false.
			int view = package == null ? -1 : AskChoice("Open Transform", "Show only the tables the transform changes", "Show all tables with the transform applied", "Response transform (applied)");
			if (view >= 0)
				StartTransform(delegate (Form1 project) { return project.OpenTransform(package, transform, view == 0, view == 2); }, package);
		}

		private void menuViewDifferences_Click(object sender, EventArgs e)
		{
			string package1 = AskFile("Original package", PackageFilter, null);
			// The second dialog opens only after a first pick, so a non-null package2 means both
			// files were chosen.
			string package2 = package1 == null ? null : AskFile("Package to compare it with", PackageFilter, null);
			if (package2 != null)
				StartTransform(delegate (Form1 project) { return project.ViewDifferences(package1, package2); }, package1);
		}

		/// <summary>
		/// Shows a new project window that start has filled, or tells that package could not be
		/// read.
		/// </summary>
		private void StartTransform(Func<Form1, bool> start, string package)
		{
			Form1 project = new Form1();
			// A false result means the project could not be filled, so the window is disposed
			// without ever being shown.
			if (start(project))
				ShowProject(project);
			else
			{
				MessageBox.Show(this, "The transform could not be made or read on " + package, "Transform", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				project.Dispose();
			}
		}

		/// <summary>
		/// A file chosen in an open dialog, offering offered first; null when cancelled.
		/// </summary>
		private string AskFile(string title, string filter, string offered)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Title = title;
			dialog.Filter = filter;
			if (offered != null)
			{
				// Splits the offered path so the dialog opens in its folder with the file name
				// already filled in.
				dialog.InitialDirectory = Path.GetDirectoryName(offered);
				dialog.FileName = Path.GetFileName(offered);
			}
			return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
		}

		/// <summary>
		/// The index of the choice picked in a small dialog (the first is preset); -1 when
		/// cancelled.
		/// </summary>
		private int AskChoice(string title, params string[] choices)
		{
			Form dialog = new Form();
			dialog.Text = title;
			dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
			// Height is 40 plus 26 per choice, so three choices give a 340 x 118 client area.
			dialog.ClientSize = new System.Drawing.Size(340, 40 + 26 * choices.Length);
			RadioButton[] buttons = new RadioButton[choices.Length];
			for (int i = 0; i < choices.Length; i++)
			{
				buttons[i] = new RadioButton();
				buttons[i].Text = choices[i];
				buttons[i].Checked = i == 0;
				// Radio buttons stack 26 pixels apart from y = 8; with three choices the last one
				// sits at y = 60.
				buttons[i].SetBounds(10, 8 + 26 * i, 320, 22);
				dialog.Controls.Add(buttons[i]);
			}
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			// Both buttons sit 32 pixels above the bottom edge; Cancel ends at x = 330, inside the
			// 340-wide area.
			ok.SetBounds(170, dialog.ClientSize.Height - 32, 75, 26);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(255, dialog.ClientSize.Height - 32, 75, 26);
			dialog.Controls.AddRange(new Control[] { ok, cancel });
			// Enter presses OK and Esc presses Cancel, and ShowDialog reports Cancel for the
			// latter.
			dialog.AcceptButton = ok;
			dialog.CancelButton = cancel;
			if (dialog.ShowDialog(this) != DialogResult.OK)
				return -1;
			// Radio buttons on one form check one at a time and the first is preset, so the index
			// found is the picked choice.
			return Array.FindIndex(buttons, delegate (RadioButton button) { return button.Checked; });
		}
	}
}
