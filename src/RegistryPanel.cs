/*
 * Lets the user copy entries from the live Windows registry into the project's "Registry" table.
 * The upper pane, treeViewTop and listViewSystem, browses the machine registry through
 * RegistryMsi. The lower pane, a RegTreeView with listViewProject, shows the project rows.
 * Buttons, context menus, double-clicks and drag-drop all end in T_Registry.AddRegistryKey on the
 * table taken from Form1. Tree FullPath strings are split into a hive and a subkey by
 * getRootKeyFromPath and getSubKeyFromPath. currentTopNode holds the last upper node touched, and
 * most copy handlers read it, so an expand, select or mouse-down must happen before they run.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Microsoft.Win32;

namespace IxtaBex
{
	public class RegistryPanel : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panelSystem;
		private System.Windows.Forms.Panel panelProject;
		private System.Windows.Forms.TreeView treeViewTop;
		private System.Windows.Forms.ListView listViewSystem;
		private RegTreeView treeViewBottom;
		private System.Windows.Forms.ListView listViewProject;
		private System.Windows.Forms.Splitter splitterBottom;
		private System.Windows.Forms.Splitter splitterTop;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderData;
		private System.Windows.Forms.ColumnHeader columnSysName;
		private System.Windows.Forms.ColumnHeader columnSysValue;
		/// <summary>
		/// Table fetched once in the constructor; some handlers fetch it again through
		/// mainForm.getTable("Registry").
		/// </summary>
		private T_Registry regTable;
		/// <summary>
		/// Set by AfterExpand, AfterSelect and MouseDown on the upper tree. It stays null until one
		/// of these fires, and the copy handlers dereference it.
		/// </summary>
		private TreeNode currentTopNode;
		private System.Windows.Forms.MenuItem menuItemAdd;
		private System.Windows.Forms.ContextMenu contextMenuTopRight;
		private System.Windows.Forms.ContextMenu contextMenuBottomLeft;
		private System.Windows.Forms.MenuItem menuItemAddBL;
		private System.Windows.Forms.MenuItem menuItemDeleteBL;
		private System.Windows.Forms.ContextMenu contextMenuTopLeft;
		private System.Windows.Forms.MenuItem menuItemAddKey;
		private System.Windows.Forms.MenuItem menuItemAddKeyAndSub;
		private System.Windows.Forms.ContextMenu contextMenuBottomRight;
		private System.Windows.Forms.MenuItem menuItemDeleteValue;
		private System.Windows.Forms.MenuItem menuItemDetails;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button buttonAddKey;
		private System.Windows.Forms.Button buttonAddAndSub;
		private System.Windows.Forms.Button buttonAddValue;
		private System.Windows.Forms.Button buttonImport;
		private System.Windows.Forms.Button buttonExport;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem Export;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mI_InsertValue;
		private System.Windows.Forms.MenuItem mi_NewKey;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem mI_NewString;
		private System.Windows.Forms.MenuItem mI_newBinary;
		private System.Windows.Forms.MenuItem mI_NewDword;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem mI_EditName;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem_EditKey;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private Form1 mainForm;
		public RegistryPanel(Form1 thisForm)
		{
			InitializeComponent();
			// Built here rather than in InitializeComponent because RegTreeView needs the form and
			// listViewProject. It is added to panelSystem only after InitializeComponent has
			// created that panel.
			treeViewBottom = new RegTreeView(thisForm, false, listViewProject);
			this.treeViewBottom.BackColor = System.Drawing.SystemColors.Window;
			this.treeViewBottom.ContextMenu = this.contextMenuBottomLeft;
			this.treeViewBottom.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeViewBottom.Location = new System.Drawing.Point(15, 0);
			this.treeViewBottom.Name = "treeViewBottom";
			this.treeViewBottom.Size = new System.Drawing.Size(336, 241);
			this.treeViewBottom.TabIndex = 1;
			this.panelSystem.Controls.Add(this.treeViewBottom);
			mainForm = thisForm;
			treeViewTop.ImageList = imageList1;
			treeViewBottom.ImageList = imageList1;
			// Indices 1 and 2 match the normal and selected images that createNewTopNode gives key
			// nodes.
			treeViewBottom.SelectedImageIndex = 2;
			treeViewBottom.ImageIndex = 1;
			this.Resize += new System.EventHandler(this.Resized);
			treeViewTop.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeViewTop_AfterExpand);
			treeViewTop.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewTop_AfterSelect);
			treeViewTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewSystem_MouseDown);
			listViewSystem.DoubleClick += new System.EventHandler(this.listViewSystem_DoubleClick);
			regTable = (T_Registry)thisForm.getTable("Registry");
			// top=true gives each hive a placeholder child, so it shows an expand glyph before any
			// registry read.
			AddTopRegNodesToTreeView(treeViewTop, true);
			treeViewBottom.AllowDrop = true;
			listViewProject.AllowDrop = true;
			treeViewTop.ItemDrag += new ItemDragEventHandler(this.treeViewTop_ItemDrag);
			listViewSystem.ItemDrag += new ItemDragEventHandler(this.listViewSystem_ItemDrag);
			listViewProject.DragEnter += new DragEventHandler(this.listViewProject_DragEnter);
			listViewProject.DragDrop += new DragEventHandler(this.listViewProject_DragDrop);
			treeViewBottom.DragEnter += new DragEventHandler(this.treeViewBottom_DragEnter);
			treeViewBottom.DragDrop += new DragEventHandler(this.treeViewBottom_DragDrop);
			listViewProject.AfterLabelEdit += new LabelEditEventHandler(this.listViewProject_AfterLabelEdit);
			contextMenuBottomRight.Popup += new System.EventHandler(this.contextMenuBottomRight_Popup);
			// Label editing stays off until menuItem_EditKey_Click or menuItemAddBL_Click turns it
			// on.
			treeViewBottom.LabelEdit=false;			
		}
		public void RefreshPanel()
		{
			try
			{
				// Rebuilds the upper tree from scratch, so expansion and selection are lost; any
				// exception is only shown in a message box.
				treeViewTop.Nodes.Clear();
				AddTopRegNodesToTreeView(treeViewTop, true);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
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
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RegistryPanel));
			this.panelSystem = new System.Windows.Forms.Panel();
			this.listViewProject = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderData = new System.Windows.Forms.ColumnHeader();
			this.contextMenuBottomRight = new System.Windows.Forms.ContextMenu();
			this.mI_InsertValue = new System.Windows.Forms.MenuItem();
			this.mi_NewKey = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mI_NewString = new System.Windows.Forms.MenuItem();
			this.mI_newBinary = new System.Windows.Forms.MenuItem();
			this.mI_NewDword = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mI_EditName = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemDeleteValue = new System.Windows.Forms.MenuItem();
			this.menuItemDetails = new System.Windows.Forms.MenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.splitterBottom = new System.Windows.Forms.Splitter();
			this.contextMenuBottomLeft = new System.Windows.Forms.ContextMenu();
			this.menuItemAddBL = new System.Windows.Forms.MenuItem();
			this.menuItemDeleteBL = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem_EditKey = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.Export = new System.Windows.Forms.MenuItem();
			this.panelProject = new System.Windows.Forms.Panel();
			this.listViewSystem = new System.Windows.Forms.ListView();
			this.columnSysName = new System.Windows.Forms.ColumnHeader();
			this.columnSysValue = new System.Windows.Forms.ColumnHeader();
			this.contextMenuTopRight = new System.Windows.Forms.ContextMenu();
			this.menuItemAdd = new System.Windows.Forms.MenuItem();
			this.splitterTop = new System.Windows.Forms.Splitter();
			this.treeViewTop = new System.Windows.Forms.TreeView();
			this.contextMenuTopLeft = new System.Windows.Forms.ContextMenu();
			this.menuItemAddKey = new System.Windows.Forms.MenuItem();
			this.menuItemAddKeyAndSub = new System.Windows.Forms.MenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonExport = new System.Windows.Forms.Button();
			this.buttonImport = new System.Windows.Forms.Button();
			this.buttonAddValue = new System.Windows.Forms.Button();
			this.buttonAddAndSub = new System.Windows.Forms.Button();
			this.buttonAddKey = new System.Windows.Forms.Button();
			this.panelSystem.SuspendLayout();
			this.panelProject.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelSystem
			// 
			this.panelSystem.AccessibleDescription = resources.GetString("panelSystem.AccessibleDescription");
			this.panelSystem.AccessibleName = resources.GetString("panelSystem.AccessibleName");
			this.panelSystem.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelSystem.Anchor")));
			this.panelSystem.AutoScroll = ((bool)(resources.GetObject("panelSystem.AutoScroll")));
			this.panelSystem.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelSystem.AutoScrollMargin")));
			this.panelSystem.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelSystem.AutoScrollMinSize")));
			this.panelSystem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSystem.BackgroundImage")));
			this.panelSystem.Controls.Add(this.listViewProject);
			this.panelSystem.Controls.Add(this.splitterBottom);
			this.panelSystem.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelSystem.Dock")));
			this.panelSystem.DockPadding.Bottom = 15;
			this.panelSystem.DockPadding.Left = 15;
			this.panelSystem.DockPadding.Right = 15;
			this.panelSystem.Enabled = ((bool)(resources.GetObject("panelSystem.Enabled")));
			this.panelSystem.Font = ((System.Drawing.Font)(resources.GetObject("panelSystem.Font")));
			this.panelSystem.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelSystem.ImeMode")));
			this.panelSystem.Location = ((System.Drawing.Point)(resources.GetObject("panelSystem.Location")));
			this.panelSystem.Name = "panelSystem";
			this.panelSystem.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelSystem.RightToLeft")));
			this.panelSystem.Size = ((System.Drawing.Size)(resources.GetObject("panelSystem.Size")));
			this.panelSystem.TabIndex = ((int)(resources.GetObject("panelSystem.TabIndex")));
			this.panelSystem.Text = resources.GetString("panelSystem.Text");
			this.panelSystem.Visible = ((bool)(resources.GetObject("panelSystem.Visible")));
			// 
			// listViewProject
			// 
			this.listViewProject.AccessibleDescription = resources.GetString("listViewProject.AccessibleDescription");
			this.listViewProject.AccessibleName = resources.GetString("listViewProject.AccessibleName");
			this.listViewProject.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listViewProject.Alignment")));
			this.listViewProject.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listViewProject.Anchor")));
			this.listViewProject.BackColor = System.Drawing.SystemColors.Window;
			this.listViewProject.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listViewProject.BackgroundImage")));
			this.listViewProject.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.columnHeaderName,
																							  this.columnHeaderData});
			this.listViewProject.ContextMenu = this.contextMenuBottomRight;
			this.listViewProject.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listViewProject.Dock")));
			this.listViewProject.Enabled = ((bool)(resources.GetObject("listViewProject.Enabled")));
			this.listViewProject.Font = ((System.Drawing.Font)(resources.GetObject("listViewProject.Font")));
			this.listViewProject.HideSelection = false;
			this.listViewProject.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listViewProject.ImeMode")));
			this.listViewProject.LabelEdit = true;
			this.listViewProject.LabelWrap = ((bool)(resources.GetObject("listViewProject.LabelWrap")));
			this.listViewProject.Location = ((System.Drawing.Point)(resources.GetObject("listViewProject.Location")));
			this.listViewProject.Name = "listViewProject";
			this.listViewProject.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listViewProject.RightToLeft")));
			this.listViewProject.Size = ((System.Drawing.Size)(resources.GetObject("listViewProject.Size")));
			this.listViewProject.StateImageList = this.imageList1;
			this.listViewProject.TabIndex = ((int)(resources.GetObject("listViewProject.TabIndex")));
			this.listViewProject.Text = resources.GetString("listViewProject.Text");
			this.listViewProject.View = System.Windows.Forms.View.Details;
			this.listViewProject.Visible = ((bool)(resources.GetObject("listViewProject.Visible")));
			this.listViewProject.DoubleClick += new System.EventHandler(this.listProjectDoubleClick);
			this.listViewProject.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listViewProject_KeyUp);
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = resources.GetString("columnHeaderName.Text");
			this.columnHeaderName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderName.TextAlign")));
			this.columnHeaderName.Width = ((int)(resources.GetObject("columnHeaderName.Width")));
			// 
			// columnHeaderData
			// 
			this.columnHeaderData.Text = resources.GetString("columnHeaderData.Text");
			this.columnHeaderData.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderData.TextAlign")));
			this.columnHeaderData.Width = ((int)(resources.GetObject("columnHeaderData.Width")));
			// 
			// contextMenuBottomRight
			// 
			this.contextMenuBottomRight.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									this.mI_InsertValue,
																									this.menuItem3,
																									this.mI_EditName,
																									this.menuItem2,
																									this.menuItemDeleteValue,
																									this.menuItemDetails});
			this.contextMenuBottomRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuBottomRight.RightToLeft")));
			// 
			// mI_InsertValue
			// 
			this.mI_InsertValue.Enabled = ((bool)(resources.GetObject("mI_InsertValue.Enabled")));
			this.mI_InsertValue.Index = 0;
			this.mI_InsertValue.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.mi_NewKey,
																							this.menuItem4,
																							this.mI_NewString,
																							this.mI_newBinary,
																							this.mI_NewDword});
			this.mI_InsertValue.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mI_InsertValue.Shortcut")));
			this.mI_InsertValue.ShowShortcut = ((bool)(resources.GetObject("mI_InsertValue.ShowShortcut")));
			this.mI_InsertValue.Text = resources.GetString("mI_InsertValue.Text");
			this.mI_InsertValue.Visible = ((bool)(resources.GetObject("mI_InsertValue.Visible")));
			// 
			// mi_NewKey
			// 
			this.mi_NewKey.Enabled = ((bool)(resources.GetObject("mi_NewKey.Enabled")));
			this.mi_NewKey.Index = 0;
			this.mi_NewKey.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuItem6,
																						this.menuItem7,
																						this.menuItem8});
			this.mi_NewKey.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mi_NewKey.Shortcut")));
			this.mi_NewKey.ShowShortcut = ((bool)(resources.GetObject("mi_NewKey.ShowShortcut")));
			this.mi_NewKey.Text = resources.GetString("mi_NewKey.Text");
			this.mi_NewKey.Visible = ((bool)(resources.GetObject("mi_NewKey.Visible")));
			this.mi_NewKey.Click += new System.EventHandler(this.mi_NewKey_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Enabled = ((bool)(resources.GetObject("menuItem6.Enabled")));
			this.menuItem6.Index = 0;
			this.menuItem6.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem6.Shortcut")));
			this.menuItem6.ShowShortcut = ((bool)(resources.GetObject("menuItem6.ShowShortcut")));
			this.menuItem6.Text = resources.GetString("menuItem6.Text");
			this.menuItem6.Visible = ((bool)(resources.GetObject("menuItem6.Visible")));
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Enabled = ((bool)(resources.GetObject("menuItem7.Enabled")));
			this.menuItem7.Index = 1;
			this.menuItem7.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem7.Shortcut")));
			this.menuItem7.ShowShortcut = ((bool)(resources.GetObject("menuItem7.ShowShortcut")));
			this.menuItem7.Text = resources.GetString("menuItem7.Text");
			this.menuItem7.Visible = ((bool)(resources.GetObject("menuItem7.Visible")));
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Enabled = ((bool)(resources.GetObject("menuItem8.Enabled")));
			this.menuItem8.Index = 2;
			this.menuItem8.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem8.Shortcut")));
			this.menuItem8.ShowShortcut = ((bool)(resources.GetObject("menuItem8.ShowShortcut")));
			this.menuItem8.Text = resources.GetString("menuItem8.Text");
			this.menuItem8.Visible = ((bool)(resources.GetObject("menuItem8.Visible")));
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Enabled = ((bool)(resources.GetObject("menuItem4.Enabled")));
			this.menuItem4.Index = 1;
			this.menuItem4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem4.Shortcut")));
			this.menuItem4.ShowShortcut = ((bool)(resources.GetObject("menuItem4.ShowShortcut")));
			this.menuItem4.Text = resources.GetString("menuItem4.Text");
			this.menuItem4.Visible = ((bool)(resources.GetObject("menuItem4.Visible")));
			// 
			// mI_NewString
			// 
			this.mI_NewString.Enabled = ((bool)(resources.GetObject("mI_NewString.Enabled")));
			this.mI_NewString.Index = 2;
			this.mI_NewString.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mI_NewString.Shortcut")));
			this.mI_NewString.ShowShortcut = ((bool)(resources.GetObject("mI_NewString.ShowShortcut")));
			this.mI_NewString.Text = resources.GetString("mI_NewString.Text");
			this.mI_NewString.Visible = ((bool)(resources.GetObject("mI_NewString.Visible")));
			this.mI_NewString.Click += new System.EventHandler(this.mI_NewString_Click);
			// 
			// mI_newBinary
			// 
			this.mI_newBinary.Enabled = ((bool)(resources.GetObject("mI_newBinary.Enabled")));
			this.mI_newBinary.Index = 3;
			this.mI_newBinary.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mI_newBinary.Shortcut")));
			this.mI_newBinary.ShowShortcut = ((bool)(resources.GetObject("mI_newBinary.ShowShortcut")));
			this.mI_newBinary.Text = resources.GetString("mI_newBinary.Text");
			this.mI_newBinary.Visible = ((bool)(resources.GetObject("mI_newBinary.Visible")));
			this.mI_newBinary.Click += new System.EventHandler(this.mI_newBinary_Click);
			// 
			// mI_NewDword
			// 
			this.mI_NewDword.Enabled = ((bool)(resources.GetObject("mI_NewDword.Enabled")));
			this.mI_NewDword.Index = 4;
			this.mI_NewDword.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mI_NewDword.Shortcut")));
			this.mI_NewDword.ShowShortcut = ((bool)(resources.GetObject("mI_NewDword.ShowShortcut")));
			this.mI_NewDword.Text = resources.GetString("mI_NewDword.Text");
			this.mI_NewDword.Visible = ((bool)(resources.GetObject("mI_NewDword.Visible")));
			this.mI_NewDword.Click += new System.EventHandler(this.mI_NewDword_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
			this.menuItem3.Index = 1;
			this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
			this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
			this.menuItem3.Text = resources.GetString("menuItem3.Text");
			this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
			// 
			// mI_EditName
			// 
			this.mI_EditName.Enabled = ((bool)(resources.GetObject("mI_EditName.Enabled")));
			this.mI_EditName.Index = 2;
			this.mI_EditName.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mI_EditName.Shortcut")));
			this.mI_EditName.ShowShortcut = ((bool)(resources.GetObject("mI_EditName.ShowShortcut")));
			this.mI_EditName.Text = resources.GetString("mI_EditName.Text");
			this.mI_EditName.Visible = ((bool)(resources.GetObject("mI_EditName.Visible")));
			this.mI_EditName.Click += new System.EventHandler(this.mI_EditName_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
			this.menuItem2.Index = 3;
			this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
			this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
			this.menuItem2.Text = resources.GetString("menuItem2.Text");
			this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
			// 
			// menuItemDeleteValue
			// 
			this.menuItemDeleteValue.Enabled = ((bool)(resources.GetObject("menuItemDeleteValue.Enabled")));
			this.menuItemDeleteValue.Index = 4;
			this.menuItemDeleteValue.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemDeleteValue.Shortcut")));
			this.menuItemDeleteValue.ShowShortcut = ((bool)(resources.GetObject("menuItemDeleteValue.ShowShortcut")));
			this.menuItemDeleteValue.Text = resources.GetString("menuItemDeleteValue.Text");
			this.menuItemDeleteValue.Visible = ((bool)(resources.GetObject("menuItemDeleteValue.Visible")));
			this.menuItemDeleteValue.Click += new System.EventHandler(this.menuItemDeleteValue_Click);
			// 
			// menuItemDetails
			// 
			this.menuItemDetails.Enabled = ((bool)(resources.GetObject("menuItemDetails.Enabled")));
			this.menuItemDetails.Index = 5;
			this.menuItemDetails.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemDetails.Shortcut")));
			this.menuItemDetails.ShowShortcut = ((bool)(resources.GetObject("menuItemDetails.ShowShortcut")));
			this.menuItemDetails.Text = resources.GetString("menuItemDetails.Text");
			this.menuItemDetails.Visible = ((bool)(resources.GetObject("menuItemDetails.Visible")));
			this.menuItemDetails.Click += new System.EventHandler(this.menuItemDetails_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitterBottom
			// 
			this.splitterBottom.AccessibleDescription = resources.GetString("splitterBottom.AccessibleDescription");
			this.splitterBottom.AccessibleName = resources.GetString("splitterBottom.AccessibleName");
			this.splitterBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitterBottom.Anchor")));
			this.splitterBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitterBottom.BackgroundImage")));
			this.splitterBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitterBottom.Dock")));
			this.splitterBottom.Enabled = ((bool)(resources.GetObject("splitterBottom.Enabled")));
			this.splitterBottom.Font = ((System.Drawing.Font)(resources.GetObject("splitterBottom.Font")));
			this.splitterBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitterBottom.ImeMode")));
			this.splitterBottom.Location = ((System.Drawing.Point)(resources.GetObject("splitterBottom.Location")));
			this.splitterBottom.MinExtra = ((int)(resources.GetObject("splitterBottom.MinExtra")));
			this.splitterBottom.MinSize = ((int)(resources.GetObject("splitterBottom.MinSize")));
			this.splitterBottom.Name = "splitterBottom";
			this.splitterBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitterBottom.RightToLeft")));
			this.splitterBottom.Size = ((System.Drawing.Size)(resources.GetObject("splitterBottom.Size")));
			this.splitterBottom.TabIndex = ((int)(resources.GetObject("splitterBottom.TabIndex")));
			this.splitterBottom.TabStop = false;
			this.splitterBottom.Visible = ((bool)(resources.GetObject("splitterBottom.Visible")));
			// 
			// contextMenuBottomLeft
			// 
			this.contextMenuBottomLeft.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									this.menuItemAddBL,
																									this.menuItemDeleteBL,
																									this.menuItem5,
																									this.menuItem_EditKey,
																									this.menuItem1,
																									this.Export});
			this.contextMenuBottomLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuBottomLeft.RightToLeft")));
			// 
			// menuItemAddBL
			// 
			this.menuItemAddBL.Enabled = ((bool)(resources.GetObject("menuItemAddBL.Enabled")));
			this.menuItemAddBL.Index = 0;
			this.menuItemAddBL.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemAddBL.Shortcut")));
			this.menuItemAddBL.ShowShortcut = ((bool)(resources.GetObject("menuItemAddBL.ShowShortcut")));
			this.menuItemAddBL.Text = resources.GetString("menuItemAddBL.Text");
			this.menuItemAddBL.Visible = ((bool)(resources.GetObject("menuItemAddBL.Visible")));
			this.menuItemAddBL.Click += new System.EventHandler(this.menuItemAddBL_Click);
			// 
			// menuItemDeleteBL
			// 
			this.menuItemDeleteBL.Enabled = ((bool)(resources.GetObject("menuItemDeleteBL.Enabled")));
			this.menuItemDeleteBL.Index = 1;
			this.menuItemDeleteBL.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemDeleteBL.Shortcut")));
			this.menuItemDeleteBL.ShowShortcut = ((bool)(resources.GetObject("menuItemDeleteBL.ShowShortcut")));
			this.menuItemDeleteBL.Text = resources.GetString("menuItemDeleteBL.Text");
			this.menuItemDeleteBL.Visible = ((bool)(resources.GetObject("menuItemDeleteBL.Visible")));
			this.menuItemDeleteBL.Click += new System.EventHandler(this.menuItemDeleteBL_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
			this.menuItem5.Index = 2;
			this.menuItem5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem5.Shortcut")));
			this.menuItem5.ShowShortcut = ((bool)(resources.GetObject("menuItem5.ShowShortcut")));
			this.menuItem5.Text = resources.GetString("menuItem5.Text");
			this.menuItem5.Visible = ((bool)(resources.GetObject("menuItem5.Visible")));
			// 
			// menuItem_EditKey
			// 
			this.menuItem_EditKey.Enabled = ((bool)(resources.GetObject("menuItem_EditKey.Enabled")));
			this.menuItem_EditKey.Index = 3;
			this.menuItem_EditKey.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem_EditKey.Shortcut")));
			this.menuItem_EditKey.ShowShortcut = ((bool)(resources.GetObject("menuItem_EditKey.ShowShortcut")));
			this.menuItem_EditKey.Text = resources.GetString("menuItem_EditKey.Text");
			this.menuItem_EditKey.Visible = ((bool)(resources.GetObject("menuItem_EditKey.Visible")));
			this.menuItem_EditKey.Click += new System.EventHandler(this.menuItem_EditKey_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
			this.menuItem1.Index = 4;
			this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
			this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
			// 
			// Export
			// 
			this.Export.Enabled = ((bool)(resources.GetObject("Export.Enabled")));
			this.Export.Index = 5;
			this.Export.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("Export.Shortcut")));
			this.Export.ShowShortcut = ((bool)(resources.GetObject("Export.ShowShortcut")));
			this.Export.Text = resources.GetString("Export.Text");
			this.Export.Visible = ((bool)(resources.GetObject("Export.Visible")));
			this.Export.Click += new System.EventHandler(this.Export_Click);
			// 
			// panelProject
			// 
			this.panelProject.AccessibleDescription = resources.GetString("panelProject.AccessibleDescription");
			this.panelProject.AccessibleName = resources.GetString("panelProject.AccessibleName");
			this.panelProject.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelProject.Anchor")));
			this.panelProject.AutoScroll = ((bool)(resources.GetObject("panelProject.AutoScroll")));
			this.panelProject.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelProject.AutoScrollMargin")));
			this.panelProject.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelProject.AutoScrollMinSize")));
			this.panelProject.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelProject.BackgroundImage")));
			this.panelProject.Controls.Add(this.listViewSystem);
			this.panelProject.Controls.Add(this.splitterTop);
			this.panelProject.Controls.Add(this.treeViewTop);
			this.panelProject.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelProject.Dock")));
			this.panelProject.DockPadding.Left = 15;
			this.panelProject.DockPadding.Right = 15;
			this.panelProject.DockPadding.Top = 15;
			this.panelProject.Enabled = ((bool)(resources.GetObject("panelProject.Enabled")));
			this.panelProject.Font = ((System.Drawing.Font)(resources.GetObject("panelProject.Font")));
			this.panelProject.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelProject.ImeMode")));
			this.panelProject.Location = ((System.Drawing.Point)(resources.GetObject("panelProject.Location")));
			this.panelProject.Name = "panelProject";
			this.panelProject.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelProject.RightToLeft")));
			this.panelProject.Size = ((System.Drawing.Size)(resources.GetObject("panelProject.Size")));
			this.panelProject.TabIndex = ((int)(resources.GetObject("panelProject.TabIndex")));
			this.panelProject.Text = resources.GetString("panelProject.Text");
			this.panelProject.Visible = ((bool)(resources.GetObject("panelProject.Visible")));
			// 
			// listViewSystem
			// 
			this.listViewSystem.AccessibleDescription = resources.GetString("listViewSystem.AccessibleDescription");
			this.listViewSystem.AccessibleName = resources.GetString("listViewSystem.AccessibleName");
			this.listViewSystem.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listViewSystem.Alignment")));
			this.listViewSystem.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listViewSystem.Anchor")));
			this.listViewSystem.BackColor = System.Drawing.SystemColors.Window;
			this.listViewSystem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listViewSystem.BackgroundImage")));
			this.listViewSystem.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.columnSysName,
																							  this.columnSysValue});
			this.listViewSystem.ContextMenu = this.contextMenuTopRight;
			this.listViewSystem.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listViewSystem.Dock")));
			this.listViewSystem.Enabled = ((bool)(resources.GetObject("listViewSystem.Enabled")));
			this.listViewSystem.Font = ((System.Drawing.Font)(resources.GetObject("listViewSystem.Font")));
			this.listViewSystem.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listViewSystem.ImeMode")));
			this.listViewSystem.LabelWrap = ((bool)(resources.GetObject("listViewSystem.LabelWrap")));
			this.listViewSystem.Location = ((System.Drawing.Point)(resources.GetObject("listViewSystem.Location")));
			this.listViewSystem.Name = "listViewSystem";
			this.listViewSystem.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listViewSystem.RightToLeft")));
			this.listViewSystem.Size = ((System.Drawing.Size)(resources.GetObject("listViewSystem.Size")));
			this.listViewSystem.StateImageList = this.imageList1;
			this.listViewSystem.TabIndex = ((int)(resources.GetObject("listViewSystem.TabIndex")));
			this.listViewSystem.Text = resources.GetString("listViewSystem.Text");
			this.listViewSystem.View = System.Windows.Forms.View.Details;
			this.listViewSystem.Visible = ((bool)(resources.GetObject("listViewSystem.Visible")));
			// 
			// columnSysName
			// 
			this.columnSysName.Text = resources.GetString("columnSysName.Text");
			this.columnSysName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnSysName.TextAlign")));
			this.columnSysName.Width = ((int)(resources.GetObject("columnSysName.Width")));
			// 
			// columnSysValue
			// 
			this.columnSysValue.Text = resources.GetString("columnSysValue.Text");
			this.columnSysValue.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnSysValue.TextAlign")));
			this.columnSysValue.Width = ((int)(resources.GetObject("columnSysValue.Width")));
			// 
			// contextMenuTopRight
			// 
			this.contextMenuTopRight.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									this.menuItemAdd});
			this.contextMenuTopRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuTopRight.RightToLeft")));
			// 
			// menuItemAdd
			// 
			this.menuItemAdd.Enabled = ((bool)(resources.GetObject("menuItemAdd.Enabled")));
			this.menuItemAdd.Index = 0;
			this.menuItemAdd.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemAdd.Shortcut")));
			this.menuItemAdd.ShowShortcut = ((bool)(resources.GetObject("menuItemAdd.ShowShortcut")));
			this.menuItemAdd.Text = resources.GetString("menuItemAdd.Text");
			this.menuItemAdd.Visible = ((bool)(resources.GetObject("menuItemAdd.Visible")));
			this.menuItemAdd.Click += new System.EventHandler(this.menuItemAdd_Click);
			// 
			// splitterTop
			// 
			this.splitterTop.AccessibleDescription = resources.GetString("splitterTop.AccessibleDescription");
			this.splitterTop.AccessibleName = resources.GetString("splitterTop.AccessibleName");
			this.splitterTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitterTop.Anchor")));
			this.splitterTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitterTop.BackgroundImage")));
			this.splitterTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitterTop.Dock")));
			this.splitterTop.Enabled = ((bool)(resources.GetObject("splitterTop.Enabled")));
			this.splitterTop.Font = ((System.Drawing.Font)(resources.GetObject("splitterTop.Font")));
			this.splitterTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitterTop.ImeMode")));
			this.splitterTop.Location = ((System.Drawing.Point)(resources.GetObject("splitterTop.Location")));
			this.splitterTop.MinExtra = ((int)(resources.GetObject("splitterTop.MinExtra")));
			this.splitterTop.MinSize = ((int)(resources.GetObject("splitterTop.MinSize")));
			this.splitterTop.Name = "splitterTop";
			this.splitterTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitterTop.RightToLeft")));
			this.splitterTop.Size = ((System.Drawing.Size)(resources.GetObject("splitterTop.Size")));
			this.splitterTop.TabIndex = ((int)(resources.GetObject("splitterTop.TabIndex")));
			this.splitterTop.TabStop = false;
			this.splitterTop.Visible = ((bool)(resources.GetObject("splitterTop.Visible")));
			// 
			// treeViewTop
			// 
			this.treeViewTop.AccessibleDescription = resources.GetString("treeViewTop.AccessibleDescription");
			this.treeViewTop.AccessibleName = resources.GetString("treeViewTop.AccessibleName");
			this.treeViewTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("treeViewTop.Anchor")));
			this.treeViewTop.BackColor = System.Drawing.SystemColors.Window;
			this.treeViewTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("treeViewTop.BackgroundImage")));
			this.treeViewTop.ContextMenu = this.contextMenuTopLeft;
			this.treeViewTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("treeViewTop.Dock")));
			this.treeViewTop.Enabled = ((bool)(resources.GetObject("treeViewTop.Enabled")));
			this.treeViewTop.Font = ((System.Drawing.Font)(resources.GetObject("treeViewTop.Font")));
			this.treeViewTop.ImageIndex = ((int)(resources.GetObject("treeViewTop.ImageIndex")));
			this.treeViewTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("treeViewTop.ImeMode")));
			this.treeViewTop.Indent = ((int)(resources.GetObject("treeViewTop.Indent")));
			this.treeViewTop.ItemHeight = ((int)(resources.GetObject("treeViewTop.ItemHeight")));
			this.treeViewTop.Location = ((System.Drawing.Point)(resources.GetObject("treeViewTop.Location")));
			this.treeViewTop.Name = "treeViewTop";
			this.treeViewTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("treeViewTop.RightToLeft")));
			this.treeViewTop.SelectedImageIndex = ((int)(resources.GetObject("treeViewTop.SelectedImageIndex")));
			this.treeViewTop.Size = ((System.Drawing.Size)(resources.GetObject("treeViewTop.Size")));
			this.treeViewTop.TabIndex = ((int)(resources.GetObject("treeViewTop.TabIndex")));
			this.treeViewTop.Text = resources.GetString("treeViewTop.Text");
			this.treeViewTop.Visible = ((bool)(resources.GetObject("treeViewTop.Visible")));
			// 
			// contextMenuTopLeft
			// 
			this.contextMenuTopLeft.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									this.menuItemAddKey,
																									this.menuItemAddKeyAndSub});
			this.contextMenuTopLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuTopLeft.RightToLeft")));
			// 
			// menuItemAddKey
			// 
			this.menuItemAddKey.Enabled = ((bool)(resources.GetObject("menuItemAddKey.Enabled")));
			this.menuItemAddKey.Index = 0;
			this.menuItemAddKey.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemAddKey.Shortcut")));
			this.menuItemAddKey.ShowShortcut = ((bool)(resources.GetObject("menuItemAddKey.ShowShortcut")));
			this.menuItemAddKey.Text = resources.GetString("menuItemAddKey.Text");
			this.menuItemAddKey.Visible = ((bool)(resources.GetObject("menuItemAddKey.Visible")));
			this.menuItemAddKey.Click += new System.EventHandler(this.menuItemAddKey_Click);
			// 
			// menuItemAddKeyAndSub
			// 
			this.menuItemAddKeyAndSub.Enabled = ((bool)(resources.GetObject("menuItemAddKeyAndSub.Enabled")));
			this.menuItemAddKeyAndSub.Index = 1;
			this.menuItemAddKeyAndSub.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemAddKeyAndSub.Shortcut")));
			this.menuItemAddKeyAndSub.ShowShortcut = ((bool)(resources.GetObject("menuItemAddKeyAndSub.ShowShortcut")));
			this.menuItemAddKeyAndSub.Text = resources.GetString("menuItemAddKeyAndSub.Text");
			this.menuItemAddKeyAndSub.Visible = ((bool)(resources.GetObject("menuItemAddKeyAndSub.Visible")));
			this.menuItemAddKeyAndSub.Click += new System.EventHandler(this.menuItemAddKeyAndSub_Click);
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
			this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
			this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
			this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
			this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.Controls.Add(this.buttonExport);
			this.panel1.Controls.Add(this.buttonImport);
			this.panel1.Controls.Add(this.buttonAddValue);
			this.panel1.Controls.Add(this.buttonAddAndSub);
			this.panel1.Controls.Add(this.buttonAddKey);
			this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
			this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
			this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
			this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
			this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
			this.panel1.Name = "panel1";
			this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
			this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
			this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
			this.panel1.Text = resources.GetString("panel1.Text");
			this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
			// 
			// buttonExport
			// 
			this.buttonExport.AccessibleDescription = resources.GetString("buttonExport.AccessibleDescription");
			this.buttonExport.AccessibleName = resources.GetString("buttonExport.AccessibleName");
			this.buttonExport.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonExport.Anchor")));
			this.buttonExport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonExport.BackgroundImage")));
			this.buttonExport.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonExport.Dock")));
			this.buttonExport.Enabled = ((bool)(resources.GetObject("buttonExport.Enabled")));
			this.buttonExport.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonExport.FlatStyle")));
			this.buttonExport.Font = ((System.Drawing.Font)(resources.GetObject("buttonExport.Font")));
			this.buttonExport.Image = ((System.Drawing.Image)(resources.GetObject("buttonExport.Image")));
			this.buttonExport.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonExport.ImageAlign")));
			this.buttonExport.ImageIndex = ((int)(resources.GetObject("buttonExport.ImageIndex")));
			this.buttonExport.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonExport.ImeMode")));
			this.buttonExport.Location = ((System.Drawing.Point)(resources.GetObject("buttonExport.Location")));
			this.buttonExport.Name = "buttonExport";
			this.buttonExport.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonExport.RightToLeft")));
			this.buttonExport.Size = ((System.Drawing.Size)(resources.GetObject("buttonExport.Size")));
			this.buttonExport.TabIndex = ((int)(resources.GetObject("buttonExport.TabIndex")));
			this.buttonExport.Text = resources.GetString("buttonExport.Text");
			this.buttonExport.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonExport.TextAlign")));
			this.buttonExport.Visible = ((bool)(resources.GetObject("buttonExport.Visible")));
			this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
			// 
			// buttonImport
			// 
			this.buttonImport.AccessibleDescription = resources.GetString("buttonImport.AccessibleDescription");
			this.buttonImport.AccessibleName = resources.GetString("buttonImport.AccessibleName");
			this.buttonImport.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonImport.Anchor")));
			this.buttonImport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonImport.BackgroundImage")));
			this.buttonImport.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonImport.Dock")));
			this.buttonImport.Enabled = ((bool)(resources.GetObject("buttonImport.Enabled")));
			this.buttonImport.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonImport.FlatStyle")));
			this.buttonImport.Font = ((System.Drawing.Font)(resources.GetObject("buttonImport.Font")));
			this.buttonImport.Image = ((System.Drawing.Image)(resources.GetObject("buttonImport.Image")));
			this.buttonImport.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonImport.ImageAlign")));
			this.buttonImport.ImageIndex = ((int)(resources.GetObject("buttonImport.ImageIndex")));
			this.buttonImport.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonImport.ImeMode")));
			this.buttonImport.Location = ((System.Drawing.Point)(resources.GetObject("buttonImport.Location")));
			this.buttonImport.Name = "buttonImport";
			this.buttonImport.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonImport.RightToLeft")));
			this.buttonImport.Size = ((System.Drawing.Size)(resources.GetObject("buttonImport.Size")));
			this.buttonImport.TabIndex = ((int)(resources.GetObject("buttonImport.TabIndex")));
			this.buttonImport.Text = resources.GetString("buttonImport.Text");
			this.buttonImport.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonImport.TextAlign")));
			this.buttonImport.Visible = ((bool)(resources.GetObject("buttonImport.Visible")));
			this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
			// 
			// buttonAddValue
			// 
			this.buttonAddValue.AccessibleDescription = resources.GetString("buttonAddValue.AccessibleDescription");
			this.buttonAddValue.AccessibleName = resources.GetString("buttonAddValue.AccessibleName");
			this.buttonAddValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonAddValue.Anchor")));
			this.buttonAddValue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAddValue.BackgroundImage")));
			this.buttonAddValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonAddValue.Dock")));
			this.buttonAddValue.Enabled = ((bool)(resources.GetObject("buttonAddValue.Enabled")));
			this.buttonAddValue.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonAddValue.FlatStyle")));
			this.buttonAddValue.Font = ((System.Drawing.Font)(resources.GetObject("buttonAddValue.Font")));
			this.buttonAddValue.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddValue.Image")));
			this.buttonAddValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAddValue.ImageAlign")));
			this.buttonAddValue.ImageIndex = ((int)(resources.GetObject("buttonAddValue.ImageIndex")));
			this.buttonAddValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonAddValue.ImeMode")));
			this.buttonAddValue.Location = ((System.Drawing.Point)(resources.GetObject("buttonAddValue.Location")));
			this.buttonAddValue.Name = "buttonAddValue";
			this.buttonAddValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonAddValue.RightToLeft")));
			this.buttonAddValue.Size = ((System.Drawing.Size)(resources.GetObject("buttonAddValue.Size")));
			this.buttonAddValue.TabIndex = ((int)(resources.GetObject("buttonAddValue.TabIndex")));
			this.buttonAddValue.Text = resources.GetString("buttonAddValue.Text");
			this.buttonAddValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAddValue.TextAlign")));
			this.buttonAddValue.Visible = ((bool)(resources.GetObject("buttonAddValue.Visible")));
			this.buttonAddValue.Click += new System.EventHandler(this.buttonAddValue_Click);
			// 
			// buttonAddAndSub
			// 
			this.buttonAddAndSub.AccessibleDescription = resources.GetString("buttonAddAndSub.AccessibleDescription");
			this.buttonAddAndSub.AccessibleName = resources.GetString("buttonAddAndSub.AccessibleName");
			this.buttonAddAndSub.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonAddAndSub.Anchor")));
			this.buttonAddAndSub.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAddAndSub.BackgroundImage")));
			this.buttonAddAndSub.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonAddAndSub.Dock")));
			this.buttonAddAndSub.Enabled = ((bool)(resources.GetObject("buttonAddAndSub.Enabled")));
			this.buttonAddAndSub.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonAddAndSub.FlatStyle")));
			this.buttonAddAndSub.Font = ((System.Drawing.Font)(resources.GetObject("buttonAddAndSub.Font")));
			this.buttonAddAndSub.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddAndSub.Image")));
			this.buttonAddAndSub.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAddAndSub.ImageAlign")));
			this.buttonAddAndSub.ImageIndex = ((int)(resources.GetObject("buttonAddAndSub.ImageIndex")));
			this.buttonAddAndSub.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonAddAndSub.ImeMode")));
			this.buttonAddAndSub.Location = ((System.Drawing.Point)(resources.GetObject("buttonAddAndSub.Location")));
			this.buttonAddAndSub.Name = "buttonAddAndSub";
			this.buttonAddAndSub.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonAddAndSub.RightToLeft")));
			this.buttonAddAndSub.Size = ((System.Drawing.Size)(resources.GetObject("buttonAddAndSub.Size")));
			this.buttonAddAndSub.TabIndex = ((int)(resources.GetObject("buttonAddAndSub.TabIndex")));
			this.buttonAddAndSub.Text = resources.GetString("buttonAddAndSub.Text");
			this.buttonAddAndSub.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAddAndSub.TextAlign")));
			this.buttonAddAndSub.Visible = ((bool)(resources.GetObject("buttonAddAndSub.Visible")));
			this.buttonAddAndSub.Click += new System.EventHandler(this.buttonAddAndSub_Click);
			// 
			// buttonAddKey
			// 
			this.buttonAddKey.AccessibleDescription = resources.GetString("buttonAddKey.AccessibleDescription");
			this.buttonAddKey.AccessibleName = resources.GetString("buttonAddKey.AccessibleName");
			this.buttonAddKey.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonAddKey.Anchor")));
			this.buttonAddKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAddKey.BackgroundImage")));
			this.buttonAddKey.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonAddKey.Dock")));
			this.buttonAddKey.Enabled = ((bool)(resources.GetObject("buttonAddKey.Enabled")));
			this.buttonAddKey.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonAddKey.FlatStyle")));
			this.buttonAddKey.Font = ((System.Drawing.Font)(resources.GetObject("buttonAddKey.Font")));
			this.buttonAddKey.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddKey.Image")));
			this.buttonAddKey.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAddKey.ImageAlign")));
			this.buttonAddKey.ImageIndex = ((int)(resources.GetObject("buttonAddKey.ImageIndex")));
			this.buttonAddKey.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonAddKey.ImeMode")));
			this.buttonAddKey.Location = ((System.Drawing.Point)(resources.GetObject("buttonAddKey.Location")));
			this.buttonAddKey.Name = "buttonAddKey";
			this.buttonAddKey.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonAddKey.RightToLeft")));
			this.buttonAddKey.Size = ((System.Drawing.Size)(resources.GetObject("buttonAddKey.Size")));
			this.buttonAddKey.TabIndex = ((int)(resources.GetObject("buttonAddKey.TabIndex")));
			this.buttonAddKey.Text = resources.GetString("buttonAddKey.Text");
			this.buttonAddKey.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAddKey.TextAlign")));
			this.buttonAddKey.Visible = ((bool)(resources.GetObject("buttonAddKey.Visible")));
			this.buttonAddKey.Click += new System.EventHandler(this.buttonAddKey_Click);
			// 
			// RegistryPanel
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.panelProject);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelSystem);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "RegistryPanel";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.panelSystem.ResumeLayout(false);
			this.panelProject.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		//---------------------------------------Methods
		public void Resized(object obj,EventArgs ev)
		{
			// Height minus 34 pixels is split evenly between the two panes; for example, a Height
			// of 634 gives each pane 300.
			panelProject.Height=(this.Height-34)/2;
			panelSystem.Height=(this.Height-34)/2;
			treeViewBottom.Width=this.Width/2;
			treeViewTop.Width=this.Width/2;
			// Both value columns are sized from listViewProject's width, and only when it exceeds
			// 125, so that the data column fills whatever the name column leaves.
			if (listViewProject.Width>125) 
			{
				columnSysValue.Width=listViewProject.Width-columnSysName.Width;
				columnHeaderData.Width=listViewProject.Width-columnHeaderName.Width;				
			}
		}
		public static TreeNode createNewTopNode(String rootKey,bool sub)
		{
			// Tag "RegKey" is what treeViewBottom_DragDrop requires before it copies a dragged
			// key.
			TreeNode newRoot = new TreeNode(rootKey, 1, 2);
			newRoot.Tag="RegKey";
			if (sub) 
			{
				// The empty child only provides an expand glyph; FillFoldersInTree clears it when
				// the node expands.
				newRoot.Nodes.Add(new TreeNode(""));
			}			
			return newRoot;
		}
		public static void AddTopRegNodesToTreeView(TreeView thisTree,bool top)
		{
			// The root "My Computer" gets no Tag, and image 0 in both states.
			TreeNode topNode = new TreeNode("My Computer", 0, 0);
			
			topNode.Nodes.Add(createNewTopNode("HKEY_CLASSES_ROOT",top));
			topNode.Nodes.Add(createNewTopNode("HKEY_CURRENT_USER",top));
			topNode.Nodes.Add(createNewTopNode("HKEY_LOCAL_MACHINE",top));
			topNode.Nodes.Add(createNewTopNode("HKEY_USERS",top));
			topNode.Nodes.Add(createNewTopNode("HKEY_CURRENT_CONFIG",top));

			thisTree.Nodes.Add(topNode);
			// Nodes[2] is HKEY_LOCAL_MACHINE; EnsureVisible also expands "My Computer", so the
			// hives show at once.
			topNode.Nodes[2].EnsureVisible();
		}
		private void treeViewTop_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				// Subkeys are loaded lazily, and again on each expansion.
				FillFoldersInTree(e.Node);
				currentTopNode=e.Node;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		private void treeViewTop_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// The root has no registry path, so selecting it neither fills the list nor changes
			// currentTopNode.
			if (e.Node==treeViewTop.Nodes[0]) return;
			PopulateListView(listViewSystem, e.Node.FullPath);
			currentTopNode=e.Node;
		}
		private void FillFoldersInTree(TreeNode thisNode)
		{
			if (thisNode==treeViewTop.Nodes[0]) return;
			// Clearing removes the placeholder and any earlier children, so re-expanding reloads
			// from the registry and discards deeper expanded levels.
			thisNode.Nodes.Clear();
			String pathString=thisNode.FullPath;
			// For example, "My Computer\HKEY_CURRENT_USER\Software" is read as hive
			// "HKEY_CURRENT_USER" and subkey "Software".
			String[] newNodeStrings=RegistryMsi.getSubKeyNames(getRootKeyFromPath(pathString,false), getSubKeyFromPath(pathString));
			foreach (string newNode in newNodeStrings)
			{
				// Each child also gets a placeholder, so loading stays lazy at every depth.
				thisNode.Nodes.Add(createNewTopNode(newNode,true));
			}			
		}
		private void PopulateListView(ListView thisList,String fullPath)
		{
			thisList.Items.Clear();			
			KeyValue[] thisValues = RegistryMsi.getValueNames(getRootKeyFromPath(fullPath,false), getSubKeyFromPath(fullPath));
			listViewProject.StateImageList=imageList1;
			foreach (KeyValue thisValue in thisValues)
			{
				AddItemToList(thisValue,thisList);
			}
		}
		ListViewItem AddItemToList(KeyValue thisValue,ListView thisList)
		{
			ListViewItem item=null;
			// An empty value name is the key's default value. It is shown as "(Default)", and
			// addCurrentRegEntry and AddAllValuesForNode map it back to "".
			if (thisValue.Name.Equals(""))
			{
				item= new ListViewItem("(Default)");
			}
			else			
			{
				item= new ListViewItem(thisValue.Name);
			}
			String thisString=T_Registry.ConvertValueToString(thisValue.Value);
			// Null data adds no data column, so the item has only its name.
			if (thisString!=null)
			{
				// Prefixes choose the icon and are stripped for display: "#x" strips 2 and uses
				// icon 4, "#%" strips 2 and uses icon 3, a lone "#" strips 1 and uses icon 4, and
				// anything else uses icon 3. The two-character tests must come first, or "#x0"
				// would lose only its "#" and show "x0" instead of "0".
				if (thisString.StartsWith("#x"))
				{
					thisString=thisString.Remove(0,2);
					item.StateImageIndex=4;
				}
				else if (thisString.StartsWith("#%"))
				{
					thisString=thisString.Remove(0,2);
					item.StateImageIndex=3;
				}
				else if (thisString.StartsWith("#"))
				{
					thisString=thisString.Remove(0,1);
					item.StateImageIndex=4;
				}
				else item.StateImageIndex=3;
				
				item.SubItems.Add(thisString);
			}
			// "RegEntry" marks an item as a value for treeViewBottom_DragDrop. AddNewValue and
			// CreateNewKeyValue replace this tag with the table key name.
			item.Tag="RegEntry";
			thisList.Items.Add(item);
			return item;
		}
		public static string getRootKeyFromPath(String fullPath,bool asNumber)
		{
			
			// Removes the 11 characters of "My Computer", then any leading backslashes. For
			// example, "My Computer\HKEY_USERS\.DEFAULT" gives "HKEY_USERS", or "3" when asNumber
			// is set. An unknown hive with asNumber gives null.
			if (fullPath.StartsWith("My Computer"))				
				fullPath=fullPath.Remove(0,11);
			fullPath = fullPath.TrimStart('\\');
			String rootKey=fullPath;
			if (fullPath.IndexOf("\\")>=0)
				rootKey=fullPath.Substring(0,fullPath.IndexOf("\\"));
			if (asNumber)
				switch (rootKey) 
				{
					case "HKEY_CLASSES_ROOT":
					{
						rootKey="0";
						break;
					}
					case "HKEY_CURRENT_USER":
					{
						rootKey="1";
						break;
					}
					case "HKEY_LOCAL_MACHINE":
					{
						rootKey="2";
						break;
					}
					case "HKEY_USERS":
					{
						rootKey="3";
						break;
					}
					case "HKEY_CURRENT_CONFIG":
					{
						rootKey="4";
						break;
					}
					default:
					{
						rootKey=null;
						break;
					}
				}
			return rootKey;
		}
		public static String getSubKeyFromPath(String fullPath)
		{
			if (fullPath.StartsWith("My Computer"))				
				fullPath=fullPath.Remove(0,11);
			fullPath = fullPath.TrimStart('\\');
			// A path naming only a hive has no subkey and yields "".
			if (fullPath.IndexOf("\\")<0)
				return "";
			int pos= fullPath.IndexOf("\\",0);
			// Everything after the first backslash, so "HKEY_LOCAL_MACHINE\SOFTWARE\X" gives
			// "SOFTWARE\X".
			return fullPath.Remove(0,pos+1);
		}
		private TreeNode addOrGetNode(TreeNode parentNode,String childNodeString)
		{
			foreach (TreeNode existingNode in parentNode.Nodes) 
			{
				// Text is compared exactly, so a child is matched only when its case is the same.
				if (existingNode.Text==childNodeString) return existingNode;
			}
			TreeNode childNode = new TreeNode(childNodeString, 1, 2);
			parentNode.Nodes.Add(childNode);						
			return childNode;			
		}
		private void listViewSystem_DoubleClick(Object e,EventArgs ev)
		{
			// Copies the first selected upper value into the same hive and key in the project,
			// then refreshes the lower list.
			addCurrentRegEntry(getRootKeyFromPath(currentTopNode.FullPath,true),getSubKeyFromPath(currentTopNode.FullPath));
			treeViewBottom.PopulateListView();
		}
		private bool bottomList_Goto(String fullPath)
		{
			// Removes the 12 characters of "My Computer\" so that the first segment is a hive
			// name.
			if (fullPath.StartsWith("My Computer\\")) fullPath=fullPath.Remove(0,12);
			// Tries the first five bottom nodes in turn; || stops at the first one that finds and
			// selects the path.
			if (! (SearchTopLevelNode(treeViewBottom.Nodes[0],fullPath) ||
				SearchTopLevelNode(treeViewBottom.Nodes[1],fullPath) ||
				SearchTopLevelNode(treeViewBottom.Nodes[2],fullPath) ||
				SearchTopLevelNode(treeViewBottom.Nodes[3],fullPath) ||
				SearchTopLevelNode(treeViewBottom.Nodes[4],fullPath)))
				return false;
			return true;
		}
		private bool SearchTopLevelNode(TreeNode firstNode, String fullPath)
		{
			String[] paths = fullPath.Split('\\');
			// The first segment must equal this node's text, and each later segment must equal a
			// child's text exactly. For "HKEY_CURRENT_USER\Software\X", the search goes from the
			// hive to Software and then to X, and returns false without selecting anything if a
			// level is missing.
			if (paths.Length >= 1 && paths[0].Equals(firstNode.Text))
			{
				TreeNode thisNode=firstNode;
				bool isFirst=true;
				foreach (String path in paths) 
				{
					if (isFirst) 
					{
						isFirst=false;
						continue;
					}
					bool isThere=false;
					foreach (TreeNode child in thisNode.Nodes)
					{
						if (child.Text.Equals(path)) 
						{
							thisNode=child;
							isThere=true;
							break;
						}						
					}
					if (!isThere)
						return false;
				}
				// Only a full match scrolls to the node and selects it in the lower tree.
				thisNode.EnsureVisible();
				treeViewBottom.SelectedNode=thisNode;
				return true;
			}
			return false;
		}
		private void menuItemAdd_Click(object sender, System.EventArgs e)
		{
			addCurrentRegEntry(getRootKeyFromPath(currentTopNode.FullPath,true),getSubKeyFromPath(currentTopNode.FullPath));
			treeViewBottom.PopulateListView();
		}
		private void addCurrentRegEntry(String toRoot, String toKey)
		{
			// Only the first selected upper value is copied; with no selection nothing happens.
			if (listViewSystem.SelectedItems.Count>0) 
			{
				string regEntry=listViewSystem.SelectedItems[0].Text;
				if (regEntry=="(Default)") regEntry="";
				String fullPath=currentTopNode.FullPath;
				String subKeyStr=getSubKeyFromPath(fullPath);
				// Data is always read from currentTopNode's live key, whatever toRoot and toKey
				// are, so a drop target receives the value listed in the upper pane.
				String valueData=T_Registry.GetValueString(getRootKeyFromPath(fullPath,false),subKeyStr,regEntry);
				((T_Registry)(mainForm.getTable("Registry"))).AddRegistryKey(mainForm,toRoot,toKey,regEntry,valueData,null, null);
				// Selects the source path in the lower tree, not toKey.
				this.bottomList_Goto(fullPath);
			}
		}
		private void menuItemDeleteBL_Click(object sender, System.EventArgs e)
		{
			treeViewBottom.DeleteTreeNode();			
		}
		private void menuItemAddBL_Click(object sender, System.EventArgs e)
		{
			// Returns when nothing is selected, or when the selection is the tree's TopNode.
			if (treeViewBottom.SelectedNode==null || treeViewBottom==null) return;
			if (treeViewBottom.TopNode.Equals(treeViewBottom.SelectedNode)) return;
			((T_Registry)(mainForm.getTable("Registry"))).AddRegistryKey(mainForm,getRootKeyFromPath(treeViewBottom.SelectedNode.FullPath,true),
				getSubKeyFromPath(treeViewBottom.SelectedNode.FullPath+"\\New Key"),"+","",null, null);

			// The row just added is named "+" under "<selected key>\New Key". If the expanded node
			// then has a "New Key" child, that child is selected and label editing starts so the
			// user can rename it.
			treeViewBottom.SelectedNode.Expand();
			foreach(TreeNode newKeyNode in treeViewBottom.SelectedNode.Nodes)
			{
				if (newKeyNode.Text.Equals("New Key"))
				{
					treeViewBottom.SelectedNode=newKeyNode;
					treeViewBottom.LabelEdit=true;	
					newKeyNode.BeginEdit();				
				}
			}
		}

		private void menuItemAddKey_Click(object sender, System.EventArgs e)
		{	
			// The root cannot be copied. For any other node, a row with an empty name and empty
			// data is added at the same path, and the path is then shown below.
			if (!currentTopNode.FullPath.Equals("My Computer")) 
			{
				string toRoot=getRootKeyFromPath(currentTopNode.FullPath,true);
				String toKey=getSubKeyFromPath(currentTopNode.FullPath);
				((T_Registry)(mainForm.getTable("Registry"))).AddRegistryKey(mainForm,toRoot,toKey,"","",null, null);
				this.bottomList_Goto(currentTopNode.FullPath);
			}
		}
		private void menuItemAddKeyAndSub_Click(object sender, System.EventArgs e)
		{			
			
			// The node must sit at least two levels below the root. "My
			// Computer\HKEY_CURRENT_USER" is refused, while "My
			// Computer\HKEY_CURRENT_USER\Software" is accepted.
			if (!currentTopNode.FullPath.Equals("My Computer") && currentTopNode.Parent!=null 
				&& (currentTopNode.Parent.FullPath!="My Computer")) 
			{
				Cursor.Current = Cursors.WaitCursor;
				TreeNode thisNode=currentTopNode;
				string fromRoot=getRootKeyFromPath(thisNode.FullPath,false);
				String fromKey=getSubKeyFromPath(thisNode.FullPath);
				// Seeds the counter that AddAllValuesAndSubKeys turns into row names
				// "registry<n>".
				int keyNo=regTable.GetHighestValueRegKey();

				// Source and target paths are the same, so the whole subtree is copied in place.
				AddAllValuesAndSubKeys(fromRoot,fromKey,fromRoot,fromKey,ref keyNo);

				this.bottomList_Goto(thisNode.FullPath);
				Cursor.Current = Cursors.Default;
			}
		}
		private void AddAllValuesAndSubKeys(string rootStr,String subkeyStr, string toRoot, String toSubKey, ref int keyNo)
		{
			// Recursive copy: every value of the key is added under toSubKey, then each subkey is
			// visited with the same child name appended to both paths.
			RegistryKey thisRootKey=RegistryMsi.getRootKeyFromString(rootStr);
			try 
			{
				RegistryKey thisKey = thisRootKey.OpenSubKey(subkeyStr);
				foreach (string entry in thisKey.GetValueNames())
				{		
					Object valueData=T_Registry.GetValueString(thisKey,entry);
					// Post-increment uses the current number first. With keyNo 7, the rows are
					// named registry7, registry8 and so on, and ref carries the count across all
					// recursion levels.
					regTable.AddRegistryKey(mainForm,T_Registry.returnRootKeyAsNumber(toRoot),toSubKey,entry,valueData,
						"registry"+((keyNo++).ToString()),null);
				}
				foreach (string subkeyName in thisKey.GetSubKeyNames())
				{
					AddAllValuesAndSubKeys(rootStr,subkeyStr+"\\"+subkeyName,toRoot,toSubKey+"\\"+subkeyName,ref keyNo); 					
				}				
				thisKey.Close();
			}
			catch {}
		}
		private void AddAllValuesForNode(TreeNode thisNode)
		{
			String fullPath= thisNode.FullPath;
			String rootKeyString = getRootKeyFromPath(fullPath,false);
			String subKeyString=getSubKeyFromPath(fullPath);
			String valueName;
			Object valueData;
			// Values are taken from whatever listViewSystem currently lists, and data is read from
			// the registry at this node's path.
			foreach(ListViewItem item in listViewSystem.Items)
			{	
				valueName=item.Text;	
				if (valueName=="(Default)") valueName="";	
				valueData=T_Registry.GetValueString(rootKeyString,subKeyString,valueName);
				regTable.AddRegistryKey(mainForm,
					T_Registry.returnRootKeyAsNumber(rootKeyString),
					subKeyString, valueName,valueData,null, null);
			}			
			
			// Reloads the node's children from the registry so the recursion walks the live
			// subkeys depth first.
			FillFoldersInTree(thisNode);			
			foreach (TreeNode childNode in thisNode.Nodes) 
			{
				AddAllValuesForNode(childNode);
			}			
		}
		private void menuItemDeleteValue_Click(object sender, System.EventArgs e)
		{
			DeleteListViewItems();
		}
		private void DeleteListViewItems()
		{
			// Each item's Tag names its table row. The row is deleted when it is found, and the
			// item leaves the list either way.
			foreach (ListViewItem item in listViewProject.SelectedItems) 
			{
				DataRow thisRow = regTable.getDataRow((string)item.Tag);
				if (thisRow!=null)
					thisRow.Delete();				
				item.Remove();				
			}			
		}
		private void listProjectDoubleClick(object sender, System.EventArgs e)
		{
			if (listViewProject.SelectedItems.Count>0)
			{
				// Tag is passed as the table key name.
				showItemDetails((String)listViewProject.SelectedItems[0].Tag,false,null);
			}
		}
		private void menuItemDetails_Click(object sender, System.EventArgs e)
		{
			if (listViewProject.SelectedItems.Count>0)
			{
				showItemDetails((String)listViewProject.SelectedItems[0].Tag,false,null);
			}
		}
		private void showItemDetails(String regKey, bool isKey, String path)
		{
				try
			{	
				// The path and index are captured before the dialog so the same item can be found
				// again afterwards. A missing selection in either view throws here, the catch
				// swallows it, and no dialog appears.
				String selectedPath = treeViewBottom.SelectedNode.FullPath;
				int selectedIndex = listViewProject.SelectedItems[0].Index;
				RegistryKeyDetails regDetails=new RegistryKeyDetails(mainForm, regKey, isKey, path);
				if (regDetails.ShowDialog()== DialogResult.OK) 
				{
					// The new name and data are written back only if the same lower node is
					// selected again after the dialog.
					this.bottomList_Goto(selectedPath);
					if (treeViewBottom.SelectedNode.FullPath.Equals(selectedPath))
					{
						listViewProject.Items[selectedIndex].Selected=true;
						listViewProject.SelectedItems[0].Text=regDetails.GetName();
						listViewProject.SelectedItems[0].SubItems[1].Text=regDetails.GetValue();
					}
				}
			}
			catch (System.Exception) 
			{
			}			
		}
		private void treeViewSystem_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Runs for any mouse button, so a right-click sets the node under the cursor as the
			// target of the context menu without selecting it.
			System.Windows.Forms.TreeNode theNode=treeViewTop.GetNodeAt(e.X,e.Y);
			if (theNode!=null) currentTopNode=theNode;
		}

		private void listViewProject_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			
			// Delete removes the selected rows, F2 starts renaming the first selected item, and
			// Enter opens its details.
			if (e.KeyCode==Keys.Delete) this.DeleteListViewItems();
			else if (e.KeyCode==Keys.F2) 
				{
					if (listViewProject.SelectedItems.Count>0) 
						listViewProject.SelectedItems[0].BeginEdit();
				}
			else if (e.KeyCode==Keys.Enter) 
			{
				if (listViewProject.SelectedItems.Count>0)
					showItemDetails((String)listViewProject.SelectedItems[0].Tag,false,null);
			}
		}
		private void buttonAddKey_Click(object sender, System.EventArgs e)
		{
			// Same steps as menuItemAddKey_Click.
			if (!currentTopNode.FullPath.Equals("My Computer")) 
			{
				string toRoot=getRootKeyFromPath(currentTopNode.FullPath,true);
				String toKey=getSubKeyFromPath(currentTopNode.FullPath);
				((T_Registry)(mainForm.getTable("Registry"))).AddRegistryKey(mainForm,toRoot,toKey,"","",null, null);
				this.bottomList_Goto(currentTopNode.FullPath);
			}
		}
		private void buttonAddAndSub_Click(object sender, System.EventArgs e)
		{
			
			// Same steps as menuItemAddKeyAndSub_Click.
			if (!currentTopNode.FullPath.Equals("My Computer") && currentTopNode.Parent!=null 
				&& (currentTopNode.Parent.FullPath!="My Computer")) 
			{
				Cursor.Current = Cursors.WaitCursor;
				TreeNode thisNode=currentTopNode;
				string fromRoot=getRootKeyFromPath(thisNode.FullPath,false);
				String fromKey=getSubKeyFromPath(thisNode.FullPath);
				int keyNo=regTable.GetHighestValueRegKey();

				AddAllValuesAndSubKeys(fromRoot,fromKey,fromRoot,fromKey,ref keyNo);

				this.bottomList_Goto(thisNode.FullPath);
				Cursor.Current = Cursors.Default;
			}
		}

		private void buttonAddValue_Click(object sender, System.EventArgs e)
		{
			// Same steps as the double-click on the upper list.
			addCurrentRegEntry(getRootKeyFromPath(currentTopNode.FullPath,true),getSubKeyFromPath(currentTopNode.FullPath));
			treeViewBottom.PopulateListView();
		}
		private void treeViewTop_ItemDrag(object sender, ItemDragEventArgs e) 
		{
			// The dragged node or item itself is the drag data; only a copy effect is offered.
			treeViewTop.DoDragDrop (e.Item, DragDropEffects.Copy);
		}

		private void listViewSystem_ItemDrag(object sender, ItemDragEventArgs e) 
		{
			listViewSystem.DoDragDrop (e.Item, DragDropEffects.Copy);
		}
		private void listViewProject_DragEnter(object sender, DragEventArgs e)
		{
			// Only list items are accepted here, so a tree node dragged onto the list gets no
			// effect and cannot be dropped.
			if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem")) 
			{
				e.Effect=DragDropEffects.Copy;
			}			
		}
		private void listViewProject_DragDrop(object sender,DragEventArgs e)
		{
			if (sender.GetType().Equals(typeof(System.Windows.Forms.ListView)))
			{
				// The value goes to the lower tree's selected key, not to the point of the drop.
				addCurrentRegEntry(getRootKeyFromPath(treeViewBottom.SelectedNode.FullPath,true),getSubKeyFromPath(treeViewBottom.SelectedNode.FullPath));
				treeViewBottom.PopulateListView();
			}
		}
		private void treeViewBottom_DragEnter(object sender, DragEventArgs e) 
		{
			if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode") 
				|| e.Data.GetDataPresent("System.Windows.Forms.ListViewItem")) 
			{
				e.Effect = DragDropEffects.Copy;
			}
		}

		private void treeViewBottom_DragDrop(object sender, DragEventArgs e) 
		{
			if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode",false)) 
			{
				// Drop coordinates are in screen space and must be converted before hit-testing.
				Point cursorPosition = ((TreeView) sender).PointToClient(new Point (e.X,e.Y));
				// gets the node where the mouse is at the time of drop
				TreeNode nodeWhereMouseAt =((TreeView) sender).GetNodeAt (cursorPosition);
				
				TreeNode draggedNode =(TreeNode) e.Data.GetData ("System.Windows.Forms.TreeNode");
				// A drop on empty space does nothing.
				if (nodeWhereMouseAt==null) return;

				if (draggedNode.Tag.ToString().Equals("RegKey")) 
				{					
					// The root and the hives are refused; only keys below a hive are copied.
					if (draggedNode.FullPath.Equals("My Computer") || (draggedNode.Parent!=null 
						&& draggedNode.Parent.FullPath=="My Computer") )
					{
						MessageBox.Show("Can not add top level registry keys.","Registry Key Add Error",MessageBoxButtons.OK,MessageBoxIcon.Information);
						return;
					}
					// Removing 11 characters leaves a leading backslash on the source path.
					// The target path starts at its hive.
					if (MessageBox.Show("Are you sure you wish to copy the registry key "+draggedNode.FullPath.Remove(0,11)+ 
						" and all its subdirectories to "+
						nodeWhereMouseAt.FullPath+"?","Add Registry Key",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes) 
					{
						Cursor.Current = Cursors.WaitCursor;
						String fromRoot=getRootKeyFromPath(draggedNode.FullPath,false);
						String fromKey=getSubKeyFromPath(draggedNode.FullPath);
						String toRoot=getRootKeyFromPath(nodeWhereMouseAt.FullPath,false);
						// The dragged key keeps its own name under the drop node. Dragging
						// "...\Software\Foo" onto "HKEY_LOCAL_MACHINE\SOFTWARE" gives
						// "SOFTWARE\Foo", while a drop onto a hive gives "\Foo", which TrimStart
						// turns into "Foo".
						String toKey=getSubKeyFromPath(nodeWhereMouseAt.FullPath)+"\\"+draggedNode.Text;	
						int keyNo=regTable.GetHighestValueRegKey();

						// Roots are passed as names here; AddAllValuesAndSubKeys turns the target
						// root into its number.
						AddAllValuesAndSubKeys(fromRoot,fromKey,toRoot,toKey.TrimStart('\\'),ref keyNo);

						this.bottomList_Goto(nodeWhereMouseAt.FullPath);
						Cursor.Current = Cursors.Default;
					}
				}
			}
			else if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem",false)) 
			{
				ListViewItem dragItem=(ListViewItem) e.Data.GetData("System.Windows.Forms.ListViewItem");				
				Point cursorPosition = ((TreeView) sender).PointToClient(new Point (e.X,e.Y));
				// gets the node where the mouse is at the time of drop
				TreeNode nodeWhereMouseAt =((TreeView) sender).GetNodeAt (cursorPosition);
				// Only items tagged "RegEntry" are copied. The value still comes from the upper
				// list's selection and currentTopNode.
				if (nodeWhereMouseAt!=null && dragItem.Tag.ToString().Equals("RegEntry")) 
				{				
					addCurrentRegEntry(getRootKeyFromPath(nodeWhereMouseAt.FullPath,true),getSubKeyFromPath(nodeWhereMouseAt.FullPath));
					treeViewBottom.PopulateListView();
				}
			}
		}
		private void buttonImport_Click(object sender, System.EventArgs e)
		{
			RegFiles regRead = new RegFiles();
			// Reading and adding rows are handled entirely by RegFiles.
			regRead.Read(mainForm);
		}
		private void buttonExport_Click(object sender, System.EventArgs e)
		{
			this.ExportRegKey();
		}

		private void Export_Click(object sender, System.EventArgs e)
		{
			this.ExportRegKey();
		}
		private void ExportRegKey()
		{
			if (treeViewBottom.SelectedNode==null) 
			{
				MessageBox.Show(mainForm,"Please select a key in the bottom tree view which you wish to export.",
					"Select Key To Export",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			SaveFileDialog saveRegFile = new SaveFileDialog();
			saveRegFile.Title ="Select Registry File To Write To";
			// The last export folder is stored in the application's own settings through
			// RegistryMsi; "c:\" is used when it is missing or no longer exists.
			String defaultDir=(String)RegistryMsi.getValue("Save","RegWrite");
			if (defaultDir!=null && Directory.Exists(defaultDir)) 
			{
				saveRegFile.InitialDirectory=defaultDir;
			}
			else
			{
				saveRegFile.InitialDirectory="c:\\";
			}			
			saveRegFile.Filter = "Reg Files (*.reg)|*.reg";			
			saveRegFile.RestoreDirectory=true;
			if (saveRegFile.ShowDialog(mainForm)==DialogResult.OK) 
			{
				// The chosen folder is saved for next time, and an existing file is deleted first,
				// with delete failures ignored.
				RegistryMsi.setValue("Save","RegWrite", Path.GetDirectoryName(saveRegFile.FileName));
				if (File.Exists(saveRegFile.FileName)) 
				{
					try 
					{
						File.Delete(saveRegFile.FileName);
					}
					catch {}
				}				
			}
			else 
				return;
			// The hive is compared as a number because the Root column is filtered by its numeric
			// value.
			short fromRoot=Convert.ToInt16(getRootKeyFromPath(treeViewBottom.SelectedNode.FullPath,true));
			String fromKey=getSubKeyFromPath(treeViewBottom.SelectedNode.FullPath);
			// Current rows of that hive are taken, sorted by Key; rows marked deleted are left
			// out.
			DataRow[] rootRows=regTable.Select("Root='"+fromRoot+"'",
				"Key",DataViewRowState.CurrentRows);
			ArrayList toExportRows = new ArrayList();
			// Adding "\" to both sides stops a name prefix from matching. For fromKey
			// "SOFTWARE\A", the keys "SOFTWARE\A" and "SOFTWARE\A\B" match but "SOFTWARE\AB" does
			// not, and an empty fromKey takes every row of the hive.
			foreach (DataRow toExportRow in rootRows) 
			{
				if( toExportRow["Registry"]!=null)
				{
					// A row is chosen when its Key is the key or one of its subkeys within the same root.
					if ( fromKey=="" || (((string)toExportRow["Key"])+"\\").StartsWith(fromKey+"\\"))
						toExportRows.Add(toExportRow);
				}				
			}
			RegFiles regWrite = new RegFiles();
			regWrite.Write(saveRegFile.FileName,toExportRows);			
		}

		private void mi_NewKey_Click(object sender, System.EventArgs e)
		{
			if (treeViewBottom.SelectedNode==null || treeViewBottom==null) return;
			if (treeViewBottom.TopNode.Equals(treeViewBottom.SelectedNode)) return;			
			// Opens the details dialog in key mode with the node's Tag and full path. As
			// showItemDetails requires, a value must also be selected in listViewProject for the
			// dialog to appear.
			this.showItemDetails((string)treeViewBottom.SelectedNode.Tag, true, treeViewBottom.SelectedNode.FullPath);
		}

		private void mI_NewString_Click(object sender, System.EventArgs e)
		{
			// Empty data is listed with the string icon, 3.
			this.AddNewValue("");
		}

		private void mI_newBinary_Click(object sender, System.EventArgs e)
		{
			// "#x0" is listed as "0" with icon 4.
			this.AddNewValue("#x0");
		}

		private void mI_NewDword_Click(object sender, System.EventArgs e)
		{
			// "#0" is listed as "0" with icon 4.
			this.AddNewValue("#0");
		}

		private void mI_NewMultiString_Click(object sender, System.EventArgs e)
		{
			// "~" has none of the recognised prefixes, so it is shown unchanged with icon 3.
			this.AddNewValue("~");
		}

		private void mI_newExpandableStr_Click(object sender, System.EventArgs e)
		{
			this.AddNewValue("~");
		}

		private void listViewProject_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			// Tag is the table key name. e.Label is null when an edit is cancelled or unchanged,
			// and then the row is left as it was.
			DataRow thisDataRow = regTable.getDataRow(listViewProject.Items[e.Item].Tag.ToString());
			if (thisDataRow!=null && e.Label!=null)
			    thisDataRow["Name"] = e.Label;			
		}

		private void mI_EditName_Click(object sender, System.EventArgs e)
		{
			if (listViewProject.SelectedItems.Count > 0) 
				listViewProject.SelectedItems[0].BeginEdit();
		}
		private void AddNewValue(string thisValue)
		{
			// A lower node must be selected.
			String toRoot = getRootKeyFromPath(treeViewBottom.SelectedNode.FullPath, true);
			String toKey = getSubKeyFromPath(treeViewBottom.SelectedNode.FullPath);
			// The returned key name becomes the item's Tag, so later delete, rename and details
			// calls can find the row.
			String keyName=regTable.AddRegistryKey(mainForm,toRoot,toKey,"New Value",thisValue,"Registry", null);
			ListViewItem item=AddItemToList(new KeyValue("New Value",thisValue),listViewProject);
			item.Tag = keyName;
			// The name edit starts at once, and AfterLabelEdit stores the result.
			item.BeginEdit();
		}

		private void contextMenuBottomRight_Popup(object sender, System.EventArgs e)
		{
			// Delete, Details and Edit Name are enabled only while a value is selected.
			if (listViewProject.SelectedItems.Count > 0) 
			{
				menuItemDeleteValue.Enabled = true;
				menuItemDetails.Enabled = true;
				mI_EditName.Enabled = true;
			}
			else
			{
				menuItemDeleteValue.Enabled = false;
				menuItemDetails.Enabled = false;
				mI_EditName.Enabled = false;				
			}
		}

		private void menuItem_EditKey_Click(object sender, System.EventArgs e)
		{
			// Turns tree label editing on; nothing in this class turns it back off after the edit.
			treeViewBottom.LabelEdit=true;
			treeViewBottom.SelectedNode.BeginEdit();
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			// Adds or opens the "+" entry.
			this.CreateNewKeyValue("+");
		}
		private void CreateNewKeyValue(string valueName)
		{
			// Each key lists at most one of "+", "-" or "*". If any of them already exists, its
			// details open instead of a new row being added.
			foreach (ListViewItem item in listViewProject.Items) 
			{
				if (item.Text.Equals("+") || item.Text.Equals("-") || item.Text.Equals("*")) 
				{
					showItemDetails((String)item.Tag,false,null);
					return;
				}
			}
			String toRoot = getRootKeyFromPath(treeViewBottom.SelectedNode.FullPath, true);
			String toKey = getSubKeyFromPath(treeViewBottom.SelectedNode.FullPath);
			// Null data adds a row with no data, and AddItemToList then shows no data column.
			String keyName=regTable.AddRegistryKey(mainForm,toRoot,toKey,valueName,null,"Registry", null);
			ListViewItem newItem=AddItemToList(new KeyValue(valueName,null),listViewProject);
			newItem.Tag = keyName;
		}

		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			// Adds or opens the "-" entry.
			this.CreateNewKeyValue("-");
		}

		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			// Adds or opens the "*" entry.
			this.CreateNewKeyValue("*");
		}
	}
}
