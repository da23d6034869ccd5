using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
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
		private OutputDataGrid outputList;
		private OutputDataGrid errorList;
		private OutputDataGrid validationList;
		private StatusStrip statusBar;
		private ToolStripStatusLabel statusText;
		private ToolStripProgressBar progressBar;
		private MainMenu mainMenu1;
		private MsiDataGrid dataGrid;
		private TreeViewProject treeViewProject;
		private ImageList imageList;
		private MsiDataSet dataSet;
		public ProjectType projectType = ProjectType.NONE;
		/// <summary>
		/// The transform a transform project writes to; null until it has one.
		/// </summary>
		public string transformFileName = null;
		/// <summary>
		/// The temporary file a new package lives in until its first save.
		/// </summary>
		private string newProjectFile = null;
		private ArrayList modulesToAdd = new ArrayList();
		private ArrayList modulesToRemove = new ArrayList();
		public delegate void ConvertRowToRegistryInvoker(DataRow thisRow, Form1 form1);
		private delegate void TextInvoker(string text);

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
			this.imageList = new ImageList();
			this.treeViewProject = new TreeViewProject(this, null, null, null);
			this.treeViewProject.Dock = DockStyle.Fill;
			this.treeViewProject.ImageList = this.imageList;
			this.tabPageProject = new TabPage("Project");
			this.tabPageProject.Controls.Add(this.treeViewProject);
			this.listViewTables.SelectedIndexChanged += new EventHandler(this.listViewTables_SelectedIndexChanged);
			this.tabControlLeft = new TabControl();
			this.tabControlLeft.Dock = DockStyle.Left;
			this.tabControlLeft.Width = 230;
			this.tabControlLeft.TabPages.AddRange(new TabPage[] { this.tabPageTables, this.tabPageProject });
			// The project tree reads its tables when it is first shown, so opening a package loads
			// no rows before they are wanted.
			this.tabControlLeft.SelectedIndexChanged += delegate
			{
				if (this.tabControlLeft.SelectedTab == this.tabPageProject && this.treeViewProject.Nodes.Count == 0)
					this.treeViewProject.LoadProject();
			};
			this.splitterLeft = new Splitter();
			this.splitterLeft.Dock = DockStyle.Left;

			// Content area: the grid sits in panelGrid inside panelContent, two containers below
			// this form; other panels take panelGrid's place in panelContent.
			this.panelGrid = new Panel();
			this.panelGrid.Dock = DockStyle.Fill;
			this.dataGrid = new MsiDataGrid();
			this.dataGrid.Dock = DockStyle.Fill;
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
			MenuItem menuFile = new MenuItem("&File");
			menuFile.MergeType = MenuMerge.MergeItems;
			menuFile.MenuItems.AddRange(new MenuItem[] {
				MenuCommand("&Save", delegate { SaveProject(FileCompressorWorker.SaveType.SaveOnly); }, 10),
				MenuCommand("Save &As...", delegate { SaveAs(); }, 10),
				MenuCommand("Save && &Build", delegate { SaveProject(FileCompressorWorker.SaveType.SaveAndBuild); }, 10),
				MenuCommand("Save As && B&uild...", delegate { SaveProject(FileCompressorWorker.SaveType.SaveAsAndBuild); }, 10),
				MenuCommand("C&lean Build", delegate { SaveProject(FileCompressorWorker.SaveType.SaveCleanBuild); }, 10),
				MenuCommand("Build &Options...", delegate { ShowBuildOptions(); }, 10),
				MenuCommand("-", null, 10),
				MenuCommand("&Import Table...", new EventHandler(this.mIImportTable_Click), 10),
				MenuCommand("&Export Table...", new EventHandler(this.mIExportTable_Click), 10),
				MenuCommand("Summary &Information...", new EventHandler(this.mISummaryInfo_Click), 10),
				MenuCommand("-", null, 10),
				MenuCommand("&Close", delegate { Close(); }, 10) });
			MenuItem menuEdit = new MenuItem("&Edit");
			menuEdit.MergeOrder = 1;
			menuEdit.MenuItems.AddRange(new MenuItem[] {
				new MenuItem("&Copy Rows", delegate { this.dataGrid.CopySelectedRows(); }),
				new MenuItem("&Paste Rows", delegate { this.dataGrid.pasteRow(); }),
				new MenuItem("&Delete Rows", delegate { this.dataGrid.DeleteSelectedRows(); }),
				new MenuItem("Drop &Table", delegate { DropTable(); }),
				new MenuItem("&Find...", delegate { FindInGrid(); }) });
			this.menuItemCustomAction = new MenuItem("Custom &Action...", new EventHandler(this.menuItem40_Click));
			MenuItem menuAdd = new MenuItem("&Add");
			menuAdd.MergeOrder = 2;
			menuAdd.MenuItems.AddRange(new MenuItem[] {
				new MenuItem("&Feature", delegate { GetTreeView().AddNewFeature(); }),
				new MenuItem("&Component", delegate { GetTreeView().AddNewComponent(); }),
				new MenuItem("F&iles...", delegate { DisplayFilePanel(null); }),
				new MenuItem("&Registry...", delegate { DisplayRegPanel(); }),
				new MenuItem("&Merge Module...", delegate { DisplayMMPanel(false); }),
				new MenuItem("Command-line &Shortcut...", new EventHandler(this.mI_AddCommandLine_Click)),
				new MenuItem("A&dvertised Shortcut", new EventHandler(this.mI_AdAdShortcuts_Click)),
				new MenuItem("&Environment Variable", new EventHandler(this.mIAddEnviron_Click)),
				new MenuItem("Service &Install", new EventHandler(this.mINewService_Click)),
				new MenuItem("Service C&ontrol", new EventHandler(this.mIServiceControl_Click)),
				new MenuItem("I&NI File Entry", new EventHandler(this.mIAddINIFile_Click)),
				new MenuItem("ODBC Data &Source", new EventHandler(this.mIAddDataSource_Click)),
				new MenuItem("ODBC Dri&ver", new EventHandler(this.mIAddDriver_Click)),
				new MenuItem("ODBC &Translator", new EventHandler(this.mIAddTranslator_Click)),
				new MenuItem("E&xtension", new EventHandler(this.mIExtensionAdd_Click)),
				this.menuItemCustomAction });
			MenuItem menuTools = new MenuItem("&Tools");
			menuTools.MergeOrder = 3;
			menuTools.MenuItems.AddRange(new MenuItem[] {
				new MenuItem("&Validate", delegate { Validate(); }),
				new MenuItem("&Convert Registry to COM Tables...", new EventHandler(this.mIConvertRegistry_Click)),
				new MenuItem("&Move Registry to File Components", new EventHandler(this.mIMoveRegistry_Click)),
				new MenuItem("C&apture Registry Changes...", new EventHandler(this.mICapture_Click)),
				new MenuItem("&Purge Unused Directories", delegate { ((T_Directory)getTable("Directory")).RemoveUnusedDirs(); }),
				new MenuItem("&Default Directory...", new EventHandler(this.mIDefaultDir_Click)),
				new MenuItem("&Options...", new EventHandler(this.mIOptions_Click)) });
			this.mainMenu1.MenuItems.AddRange(new MenuItem[] { menuFile, menuEdit, menuAdd, menuTools });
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

		/// <summary>
		/// Starts a new package in a temporary file filled with the defaults of a new project; the
		/// first save asks for its name.
		/// </summary>
		public bool NewProject()
		{
			this.dataSet = new MsiDataSet(this);
			this.newProjectFile = Path.Combine(Path.GetTempPath(), "IxtaBex" + Guid.NewGuid().ToString("N") + ".msi");
			if (!this.dataSet.CreateNewDatabase(this.newProjectFile))
				return false;
			this.projectType = ProjectType.MSI_NEW;
			this.dataGrid.Initialise(this.dataSet, true);
			DefaultValues.setForNewProject(this, null);
			this.treeViewProject.LoadProject();
			this.Text = "Untitled";
			DisplayBlankPanel();
			return true;
		}

		/// <summary>
		/// Opens an existing package; its rows load as the configured load method says.
		/// </summary>
		public bool OpenProject(string fileName)
		{
			this.dataSet = new MsiDataSet(this);
			int method = LoadDataMethods.getMethod();
			ListView list = this.listViewTables;
			if (!this.dataSet.LoadAllTables(fileName, ref list, true, false, method == LoadDataMethods.FirstUp))
				return false;
			this.projectType = ProjectType.MSI_EXIST;
			this.dataGrid.Initialise(this.dataSet, true);
			this.Text = fileName;
			DisplayBlankPanel();
			// The worker reports to this window, so it starts once the window is loaded.
			this.loadInBackground = method == LoadDataMethods.Background;
			return true;
		}

		/// <summary>
		/// Loads every table not yet loaded, one at a time on the window's thread.
		/// </summary>
		private void LoadAllInBackground()
		{
			foreach (ListViewItem item in (ListViewItem[])Invoke(new Func<ListViewItem[]>(delegate
			{
				ListViewItem[] items = new ListViewItem[this.listViewTables.Items.Count];
				this.listViewTables.Items.CopyTo(items, 0);
				return items;
			})))
			{
				if (IsDisposed)
					return;
				Invoke(new TextInvoker(delegate(string name) { getTable(name); }), new object[] { item.Text });
			}
		}

		/// <summary>
		/// The named table, created when the package has none, with its rows read from the package
		/// on first use; it is listed in the table list.
		/// </summary>
		public Table getTable(string tableName)
		{
			Table table = this.dataSet.getTable(tableName);
			if (!table.DataLoaded && this.dataSet.GetDatabase() != null)
				this.dataSet.LoadTable(this.dataSet.GetDatabase(), tableName, false);
			bool listed = false;
			foreach (ListViewItem item in this.listViewTables.Items)
			{
				if (item.Text.Equals(tableName))
				{
					listed = true;
					break;
				}
			}
			if (!listed)
				OnWindow(delegate { this.listViewTables.Items.Add(tableName); });
			return table;
		}

		public MsiDataSet getDataSet()
		{
			return this.dataSet;
		}

		public MsiDataGrid getDataGrid()
		{
			return this.dataGrid;
		}

		public ListView GetListView()
		{
			return this.listViewTables;
		}

		public TreeViewProject GetTreeView()
		{
			return this.treeViewProject;
		}

		public ImageList GetImageList()
		{
			return this.imageList;
		}

		/// <summary>
		/// Shows the named table in the grid.
		/// </summary>
		public void ShowTable(string tableName)
		{
			Table table = getTable(tableName);
			// Mono's DataGrid fails when it loses the focus before it has data, so the grid joins
			// its panel when it first shows a table.
			if (this.dataGrid.Parent == null)
				this.panelGrid.Controls.Add(this.dataGrid);
			this.panelGrid.BringToFront();
			this.dataGrid.BindToDataGrid(this.dataSet, table.TableName);
		}

		/// <summary>
		/// Shows panel in the content area in place of the grid or the panel shown before.
		/// </summary>
		public void ShowPanel(Control panel)
		{
			foreach (Control shown in this.panelContent.Controls)
			{
				if (shown != this.panelGrid && shown != panel)
				{
					this.panelContent.Controls.Remove(shown);
					shown.Dispose();
					break;
				}
			}
			panel.Dock = DockStyle.Fill;
			if (!this.panelContent.Controls.Contains(panel))
				this.panelContent.Controls.Add(panel);
			panel.BringToFront();
		}

		private void listViewTables_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.listViewTables.SelectedItems.Count > 0)
				ShowTable(this.listViewTables.SelectedItems[0].Text);
		}

		/// <summary>
		/// Takes the table selected in the table list out of the data set, with the links other
		/// tables have to it, so that Save drops it from the package.
		/// </summary>
		private void DropTable()
		{
			if (this.listViewTables.SelectedItems.Count == 0)
				return;
			ListViewItem item = this.listViewTables.SelectedItems[0];
			DataTable table = this.dataSet.Tables[item.Text];
			foreach (DataRelation relation in new ArrayList(this.dataSet.Relations))
				if (relation.ParentTable == table || relation.ChildTable == table)
					this.dataSet.Relations.Remove(relation);
			foreach (DataTable other in this.dataSet.Tables)
				foreach (Constraint constraint in new ArrayList(other.Constraints))
					if (constraint is ForeignKeyConstraint && (other == table || ((ForeignKeyConstraint)constraint).RelatedTable == table))
						other.Constraints.Remove(constraint);
			// The grid lets go of the table, its style and its row position, or Save would end
			// its edit and add an empty row, and a new table of that name would be shown through
			// the old ones; it leaves its panel first, as ShowTable finds it (see there).
			this.panelGrid.Controls.Remove(this.dataGrid);
			this.dataGrid.SetDataBinding(null, null);
			this.dataGrid.TableStyles.Remove(this.dataGrid.TableStyles[table.TableName]);
			this.dataGrid.BindingContext = new BindingContext();
			this.dataSet.setCurrentTable(null);
			DisplayBlankPanel();
			this.dataSet.Tables.Remove(table);
			item.Remove();
		}

		public void ResizeColumns()
		{
			if (this.dataSet != null && this.dataSet.getCurrentTableName() != null)
				this.dataGrid.SetColsToMaxLength(this.dataSet.getCurrentTableName(), false, ((ParentForm)this.ParentForm).IsColumnSizeButtonPressed());
		}

		/// <summary>
		/// Runs action on the window's thread and waits for it.
		/// </summary>
		private void OnWindow(MethodInvoker action)
		{
			if (InvokeRequired)
				Invoke(action);
			else
				action();
		}

		/// <summary>
		/// Shows the current table and row of the grid.
		/// </summary>
		public void setStatusBarText()
		{
			Table table = this.dataSet.getCurrentTable();
			if (table != null)
				setStatusBarText("Table: " + table.TableName + "   Row " + (this.dataGrid.CurrentRowIndex + 1) + " of " + table.Rows.Count);
		}

		public void setStatusBarText(string text)
		{
			OnWindow(delegate { this.statusText.Text = text; });
		}

		/// <summary>
		/// Adds a line to the output list; table and key, when given, let a double click go to
		/// the row.
		/// </summary>
		public void Output_AddRow(string message, string table, string key, int type)
		{
			this.outputList.AddRow(TypeName(type), TypeName(type), message + Location(table, null, key));
		}

		public void Output_AddInfo(string message)
		{
			Output_AddRow(message, null, null, ERROR_TYPE.INFORMATION);
		}

		public void ErrorGrid_AddError(string message, string table, string key, int type)
		{
			this.errorList.AddRow(TypeName(type), TypeName(type), message + Location(table, null, key));
		}

		public void ErrorGrid_AddInfo(string message, string table, string key)
		{
			ErrorGrid_AddError(message, table, key, ERROR_TYPE.INFORMATION);
		}

		public void AddLineToError(string message)
		{
			ErrorGrid_AddError(message, null, null, ERROR_TYPE.INFORMATION);
		}

		/// <summary>
		/// One finding of a validation check: "ICE" + number, error (0) or warning (1), and the
		/// message with the place it was found.
		/// </summary>
		public void AddInLineErrorInvoke(string ice, string message, string table, string key, string column, int type)
		{
			this.validationList.AddRow("ICE" + ice, TypeName(type), message + Location(table, column, key));
		}

		private static string TypeName(int type)
		{
			return type == ERROR_TYPE.ERROR ? "error" : type == ERROR_TYPE.WARNING ? "warning" : "info";
		}

		/// <summary>
		/// " Table: t, Column: c, Key(s): k" for the parts that are given, as the lists read them
		/// back to go to a row.
		/// </summary>
		private static string Location(string table, string column, string key)
		{
			string text = "";
			if (table != null && table.Length > 0)
				text += " Table: " + table + ",";
			if (column != null && column.Length > 0)
				text += " Column: " + column + ",";
			if (key != null && key.Length > 0)
				text += " Key(s): " + key;
			return text.TrimEnd(',');
		}

		public void ClearErrors()
		{
			OnWindow(delegate { this.errorList.Clear_All_Rows(); });
		}

		/// <summary>
		/// Shows the lists below the content area, on the errors page when errors is set.
		/// </summary>
		public void ToggleOutput(bool show, bool output, bool errors)
		{
			OnWindow(delegate
			{
				this.panelOutput.Visible = show;
				this.splitterBottom.Visible = show;
				if (errors)
					this.tabControlOutput.SelectedTab = this.tabPageErrors;
				else if (output)
					this.tabControlOutput.SelectedTab = this.tabPageOutput;
			});
		}

		/// <summary>
		/// Shows tableName in the grid on the row whose key is key ("k1;k2;") and the column named.
		/// </summary>
		public void GoToTablePosition(string tableName, string columnName, string key)
		{
			if (!this.dataSet.Tables.Contains(tableName))
				return;
			ShowTable(tableName);
			Table table = getTable(tableName);
			if (key != null)
				this.dataGrid.FindRow(table, key);
			if (columnName != null && table.Columns.Contains(columnName))
				this.dataGrid.setCurrentCell(this.dataGrid.CurrentRowIndex, table.Columns.IndexOf(columnName));
		}

		public void ProgressValIncrement()
		{
			OnWindow(delegate { this.progressBar.Value = Math.Min(this.progressBar.Maximum, this.progressBar.Value + 1); });
		}

		public void ProgressVal_SetTextInvoke(string text)
		{
			setStatusBarText(text);
		}

		public void ProgressValResetInvoke()
		{
			OnWindow(delegate { this.progressBar.Value = 0; });
		}

		/// <summary>
		/// Validates the package on a worker thread: the 87 checks step the progress bar and each
		/// finding goes to the validation list.
		/// </summary>
		public System.Threading.Thread Validate()
		{
			this.validationList.Clear_All_Rows();
			this.progressBar.Minimum = 0;
			this.progressBar.Maximum = 87;
			this.progressBar.Value = 0;
			this.tabControlOutput.SelectedTab = this.tabPageValidation;
			System.Threading.Thread worker = new System.Threading.Thread(new System.Threading.ThreadStart(new ICEValidator(this).DoAll));
			worker.IsBackground = true;
			worker.Start();
			return worker;
		}

		/// <summary>
		/// The error list: build checks and save results.
		/// </summary>
		public OutputDataGrid GetErrorList()
		{
			return this.errorList;
		}

		/// <summary>
		/// The validation list, whose rows are the findings of the last run.
		/// </summary>
		public OutputDataGrid GetValidationList()
		{
			return this.validationList;
		}

		/// <summary>
		/// Validation results are kept only in the full editions; this code has no licence
		/// mechanism, so the product is always NONE and the list is cleared.
		/// </summary>
		public void ClearValOnTrialAndFree()
		{
			if (((ParentForm)this.MdiParent).GetProduct() == msi.PRODUCT.NONE)
				OnWindow(delegate { this.validationList.Clear_All_Rows(); });
		}

		/// <summary>
		/// True only in a full edition; the product here is always NONE.
		/// </summary>
		public bool AreFullBuild()
		{
			ParentForm parent = this.MdiParent as ParentForm;
			return parent != null && parent.GetProduct() != msi.PRODUCT.NONE;
		}

		/// <summary>
		/// The build options used by Save and the build commands.
		/// </summary>
		public BuildProps buildProps = new BuildProps();

		/// <summary>
		/// Saves (and builds) on a worker thread with the progress window as its state; the
		/// window is modal until the worker ends it.
		/// </summary>
		public void SaveProject(FileCompressorWorker.SaveType saveType)
		{
			FileCompressorWorker worker = new FileCompressorWorker(this, this.buildProps, saveType);
			new IxtaBex.Progress.ProgressWindow().RunModal(this, new System.Threading.ParameterizedThreadStart(worker.Save), true);
			if (worker.GetExceptionString() != null)
				ErrorGrid_AddError(worker.GetExceptionString(), null, null, ERROR_TYPE.ERROR);
		}

		public bool IsTransform()
		{
			return this.projectType >= ProjectType.TRANSFORM_NEW_ALONE && this.projectType <= ProjectType.TRANSFORM_VIEW_DIFF;
		}

		/// <summary>
		/// Takes fileName as the file the project saves to: a package gets a copy of the current
		/// file under the new name, a transform only remembers the name.
		/// </summary>
		public bool DoSaveAsStuff(string fileName, bool copyFile)
		{
			try
			{
				if (IsTransform())
				{
					this.transformFileName = fileName;
				}
				else
				{
					string oldName = this.dataSet.HasMsiDbAssigned() ? this.dataSet.GetFileName() : this.newProjectFile;
					if (copyFile && oldName != null && File.Exists(oldName) && !Path.GetFullPath(oldName).Equals(Path.GetFullPath(fileName)))
						File.Copy(oldName, fileName, true);
					this.dataSet.SetFileName(fileName);
					if (this.projectType == ProjectType.MSI_NEW)
						this.projectType = ProjectType.MSI_EXIST;
				}
				RegistryMsi.setValue("Save", "LastSaveAsDir", Path.GetDirectoryName(Path.GetFullPath(fileName)));
				ResetTitleFromInvoker();
				return true;
			}
			catch (Exception e)
			{
				ErrorGrid_AddError("The file could not be saved as " + fileName + ". " + e.Message, null, null, ERROR_TYPE.ERROR);
				return false;
			}
		}

		/// <summary>
		/// Writes the tables, then merges and removes the chosen merge modules, on the window's
		/// thread. After a merge the tables are read again so they hold the merged rows.
		/// </summary>
		public bool SaveFromInvoker()
		{
			bool result = false;
			OnWindow(delegate
			{
				if (this.dataGrid.DataSource != null)
				{
					// The cell being typed in is committed first; the grid's new row is a row only
					// once something was typed into it.
					BindingManagerBase binding = this.dataGrid.BindingContext[this.dataGrid.DataSource, this.dataGrid.DataMember];
					this.dataGrid.EndEdit(this.dataGrid.TableStyles[this.dataSet.getCurrentTableName()].GridColumnStyles[this.dataGrid.CurrentCell.ColumnNumber], this.dataGrid.CurrentRowIndex, false);
					DataRowView row = binding.Position < 0 ? null : (DataRowView)binding.Current;
					if (row != null && row.IsNew && Array.TrueForAll(row.Row.ItemArray, delegate(object value) { return value == DBNull.Value; }))
						binding.CancelCurrentEdit();
					else
						binding.EndCurrentEdit();
				}
				result = IsTransform() ? SaveTransform() : this.dataSet.Update();
				if (result && ModulesToAddRemoveHasEntries())
				{
					this.dataSet.UpdateModules(this.modulesToAdd, this.modulesToRemove);
					ListView list = this.listViewTables;
					this.dataSet.LoadAllTables(this.dataSet.GetFileName(), ref list, true, true, true);
				}
			});
			return result;
		}

		public void ResetTitleFromInvoker()
		{
			OnWindow(delegate { this.Text = IsTransform() ? this.transformFileName + " (" + this.dataSet.GetFileName() + ")" : this.dataSet.GetFileName(); });
		}

		public bool ModulesToAddRemoveHasEntries()
		{
			return this.modulesToAdd.Count > 0 || this.modulesToRemove.Count > 0;
		}

		/// <summary>
		/// Deletes the components that nothing refers to: no file, registry value or other row
		/// points at them, only their feature links.
		/// </summary>
		public void DeleteEmptyComponents()
		{
			OnWindow(delegate
			{
				// Every table's Component_ column counts (tables made after the package was
				// opened have no relations); getTable reads the rows of a table not loaded yet,
				// and a row still being edited in the grid counts with its edited value.
				HashSet<object> used = new HashSet<object>();
				foreach (DataTable table in this.dataSet.Tables)
				{
					if (table.Columns.Contains("Component_") && !table.TableName.Equals("FeatureComponents"))
					{
						foreach (DataRow other in getTable(table.TableName).Select(null, null, DataViewRowState.CurrentRows))
							used.Add(other["Component_"]);
					}
				}
				foreach (DataRow row in getTable("Component").Select(null, null, DataViewRowState.CurrentRows))
				{
					if (!used.Contains(row["Component"]))
					{
						// Its FeatureComponents rows go too, with or without a relation to cascade.
						if (this.dataSet.Tables.Contains("FeatureComponents"))
							foreach (DataRow link in getTable("FeatureComponents").Select(null, null, DataViewRowState.CurrentRows))
								if (link["Component_"].Equals(row["Component"]))
									link.Delete();
						this.treeViewProject.DeleteNodesForRow((DataRowM)row);
						row.Delete();
					}
				}
			});
		}

		public void DeleteMediaEntries()
		{
			OnWindow(delegate
			{
				foreach (DataRow row in getTable("Media").Select(null, null, DataViewRowState.CurrentRows))
					row.Delete();
			});
		}

		/// <summary>
		/// Adds the Media row of one disk or cabinet (null for uncompressed files) ending at
		/// lastSequence, and returns lastSequence as the start of the next entry.
		/// </summary>
		public int AddEntryForMediaTable(int lastEntry, int lastSequence, string cabinet, int volume, int diskId)
		{
			OnWindow(delegate
			{
				Table media = getTable("Media");
				DataRow row = media.NewRow();
				row["DiskId"] = (short)diskId;
				row["LastSequence"] = (short)lastSequence;
				row["DiskPrompt"] = "Disk " + volume;
				if (cabinet != null)
					row["Cabinet"] = cabinet;
				row["VolumeLabel"] = "DISK" + volume;
				media.Rows.Add(row);
			});
			return lastSequence;
		}

		/// <summary>
		/// Gives a file row its build sequence and refreshes its size, version and language from
		/// the source file; returns the source path.
		/// </summary>
		public string UpdateFile(DataRowView fileRow, int sequence)
		{
			string path = null;
			OnWindow(delegate
			{
				fileRow.Row["Sequence"] = (short)sequence;
				DataRow source = getTable("FileSourcePath").getDataRow((string)fileRow["File"]);
				if (source == null || source["SourcePath"] == DBNull.Value)
					return;
				path = (string)source["SourcePath"];
				if (File.Exists(path))
				{
					fileRow.Row["FileSize"] = msi.GetFileSize(path);
					string version = msi.GetFileVersion(path);
					fileRow.Row["Version"] = version == null || version.Length == 0 ? (object)DBNull.Value : version;
					string language = msi.GetFileLanguage(path);
					fileRow.Row["Language"] = language == null || language.Length == 0 ? (object)DBNull.Value : language;
					source["DateModified"] = File.GetLastWriteTime(path).ToFileTime().ToString();
				}
			});
			return path;
		}

		public void EnforceConstraintsInvoke(bool enforce)
		{
			OnWindow(delegate { this.dataSet.EnforceConstraints = enforce; });
		}

		private MenuItem menuItemCustomAction;

		private static MenuItem MenuCommand(string text, EventHandler handler, int mergeOrder)
		{
			MenuItem item = handler == null ? new MenuItem(text) : new MenuItem(text, handler);
			item.MergeOrder = mergeOrder;
			return item;
		}

		private bool loadInBackground = false;

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (this.loadInBackground)
			{
				System.Threading.Thread loader = new System.Threading.Thread(new System.Threading.ThreadStart(this.LoadAllInBackground));
				loader.IsBackground = true;
				loader.Start();
			}
			// The custom action command follows the same edition gate as the landing panel.
			this.menuItemCustomAction.Visible = AreFullBuild();
		}

		private void SaveAs()
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = IsTransform() ? "mst files (*.mst)|*.mst" : "msi files (*.msi)|*.msi";
			if (dialog.ShowDialog(this) == DialogResult.OK && DoSaveAsStuff(dialog.FileName, true))
				SaveProject(FileCompressorWorker.SaveType.SaveOnly);
		}

		/// <summary>
		/// The build options: where the files go (BuildType), the cabinet size limit (Build_Size)
		/// and the setup program choices, as BuildProps holds them.
		/// </summary>
		private void ShowBuildOptions()
		{
			Form dialog = new Form();
			dialog.Text = "Build Options";
			dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
			dialog.ClientSize = new Size(300, 200);
			ComboBox type = new ComboBox();
			type.DropDownStyle = ComboBoxStyle.DropDownList;
			type.Items.AddRange(Enum.GetNames(typeof(BuildType)));
			type.SelectedIndex = (int)this.buildProps.buildType;
			type.SetBounds(10, 10, 280, 24);
			ComboBox size = new ComboBox();
			size.DropDownStyle = ComboBoxStyle.DropDownList;
			size.Items.AddRange(Enum.GetNames(typeof(Build_Size)));
			size.SelectedItem = this.buildProps.BuildSize.ToString();
			size.SetBounds(10, 40, 280, 24);
			CheckBox setup = new CheckBox();
			setup.Text = "Create setup.exe";
			setup.Checked = this.buildProps.CreateSetup;
			setup.SetBounds(10, 70, 280, 22);
			CheckBox selfExtract = new CheckBox();
			selfExtract.Text = "Package inside setup.exe";
			selfExtract.Checked = this.buildProps.SelfExtract;
			selfExtract.SetBounds(10, 95, 280, 22);
			CheckBox runtime = new CheckBox();
			runtime.Text = "Include the Windows Installer runtime";
			runtime.Checked = this.buildProps.IncludeMSIRuntime;
			runtime.SetBounds(10, 120, 280, 22);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(210, 160, 80, 26);
			dialog.Controls.AddRange(new Control[] { type, size, setup, selfExtract, runtime, ok });
			dialog.AcceptButton = ok;
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				this.buildProps.buildType = (BuildType)type.SelectedIndex;
				this.buildProps.BuildSize = (Build_Size)Enum.Parse(typeof(Build_Size), (string)size.SelectedItem);
				this.buildProps.CreateSetup = setup.Checked;
				this.buildProps.SelfExtract = selfExtract.Checked;
				this.buildProps.IncludeMSIRuntime = runtime.Checked;
			}
		}

		/// <summary>
		/// Asks for a value and finds its next cell in the grid.
		/// </summary>
		private void FindInGrid()
		{
			Form dialog = new Form();
			dialog.Text = "Find";
			dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
			dialog.ClientSize = new Size(300, 70);
			TextBox text = new TextBox();
			text.SetBounds(10, 10, 280, 22);
			Button ok = new Button();
			ok.Text = "Find Next";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(200, 38, 90, 26);
			dialog.Controls.AddRange(new Control[] { text, ok });
			dialog.AcceptButton = ok;
			if (dialog.ShowDialog(this) == DialogResult.OK && this.dataSet.getCurrentTableName() != null
				&& !this.dataGrid.SearchDataGrid(text.Text, false, false, true))
				setStatusBarText("'" + text.Text + "' was not found.");
		}

		private OutputDataGrid CreateList()
		{
			OutputDataGrid list = new OutputDataGrid();
			list.Dock = DockStyle.Fill;
			list.View = View.Details;
			list.FullRowSelect = true;
			list.Columns.Add("", 70, HorizontalAlignment.Left);
			list.Columns.Add("Message", 800, HorizontalAlignment.Left);
			return list;
		}
	}
}
