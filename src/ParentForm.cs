/*
 * Runs the program: Main starts a ParentForm, an MDI container with a File menu, a Window menu and
 * a toolbar with one toggle button. File commands create Form1 project windows, and OpenProject
 * and ShowProject attach them as child windows. The toggle resizes the columns of the active
 * child, and children can read its state through IsColumnSizeButtonPressed.
 */
using System;
using System.Windows.Forms;

namespace IxtaBex
{
	/// <summary>
	/// The program's top window: an MDI container whose children are the project windows (Form1).
	/// </summary>
	public partial class ParentForm : System.Windows.Forms.Form
	{
		private MainMenu mainMenu;
		private MenuItem menuFile;
		private MenuItem menuWindow;
		private ToolBar toolBar;
		private ToolBarButton buttonColumnSize;

		public ParentForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.mainMenu = new MainMenu();
			this.menuFile = new MenuItem("&File");
			this.menuFile.MergeType = MenuMerge.MergeItems;
			this.menuFile.MenuItems.Add(new MenuItem("&New", new EventHandler(this.menuNew_Click), Shortcut.CtrlN));
			this.menuFile.MenuItems.Add(new MenuItem("&Open...", new EventHandler(this.menuOpen_Click), Shortcut.CtrlO));
			AddTransformCommands(this.menuFile);
			AddMoreCommands(this.menuFile);
			this.menuFile.MenuItems.Add(new MenuItem("-"));
			this.menuFile.MenuItems.Add(new MenuItem("E&xit", new EventHandler(this.menuExit_Click)));
			this.menuWindow = new MenuItem("&Window");
			this.menuWindow.MdiList = true;
			this.menuWindow.MergeOrder = 10;
			this.menuWindow.MenuItems.Add(new MenuItem("&Cascade", delegate { LayoutMdi(MdiLayout.Cascade); }));
			this.menuWindow.MenuItems.Add(new MenuItem("Tile &Horizontal", delegate { LayoutMdi(MdiLayout.TileHorizontal); }));
			this.mainMenu.MenuItems.AddRange(new MenuItem[] { this.menuFile, this.menuWindow });

			this.toolBar = new ToolBar();
			this.buttonColumnSize = new ToolBarButton("Fit columns");
			this.buttonColumnSize.Style = ToolBarButtonStyle.ToggleButton;
			this.buttonColumnSize.ToolTipText = "Size the grid's columns to their longest value";
			this.toolBar.Buttons.Add(this.buttonColumnSize);
			this.toolBar.ButtonClick += new ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			this.toolBar.ShowToolTips = true;

			this.Controls.Add(this.toolBar);
			this.IsMdiContainer = true;
			this.Menu = this.mainMenu;
			this.Text = "IxtaBex";
			this.ClientSize = new System.Drawing.Size(1000, 700);
		}

		/// <summary>
		/// The transform project commands of the File menu.
		/// </summary>
		partial void AddTransformCommands(MenuItem file);

		/// <summary>
		/// The other File menu commands (recent files, tools).
		/// </summary>
		partial void AddMoreCommands(MenuItem file);

		/// <summary>
		/// Windows Forms dialogs and the clipboard need a single-threaded apartment.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Application.Run(new ParentForm());
		}

		/// <summary>
		/// This code holds no licence mechanism, so the product is always NONE.
		/// </summary>
		public msi.PRODUCT GetProduct()
		{
			return msi.PRODUCT.NONE;
		}

		public bool IsColumnSizeButtonPressed()
		{
			return this.buttonColumnSize.Pushed;
		}

		private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			Form1 active = this.ActiveMdiChild as Form1;
			if (e.Button == this.buttonColumnSize && active != null)
				active.ResizeColumns();
		}

		/// <summary>
		/// Shows a project window as a child of this one.
		/// </summary>
		public Form1 ShowProject(Form1 project)
		{
			// Only projects opened from an existing package are remembered, by their data set's
			// file name.
			if (project.projectType == ProjectType.MSI_EXIST)
				RememberFile(project.getDataSet().GetFileName());
			project.MdiParent = this;
			project.Show();
			return project;
		}

		private void menuNew_Click(object sender, EventArgs e)
		{
			Form1 project = new Form1();
			if (project.NewProject())
				ShowProject(project);
		}

		private void menuOpen_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "Windows Installer (*.msi;*.msm)|*.msi;*.msm|All files (*.*)|*.*";
			if (dialog.ShowDialog(this) == DialogResult.OK)
				OpenProject(dialog.FileName);
		}

		public Form1 OpenProject(string fileName)
		{
			Form1 project = new Form1();
			// A failed open disposes the window and returns null, so callers must check the
			// result.
			if (!project.OpenProject(fileName))
			{
				MessageBox.Show(this, "The file could not be opened: " + fileName, "Open", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				project.Dispose();
				return null;
			}
			return ShowProject(project);
		}

		private void menuExit_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
