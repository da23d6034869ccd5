/*
 * A panel that pairs a disk browser (the system tree and list, filling the upper area) with the
 * project's folder tree and file list (docked at the bottom). It copies folders and files from
 * disk into the Directory and File tables of the main form's data set. Selecting a system tree
 * node sets currentAddress and refills listViewSystem through OpenFolder. Double click, menu
 * items, buttons and drops all lead to AddFile, AddFolder or a table move. These write rows under
 * the directory key held in the selected project node's Tag, then refresh the project list through
 * treeViewProject.listViewProject_GetFiles.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;

namespace IxtaBex
{
	/*
	 * FileView Panel
	 * */
	public class FileView : Panel
	{
		private Panel panelBottom;
		private Panel panelSystem;
		private TreeViewProject treeViewProject;
		private ListView listViewProject;
		private TreeView treeViewSystem;
		private ListView listViewSystem;

		private System.ComponentModel.IContainer components;

		public System.Windows.Forms.ImageList imageListExplorer;
		private Form1 thisForm;
		/// <summary>
		/// The system tree node last selected; AddFile expands it to step into a folder item chosen
		/// in the system list.
		/// </summary>
		private TreeNode openedNode;
		Splitter splitterBottom;
		Splitter splitter1;
		/// <summary>
		/// Disk path of the folder shown in listViewSystem; file names from that list are appended
		/// to it to build full paths.
		/// </summary>
		string currentAddress ;
		T_File fileTable;
		Table compTable;
		/// <summary>
		/// Reset on each system tree selection to hold only the new currentAddress.
		/// </summary>
		ArrayList selections = new ArrayList();
		ColumnHeader columnTopName;
		ColumnHeader columnTopSize;
		ColumnHeader columnTopType;
		ColumnHeader columnTopDate;
		T_Directory dirTable;
		private IconListManager _iconListManager;
		ImageList _smallImageList;
		ContextMenu contextMenuTopRight;
		MenuItem menuItemTRAdd;
		ContextMenu contextMenuBottomRight;
		MenuItem menuItem1;
		MenuItem menuItem2;
		Button button1;
		ImageList _largeImageList;
		MenuItem menuItemSelectAll;
		ESort currOrder = ESort.ByName;
		MenuItem menuItem3;
		MenuItem mI_AddFolder;
		ContextMenu cM_TopLeft;
		Button buttonAddFile;
		/// <summary>
		/// Stays null unless a feature name is passed in; it is handed to every AddFile call on the
		/// data set.
		/// </summary>
		string feature = null;
		Button buttonPurgeFolders;

		public FileView(Form1 formRef, string featureName)
		{
			// The project list and tree are created before InitializeComponent because that method
			// sets their properties; the tree gets the list so it can fill it with the selected
			// folder's files.
			this.listViewProject = new ListView();
			this.treeViewProject = new TreeViewProject(formRef, listViewProject, null, featureName);
			InitializeComponent();
			// Docked controls are laid out from the end of the collection, so treeViewProject
			// takes the left edge first, the splitter sits beside it and the list fills the rest.
			panelSystem.Controls.AddRange(new System.Windows.Forms.Control[] { listViewProject, splitterBottom, treeViewProject });
			this.thisForm = formRef;
			if (featureName != null)
			{
				feature = featureName;
			}
			fileTable = (T_File)thisForm.getTable("File");
			compTable = thisForm.getTable("Component");
			dirTable = (T_Directory)thisForm.getTable("Directory");
			selections.Clear();
			//initialize the tree with the folders and files
			treeViewProject.ImageList = thisForm.GetImageList();
			treeViewProject.LabelEdit = false;
			//explorer part
			//show drives
			FileViewLibrary.ShowDrives(treeViewSystem);
			treeViewSystem.ImageList = imageListExplorer;
			treeViewSystem.LabelEdit = false;

			treeViewSystem.AfterExpand += new TreeViewEventHandler(treeViewSystem_AfterExpand);
			treeViewSystem.AfterCollapse += new TreeViewEventHandler(treeViewSystem_Collapse);
			treeViewSystem.AfterSelect +=new TreeViewEventHandler(treeViewSystem_AfterSelect);
			
			_smallImageList = new System.Windows.Forms.ImageList();
			_largeImageList = new System.Windows.Forms.ImageList();
			_smallImageList.ColorDepth= ColorDepth.Depth32Bit;
			_largeImageList.ColorDepth = ColorDepth.Depth32Bit;
			_smallImageList.ImageSize= new Size(16,16);
			_largeImageList.ImageSize= new Size(32,32);
			// IconListManager adds each file's icon to both lists and returns its index, which
			// OpenFolder stores as the item's ImageIndex.
			_iconListManager = new IconListManager(_smallImageList,_largeImageList);
			//Bind the IconListManager instance to the ListView
			listViewSystem.LargeImageList				= _largeImageList;
			listViewSystem.SmallImageList				= _smallImageList;
			//document part
			this.listViewProject.DoubleClick += new EventHandler(this.listViewProject_DoubleClick);
			this.listViewProject.KeyUp +=new KeyEventHandler(listViewProject_KeyUp);
			this.listViewSystem.View=System.Windows.Forms.View.Details;
			this.listViewSystem.DoubleClick +=new EventHandler(listViewSystem_DoubleClick);
			this.Resize +=new EventHandler(Resized );
			
			Font font = new System.Drawing.Font("Tahoma", 8, FontStyle.Regular);
			this.listViewSystem.Font =font;
			this.listViewProject.Font =font;
			this.treeViewSystem.Font =font;
			this.treeViewProject.Font =font;
			this.listViewProject.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listViewSystem.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.treeViewProject.AllowDrop = true;
			// Only the project controls accept drops; the system controls only start drags.
			this.listViewProject.AllowDrop = true;

			this.treeViewSystem.ItemDrag+= new ItemDragEventHandler(treeViewSystem_ItemDrag);
			this.listViewSystem.ItemDrag +=new ItemDragEventHandler(listViewSystem_ItemDrag);
			this.listViewProject.ItemDrag +=new ItemDragEventHandler(listViewProject_ItemDrag);
			this.treeViewProject.ItemDrag +=new ItemDragEventHandler(treeViewProject_ItemDrag);

			this.listViewProject.DragEnter +=new DragEventHandler(listViewProject_DragEnter);
			this.listViewProject.DragDrop +=new DragEventHandler(listViewProject_DragDrop);
			this.treeViewProject.DragEnter +=new DragEventHandler(treeViewProject_DragEnter);
			this.treeViewProject.DragDrop +=new DragEventHandler(treeViewProject_DragDrop);

			this.listViewProject.HideSelection =false;
			this.listViewSystem.HideSelection =false;
			this.treeViewProject.HideSelection = false;
			this.treeViewSystem.HideSelection =false;
			treeViewProject.AllowDrop=true;
			this.listViewProject.Name ="ListViewProject";
			// These names matter: treeViewProject_DragDrop compares the source list's Name with
			// "ListViewProject" to tell a move inside the project from a new file off disk.
			this.listViewSystem.Name ="ListViewName";
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FileView));
			this.panelSystem = new Panel();
			this.contextMenuBottomRight = new ContextMenu();
			this.menuItem1 = new MenuItem();
			this.menuItem2 = new MenuItem();
			this.menuItemSelectAll = new MenuItem();
			this.splitterBottom = new Splitter();
			this.imageListExplorer = new ImageList(this.components);
			this.button1 = new Button();
			this.buttonAddFile = new Button();
			this.panelBottom = new Panel();
			this.listViewSystem = new ListView();
			this.columnTopName = new ColumnHeader();
			this.columnTopSize = new ColumnHeader();
			this.columnTopType = new ColumnHeader();
			this.columnTopDate = new ColumnHeader();
			this.contextMenuTopRight = new ContextMenu();
			this.menuItemTRAdd = new MenuItem();
			this.menuItem3 = new MenuItem();
			this.splitter1 = new Splitter();
			this.treeViewSystem = new TreeView();
			this.buttonPurgeFolders = new Button();
			this.panelSystem.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelSystem
			// 
			this.panelSystem.BackColor = System.Drawing.SystemColors.Control;
			this.panelSystem.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelSystem.DockPadding.Bottom = 15;
			this.panelSystem.DockPadding.Left = 15;
			this.panelSystem.DockPadding.Right = 15;
			this.panelSystem.Location = new System.Drawing.Point(0, 182);
			this.panelSystem.Name = "panelSystem";
			this.panelSystem.Size = new System.Drawing.Size(624, 200);
			this.panelSystem.TabIndex = 0;
			// 
			// contextMenuBottomRight
			// 
			this.contextMenuBottomRight.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									this.menuItem1,
																									this.menuItem2,
																									this.menuItemSelectAll});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "Delete File";
			this.menuItem1.Click +=new EventHandler(menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.Text = "Details";
			this.menuItem2.Click +=new EventHandler(menuItem2_Click);
			// 
			// treeViewProject
			// 
			this.treeViewProject.BackColor = System.Drawing.SystemColors.Window;
			this.treeViewProject.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeViewProject.ImageList = this.imageListExplorer;
			this.treeViewProject.Location = new System.Drawing.Point(15, 0);
			this.treeViewProject.Name = "treeViewProject";
			this.treeViewProject.Size = new System.Drawing.Size(264, 185);
			this.treeViewProject.TabIndex = 1;
			// 
			// menuItemSelectAll
			// 
			this.menuItemSelectAll.Index = 2;
			this.menuItemSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this.menuItemSelectAll.Text = "Select All";
			this.menuItemSelectAll.Click +=new EventHandler(menuItemSelectAll_Click);
			// 
			// splitterBottom
			// 
			this.splitterBottom.BackColor = System.Drawing.SystemColors.Control;
			this.splitterBottom.Location = new System.Drawing.Point(279, 0);
			this.splitterBottom.Name = "splitterBottom";
			this.splitterBottom.Size = new System.Drawing.Size(20, 185);
			this.splitterBottom.TabIndex = 3;
			this.splitterBottom.TabStop = false;
			// 
			// listViewProject
			// 
			this.listViewProject.BackColor = System.Drawing.SystemColors.Window;
			this.listViewProject.ContextMenu = this.contextMenuBottomRight;
			this.listViewProject.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewProject.HideSelection = false;
			this.listViewProject.Location = new System.Drawing.Point(299, 0);
			this.listViewProject.Name = "listViewProject";
			this.listViewProject.Size = new System.Drawing.Size(310, 185);
			this.listViewProject.TabIndex = 2;
			this.listViewProject.View = System.Windows.Forms.View.Details;
			// 
			// cM_TopLeft
			// 
			this.cM_TopLeft = new ContextMenu();
			this.mI_AddFolder = new MenuItem("&Add Folder");
			this.cM_TopLeft.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mI_AddFolder});
			// 
			// mI_AddFolder
			// 
			this.mI_AddFolder.Index = 0;
			this.mI_AddFolder.Text = "&Add Folder";
			this.mI_AddFolder.Click +=new EventHandler(mI_AddFolder_Click);
			// 
			// imageListExplorer
			// 
			this.imageListExplorer.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListExplorer.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListExplorer.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListExplorer.ImageStream")));
			this.imageListExplorer.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// button1
			// 
			this.button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.button1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.button1.Location = new System.Drawing.Point(112, 152);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(74, 24);
			this.button1.TabIndex = 5;
			this.button1.Text = "Add F&older";
			this.button1.FlatStyle = FlatStyle.System;
			this.button1.Click +=new EventHandler(buttonAddFolder_Click);
			// 
			// panelBottom
			// 
			this.panelBottom.BackColor = System.Drawing.SystemColors.Control;
			this.panelBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.listViewSystem,
																					   this.splitter1,
																					   this.treeViewSystem,
																					   this.button1,
																					   this.buttonAddFile,
																					   this.buttonPurgeFolders});
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBottom.DockPadding.Bottom = 35;
			this.panelBottom.DockPadding.Left = 15;
			this.panelBottom.DockPadding.Right = 15;
			this.panelBottom.DockPadding.Top = 15;
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(624, 182);
			this.panelBottom.TabIndex = 1;
			// 
			// buttonPurgeFolders
			// 
			this.buttonPurgeFolders.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.buttonPurgeFolders.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonPurgeFolders.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonPurgeFolders.Location = new System.Drawing.Point(328, 152);
			this.buttonPurgeFolders.Name = "buttonPurgeFolders";
			this.buttonPurgeFolders.Size = new System.Drawing.Size(76, 24);
			this.buttonPurgeFolders.TabIndex = 7;
			this.buttonPurgeFolders.Text = "&Purge Folders";
			this.buttonPurgeFolders.Click +=new EventHandler(buttonPurgeFolders_Click);
			// 
			// columnTopName
			// 
			this.columnTopName.Text = "Name";
			this.columnTopName.Width = 120;
			// 
			// columnTopSize
			// 
			this.columnTopSize.Text = "Size";
			// 
			// columnTopType
			// 
			this.columnTopType.Text = "Type";
			// 
			// columnTopDate
			// 
			this.columnTopDate.Text = "Date Modified";
			// 
			// contextMenuTopRight
			// 
			this.contextMenuTopRight.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								 this.menuItemTRAdd,
																								 this.menuItem3});
			// 
			// menuItemTRAdd
			// 
			this.menuItemTRAdd.Index = 0;
			this.menuItemTRAdd.Text = "Add File";
			this.menuItemTRAdd.Click +=new EventHandler(menuItemTRAdd_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this.menuItem3.Text = "Select All";
			this.menuItem3.Click +=new EventHandler(menuItem3_Click);
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.SystemColors.Control;
			this.splitter1.Location = new System.Drawing.Point(279, 15);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(20, 132);
			this.splitter1.TabIndex = 4;
			this.splitter1.TabStop = false;
			// 
			// treeViewSystem
			// 
			this.treeViewSystem.BackColor = System.Drawing.SystemColors.Window;
			this.treeViewSystem.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeViewSystem.ImageIndex = -1;
			this.treeViewSystem.Location = new System.Drawing.Point(15, 15);
			this.treeViewSystem.Name = "treeViewSystem";
			this.treeViewSystem.SelectedImageIndex = -1;
			this.treeViewSystem.Size = new System.Drawing.Size(264, 132);
			this.treeViewSystem.TabIndex = 2;
			this.treeViewSystem.ContextMenu = this.cM_TopLeft;
			//
			// listViewSystem
			// 
			this.listViewSystem.BackColor = System.Drawing.SystemColors.Window;
			this.listViewSystem.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.columnTopName,
																							  this.columnTopSize,
																							  this.columnTopType,
																							  this.columnTopDate});
			this.listViewSystem.ContextMenu = this.contextMenuTopRight;
			this.listViewSystem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewSystem.HideSelection = false;
			this.listViewSystem.Location = new System.Drawing.Point(299, 15);
			this.listViewSystem.Name = "listViewSystem";
			this.listViewSystem.Size = new System.Drawing.Size(310, 132);
			this.listViewSystem.TabIndex = 3;
			this.listViewSystem.View = System.Windows.Forms.View.Details;
			// 
			// buttonAddFile
			// 
			this.buttonAddFile.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.buttonAddFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAddFile.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonAddFile.Location = new System.Drawing.Point(216, 152);
			this.buttonAddFile.Name = "buttonAddFile";
			this.buttonAddFile.Size = new System.Drawing.Size(74, 24);
			this.buttonAddFile.TabIndex = 6;
			this.buttonAddFile.Text = "&Add File";
			this.buttonAddFile.Click += new EventHandler(buttonAddFile_Click);
			// 
			// FileView
			// 
			this.ClientSize = new System.Drawing.Size(624, 382);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panelBottom,
																		  this.panelSystem,
																		  });
			this.Name = "FileView";
			this.Text = "File View Panel";
			this.panelSystem.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		//expands the selected node in the treeviewExplorer
		private void treeViewSystem_AfterExpand(object sender, TreeViewEventArgs e)
		{
			try
			{
				// Subfolders are loaded only when a node is expanded; any error while reading the
				// folder is shown in a message box.
				FileViewLibrary.FillFoldersInTree(e.Node);
				e.Node.ImageIndex = 2;
				this.treeViewSystem.Refresh();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		//collapses the selected node in the treeview
		private void treeViewSystem_Collapse(object sender, TreeViewEventArgs e)
		{
			e.Node.ImageIndex = 2;
			this.treeViewSystem.Refresh();
		}
		//selects the current node in th treeview
		private void treeViewSystem_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// FullPath joins node texts with the tree's path separator, a backslash by default,
			// and is used directly as a disk path.
			currentAddress = e.Node.FullPath ;
			openedNode = e.Node;
			// Lists the folder's files in the current order, which starts as ByName.
			OpenFolder(this.listViewSystem, currentAddress,currOrder);
			selections.Clear();
			selections.Add(currentAddress);
		}
		//views the details of current file
		private void listViewProject_DoubleClick(object sender, EventArgs e)
		{
			if(listViewProject.SelectedItems.Count>0)
			{
				// The item's Tag holds the file's key, the same value DeleteFile looks up in the
				// File table.
				FileDetails fileDetails = new FileDetails(thisForm,(string)listViewProject.SelectedItems[0].Tag);
				fileDetails.ShowDialog(this);
			}
		}
		//this method fills all the components, files and directories 
		//into their respective tables
		public void AddAllValuesForNode(TreeNode thisNode, MsiDataSet dataSet,TreeNode toNode)
		{
			// Checked on every recursive call, so nothing is added unless a project folder is
			// selected, even though toNode is passed in.
			if(this.treeViewProject.SelectedNode == null)
			{
				MessageBox.Show("Select a folder from the bottom list where the folder will go.","Select Distination Folder",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			DirectoryInfo folder = new DirectoryInfo(thisNode.FullPath);
			string shortName = T_File.GetShortNameFromFullPath(thisNode.FullPath);
			String dirName = folder.Name;
			// When the name from GetShortNameFromFullPath differs from the folder name, both are
			// stored joined by a bar, e.g. "ABCDEF~1|Abcdefgh Folder"; when they match, only the
			// plain name is stored.
			if(!dirName.Equals(shortName))
				dirName = shortName+"|"+dirName;
			// The new directory row is created under the key in toNode.Tag, and its own key
			// becomes the parent for this folder's files and subfolders.
			string newDirKey = ((T_Directory)dataSet.getTable("Directory")).addDirectory((string)toNode.Tag, dirName );
			// The new folder's node, found by its key (node names are directory keys), so child
			// folders are added under the new directory even where folders share a name.
			TreeNode newDirNode = this.treeViewProject.Nodes.Find(newDirKey, true)[0];
			//search through the files and adding them to the component
			FileInfo[] files = folder.GetFiles();
			// Only files directly in this folder are added here; a path that no longer exists is
			// skipped because AddFileToDataSet returns false.
			foreach(FileInfo file in files)
			{
				AddFileToDataSet(folder.FullName+"\\"+file.Name,file.Name ,newDirKey);
			}

			//look through the child nodes and do the same thing
			foreach(TreeNode childNode in thisNode.Nodes)
			{
				// Children with empty text are not treated as folders; the rest recurse with the
				// new node as parent, so the project tree mirrors the disk tree.
				if(childNode.Text!="")
					AddAllValuesForNode(childNode, dataSet, newDirNode);
			}
		}
		
		private void buttonPurgeFolders_Click(object sender, EventArgs e)
		{
			// Runs only after the user confirms with Yes.
			if(MessageBox.Show("Do you wish to remove all unused directories from the directory table. \r\nThis will remove standard directories as well as created directories that are not used.\r\nIt is only recommended that you do this if you no longer require system directories.","Remove Unused Directories",MessageBoxButtons.YesNo,MessageBoxIcon.Question) ==DialogResult.Yes)
			{
				T_Directory directoryTable = (T_Directory)thisForm.getTable("Directory");
				directoryTable.RemoveUnusedDirs();
			}
		}
		//a typical addFileToDataSet method.
		private bool AddFileToDataSet(string path,string fileName, string dirKey)
		{
			// Requires a selected project folder even though dirKey is passed, so every add path
			// needs one.
			if(this.treeViewProject.SelectedNode == null)
			{
				MessageBox.Show("Selected the destination directory in the lower window where the file will be added.","Select destination directory",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}

			// A missing path returns false with no message; AddFile stops on that result.
			if(File.Exists(path))
			{
				thisForm.getDataSet().AddFile(fileName,dirKey,path,false,0,null,feature);
				return true;
			}
			return false;
		}
		//adds the selected file into the project
		private void listViewSystem_DoubleClick(object sender, EventArgs e)
		{
			AddFile();
		}			
		//returns the current mainform
		public Form1 getMainForm()
		{
			return thisForm;
		}
		public void Resized(object obj, EventArgs ev)
		{
			// Example: Height 434 gives totalHeight 400, so the project panel gets 200 pixels;
			// Width 624 sets both trees to 312 pixels.
			int totalHeight = this.Height - 34;
			this.panelSystem.Height = totalHeight/2;
			this.treeViewProject.Width= (int)(this.Width/2.0);
			this.treeViewSystem.Width = (int)(this.Width/2.0);
		}

		//opens the given folder into the list view selected
		public void OpenFolder(ListView listView, string address,ESort order)
		{
			try
			{
				DirectoryInfo folder = new DirectoryInfo(address);
				// Clear removes columns as well as items, so the header columns are added back on
				// every call.
				listView.Clear();
				listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																				 this.columnTopName,
																				 this.columnTopSize,
																				 this.columnTopDate});
				FileInfo[] files = folder.GetFiles();
				// Files are put in the requested order before items are added.
				FileViewLibrary.Sort(files, order);
				foreach(FileInfo file in files)
				{
						//add the file to the list view
						ListViewItem item = new ListViewItem(file.Name);
						item.ImageIndex	= _iconListManager.AddFileIcon(file.FullName);
						// Size is the raw byte count as text, and the date uses the default
						// DateTime format.
						item.SubItems.Add(Convert.ToString(file.Length));
						item.SubItems.Add(file.LastWriteTime.ToString());
						listView.Items.Add(item);
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}
		//TopRight Context Menu Add 
		private void menuItemTRAdd_Click(object sender, EventArgs e)
		{
			AddFile();
		}
		//delete the file from the project
		private void menuItem1_Click(object sender, EventArgs e)
		{
			this.DeleteFile();
		}
		//displays the details of the files
		private void menuItem2_Click(object sender, EventArgs e)
		{
			if(listViewProject.SelectedItems.Count>0)
			{
				FileDetails fileDetails = new FileDetails(thisForm,(string)listViewProject.SelectedItems[0].Tag);
				fileDetails.ShowDialog(this);
			}
		}
		//method for adding a file to project
		private void AddFile()
		{
            Cursor.Current = Cursors.WaitCursor; 
			// Without a selected project folder that has a key in its Tag, nothing is added and
			// the call returns at once.
			if(treeViewProject.SelectedNode==null || treeViewProject.SelectedNode.Tag==null)
				return;
			//open all selected files
			foreach(ListViewItem item in listViewSystem.SelectedItems)
			{
				bool isFile = false;
				// Each selected name is resolved against currentAddress; files are added, folders
				// are navigated into.
				if(!MelnevoIO.IsFolder(currentAddress+"\\"+item.Text))
				{
					// A failed add returns at once, so later selected items are not processed and
					// the project list is not refreshed.
					if(AddFileToDataSet(currentAddress+"\\"+item.Text,item.Text,(string)treeViewProject.SelectedNode.Tag))
					{
						isFile = true;
					}
					else
						return;
				}
				// For a folder item, currentAddress is extended by its name, and the matching
				// child of openedNode is selected. That selection fires AfterSelect, which sets
				// currentAddress to the child's path and lists its files.
				if(!isFile)
				{
					//if there are multiple files selected search through the items of the selected node
					//and then folders.
					if(this.currentAddress==null)
						this.currentAddress = item.Text;
					else
						this.currentAddress = currentAddress+"\\"+item.Text;
					//even if add dialog fails to add folders it still has to expand.
					openedNode.Expand();
					foreach(TreeNode childNode in openedNode.Nodes)
					{
						if(childNode.FullPath ==currentAddress)
						{
							treeViewSystem.SelectedNode =childNode;
							break;
						}
					}
				}
			}
			// Reloads the project list so new files show up.
			treeViewProject.listViewProject_GetFiles();
            Cursor.Current = Cursors.Default; 
		}
		private void AddFolder(TreeNode thisNode)
		{
			if(MessageBox.Show("Are you sure you wish to add the contents of "+thisNode.Text+ " to the project?","Add Folder",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
			{
				Cursor.Current = Cursors.WaitCursor; 
				MsiDataSet dataSet = thisForm.getDataSet();
				// The whole subtree is loaded from disk first, because AddAllValuesForNode only
				// walks nodes already in the tree.
				addAllNodes(thisNode);
				// Contents go under the selected project folder; if none is selected,
				// AddAllValuesForNode shows a message and adds nothing.
				AddAllValuesForNode(thisNode, dataSet,this.treeViewProject.SelectedNode);
				Cursor.Current = Cursors.Default; 
			}
		}
		private void addAllNodes(TreeNode thisNode)
		{
			// Fills this node's subfolders, then recurses into each, loading the full folder tree
			// below it.
			FileViewLibrary.FillFoldersInTree(thisNode);
			foreach(TreeNode childNode in thisNode.Nodes)
			{
				addAllNodes(childNode);
			}
		}
		private void DeleteFile()
		{
			// Each selected item's Tag is a File table key; rows not found are skipped.
			foreach(ListViewItem item in listViewProject.SelectedItems)
			{
				Table files = thisForm.getTable("File");
				DataRow fileRow = files.getDataRow(item.Tag.ToString());
				if(fileRow!=null)
					fileRow.Delete();
			}
			// Refreshed once after all deletions so the removed files drop out of the list.
			treeViewProject.listViewProject_GetFiles();
		}
		//gets the tree node for the given full path
		private TreeNode getNode(string fullPath)
		{
			// Example: "C:\A\B" splits into "C:", "A" and "B"; a top node with text "C:" is found,
			// then A and B are looked up below it. If B is absent, gotoNode stays on A and A is
			// returned.
			string[] nodeNames = fullPath.Split('\\');
			foreach(TreeNode childNode in this.treeViewProject.Nodes)
			{
				if(childNode.Text==nodeNames[0])
				{
					TreeNode curNode = childNode;
					for(int index=1;index<nodeNames.Length;index++)
					{
						curNode = gotoNode(curNode, nodeNames[index]);
					}
					if(curNode!=null)
						return curNode; 
				}
			}
			return null;
		}
		/*
		 * returns the child node with the given name (case insensitive), or the parent node if none matches
		 */
		private TreeNode gotoNode(TreeNode parentNode, string nodeName)
		{
			foreach(TreeNode childNode in parentNode.Nodes)
			{
				if(childNode.Text.ToLower().Equals(nodeName.ToLower()))
					return childNode ;
			}
			return parentNode;
		}
		//adds the current folder and all the subfolders into the project directory
		private void buttonAddFolder_Click(object sender, EventArgs e)
		{
			AddFolder(this.treeViewSystem.SelectedNode);
		}

		private void menuItem3_Click(object sender, EventArgs e)
		{
			// Selects every file in the system list; menuItemSelectAll does the same for the
			// project list.
			foreach(ListViewItem lvi in this.listViewSystem.Items)
			{
				lvi.Selected =true;
			}
		}

		private void menuItemSelectAll_Click(object sender, EventArgs e)
		{
			foreach(ListViewItem lvi in this.listViewProject.Items)
			{
				lvi.Selected =true;
			}
		}

		private void listViewProject_KeyUp(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete)
			{
				this.DeleteFile();
			}
		}

		private void mI_AddFolder_Click(object sender, EventArgs e)
		{
			AddFolder(this.treeViewSystem.SelectedNode);
		}

		private void treeViewSystem_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// The dragged TreeNode or ListViewItem itself is the drag data, stored under its
			// type's full name, which the DragEnter and DragDrop handlers check.
			this.treeViewSystem.DoDragDrop(e.Item, DragDropEffects.Move);
		}

		private void listViewSystem_ItemDrag(object sender, ItemDragEventArgs e)
		{
			this.listViewSystem.DoDragDrop(e.Item, DragDropEffects.Move);
		}

		private void listViewProject_DragEnter(object sender, DragEventArgs e)
		{
			// The project list accepts only list items, not tree nodes.
			if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem", false) )
			{
				e.Effect = DragDropEffects.Move;
			}
		}

		private void listViewProject_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem", false) )
			{
				// AddFile works from the system list's selection and the selected project folder,
				// not from the dropped data.
				AddFile();
			}
		}

		private void treeViewProject_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false) || e.Data.GetDataPresent("System.Windows.Forms.ListViewItem", false) )
			{
				e.Effect = DragDropEffects.Move;
			}
		}

		private void treeViewProject_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false) ) 
			{
				TreeNode draggedItem =   (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
				
				// Drop coordinates are in screen space and must be converted before hit-testing
				// the tree.
				Point point = ((TreeView)sender).PointToClient(new Point(e.X,e.Y));
				TreeNode targetNode = ((TreeView)sender).GetNodeAt(point);
				if(targetNode == null)
					return;

				// When SearchForNode returns true the drop is refused with a message.
				if(treeViewProject.SearchForNode(targetNode, draggedItem))
				{
					MessageBox.Show(this,"Can not move a parent directory to a child directory.","Can Not Move Directory",MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				//determine where the tree node is comming from
				if(draggedItem.TreeView.GetType().Equals(typeof(TreeViewProject)))
				{
					//move the directory
					this.dirTable.MoveDirectory(draggedItem.Tag.ToString(),targetNode.Tag.ToString());
				}
				else
				{
					//add the tree view
					if(MessageBox.Show("Are you sure you wish to add the contents of "+draggedItem.FullPath+ " to "+targetNode.FullPath+"?","Add Folder",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
					{
						Cursor.Current = Cursors.WaitCursor; 
						MsiDataSet dataSet = this.thisForm.getDataSet();
						addAllNodes(draggedItem);
						AddAllValuesForNode(draggedItem, dataSet,targetNode);
						Cursor.Current = Cursors.Default; 
					}
				}
			}
			else if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem", false) )
			{
				ListViewItem draggedFile =   (ListViewItem)e.Data.GetData("System.Windows.Forms.ListViewItem");
			
				//get the  (in this case only one) selected file.
				Point point = ((TreeView)sender).PointToClient(new Point(e.X,e.Y));
				TreeNode targetNode = ((TreeView)sender).GetNodeAt(point);
				if(targetNode == null)
					return;
				// Items from the system list are added as new files from the folder it shows.
				// Items from the project list have their File row moved to the target directory
				// key.
				if(!draggedFile.ListView.Name.Equals("ListViewProject"))
				{
					this.thisForm.getDataSet().AddFile(draggedFile.Text,(string)targetNode.Tag, currentAddress+"\\"+draggedFile.Text,false,0,null,feature);
					treeViewProject.listViewProject_GetFiles();
				}
				else
				{
					fileTable.MoveFile(draggedFile.Tag.ToString(),targetNode.Tag.ToString());
					treeViewProject.listViewProject_GetFiles();
				}
			}
		}

		private void buttonAddFile_Click(object sender, EventArgs e)
		{
			AddFile();
		}

		private void listViewProject_ItemDrag(object sender, ItemDragEventArgs e)
		{
			this.listViewProject.DoDragDrop(e.Item, DragDropEffects.Move);
		}

		private void treeViewProject_ItemDrag(object sender, ItemDragEventArgs e)
		{
			this.treeViewProject.DoDragDrop(e.Item, DragDropEffects.Move);
		}
	}
}
