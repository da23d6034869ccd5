using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxtaBex
{
	/// <summary>
	/// A project window: one package open for editing, shown as an MDI child of ParentForm. The
	/// table list and project tree sit on the left, the content area (grid or panel) on the right
	/// and the output, error and validation lists below.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		public ContextMenu contextMenu1;
		private TabControl tabControlLeft;
		private TabPage tabPageTables;
		private TabPage tabPageProject;
		private ListView listViewTables;
		private Splitter splitterLeft;
		private Panel panelContent;
		private Panel panelGrid;
		private Splitter splitterBottom;
		private Panel panelOutput;
		private TabControl tabControlOutput;
		private TabPage tabPageOutput;
		private TabPage tabPageErrors;
		private TabPage tabPageValidation;
		private ListView outputList;
		private ListView errorList;
		private ListView validationList;
		private StatusStrip statusBar;
		private ToolStripStatusLabel statusText;
		private ToolStripProgressBar progressBar;
		private MainMenu mainMenu1;

		public Form1()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.contextMenu1 = new ContextMenu();
			this.listViewTables = new ListView();
			this.listViewTables.Dock = DockStyle.Fill;
			this.listViewTables.View = View.List;
			this.listViewTables.MultiSelect = false;
			this.listViewTables.HideSelection = false;
			this.listViewTables.Sorting = SortOrder.Ascending;
			this.tabPageTables = new TabPage("Tables");
			this.tabPageTables.Controls.Add(this.listViewTables);
			this.tabPageProject = new TabPage("Project");
			this.tabControlLeft = new TabControl();
			this.tabControlLeft.Dock = DockStyle.Left;
			this.tabControlLeft.Width = 230;
			this.tabControlLeft.TabPages.AddRange(new TabPage[] { this.tabPageTables, this.tabPageProject });
			this.splitterLeft = new Splitter();
			this.splitterLeft.Dock = DockStyle.Left;

			// Content area: the grid sits in panelGrid inside panelContent, two containers below
			// this form; other panels take panelGrid's place in panelContent.
			this.panelGrid = new Panel();
			this.panelGrid.Dock = DockStyle.Fill;
			this.panelContent = new Panel();
			this.panelContent.Dock = DockStyle.Fill;
			this.panelContent.Controls.Add(this.panelGrid);

			// Output lists: list, tab page, tab control, panel, then this form.
			this.outputList = CreateList();
			this.errorList = CreateList();
			this.validationList = CreateList();
			this.tabPageOutput = new TabPage("Output");
			this.tabPageOutput.Controls.Add(this.outputList);
			this.tabPageErrors = new TabPage("Errors");
			this.tabPageErrors.Controls.Add(this.errorList);
			this.tabPageValidation = new TabPage("Validation");
			this.tabPageValidation.Controls.Add(this.validationList);
			this.tabControlOutput = new TabControl();
			this.tabControlOutput.Dock = DockStyle.Fill;
			this.tabControlOutput.TabPages.AddRange(new TabPage[] { this.tabPageOutput, this.tabPageErrors, this.tabPageValidation });
			this.panelOutput = new Panel();
			this.panelOutput.Dock = DockStyle.Bottom;
			this.panelOutput.Height = 160;
			this.panelOutput.Controls.Add(this.tabControlOutput);
			this.splitterBottom = new Splitter();
			this.splitterBottom.Dock = DockStyle.Bottom;

			this.statusText = new ToolStripStatusLabel();
			this.statusText.Spring = true;
			this.statusText.TextAlign = ContentAlignment.MiddleLeft;
			this.progressBar = new ToolStripProgressBar();
			this.progressBar.Size = new Size(200, 16);
			this.statusBar = new StatusStrip();
			this.statusBar.Items.AddRange(new ToolStripItem[] { this.statusText, this.progressBar });

			this.mainMenu1 = new MainMenu();
			this.Menu = this.mainMenu1;
			this.Controls.Add(this.panelContent);
			this.Controls.Add(this.splitterBottom);
			this.Controls.Add(this.panelOutput);
			this.Controls.Add(this.splitterLeft);
			this.Controls.Add(this.tabControlLeft);
			this.Controls.Add(this.statusBar);
			this.ClientSize = new Size(900, 600);
			this.Text = "Untitled";
		}

		public bool NewProject()
		{
			return true;
		}

		public bool OpenProject(string fileName)
		{
			this.Text = fileName;
			return true;
		}

		public void ResizeColumns()
		{
		}

		private ListView CreateList()
		{
			ListView list = new ListView();
			list.Dock = DockStyle.Fill;
			list.View = View.Details;
			list.FullRowSelect = true;
			list.Columns.Add("", 70, HorizontalAlignment.Left);
			list.Columns.Add("Message", 800, HorizontalAlignment.Left);
			return list;
		}
	}
}
