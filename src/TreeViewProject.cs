using System;
using System.Data;
using System.Windows.Forms;

namespace IxtaBex
{
	/// <summary>
	/// The project tree. Without a list (Form1's Project tab) it shows the features, their
	/// components and each component's files and type libraries, with each node's row in Tag.
	/// With a list (the file panel, the directory dialog) it shows the Directory table, each node's
	/// Tag and Name being the directory key, and lists the files of the selected directory.
	/// </summary>
	public class TreeViewProject : TreeView
	{
		private Form1 form1;
		private ListView listView;
		private string feature;

		public TreeViewProject(Form1 form1, ListView listView, object rootNode, string feature)
		{
			this.form1 = form1;
			this.listView = listView;
			this.feature = feature;
			if (listView != null)
			{
				LoadDirectories();
				Table dirTable = form1.getTable("Directory");
				dirTable.RowChanged += new DataRowChangeEventHandler(Directory_RowChanged);
				dirTable.RowDeleted += new DataRowChangeEventHandler(Directory_RowChanged);
				this.AfterSelect += delegate { listViewProject_GetFiles(); };
				this.Disposed += delegate
				{
					dirTable.RowChanged -= new DataRowChangeEventHandler(Directory_RowChanged);
					dirTable.RowDeleted -= new DataRowChangeEventHandler(Directory_RowChanged);
				};
			}
		}

		/// <summary>
		/// Fills the tree from the project's tables, as a project is new or opened.
		/// </summary>
		public void LoadProject()
		{
			Nodes.Clear();
			DataTableCollection tables = form1.getDataSet().Tables;
			if (tables.Contains("Feature"))
				foreach (DataRow row in form1.getTable("Feature").Select("", "Feature", DataViewRowState.CurrentRows))
					if (FindNode(Nodes, row) == null)
						AddFeatureNode(row);
			if (tables.Contains("File"))
				foreach (DataRow row in form1.getTable("File").Select("", "File", DataViewRowState.CurrentRows))
					AddFileOrReg(row, form1, "Files", "Comp_Files", 4);
			if (tables.Contains("TypeLib"))
				foreach (DataRow row in form1.getTable("TypeLib").Select("", "", DataViewRowState.CurrentRows))
					AddTypeLib((DataRowM)row);
		}

		/// <summary>
		/// Lists the files of the selected directory: long name, size, version and language, with
		/// the File key in Tag.
		/// </summary>
		public void listViewProject_GetFiles()
		{
			listView.Items.Clear();
			if (listView.Columns.Count == 0)
			{
				listView.Columns.Add("Name", 160, HorizontalAlignment.Left);
				listView.Columns.Add("Size", 70, HorizontalAlignment.Right);
				listView.Columns.Add("Version", 90, HorizontalAlignment.Left);
				listView.Columns.Add("Language", 70, HorizontalAlignment.Left);
			}
			if (SelectedNode == null)
				return;
			Table fileTable = form1.getTable("File");
			foreach (DataRow compRow in form1.getTable("Component").Select("Directory_='" + ((string)SelectedNode.Tag).Replace("'", "''") + "'", "", DataViewRowState.CurrentRows))
			{
				foreach (DataRow fileRow in fileTable.Select("Component_='" + ((string)compRow["Component"]).Replace("'", "''") + "'", "File", DataViewRowState.CurrentRows))
				{
					ListViewItem item = new ListViewItem(T_File.getLongFileName((string)fileRow["FileName"]));
					item.SubItems.Add(fileRow["FileSize"].ToString());
					item.SubItems.Add(fileRow["Version"].ToString());
					item.SubItems.Add(fileRow["Language"].ToString());
					item.Tag = fileRow["File"];
					listView.Items.Add(item);
				}
			}
		}

		/// <summary>
		/// True when node is dragged itself or lies below it, where dragged cannot be moved.
		/// </summary>
		public bool SearchForNode(TreeNode node, TreeNode dragged)
		{
			for (TreeNode parent = node; parent != null; parent = parent.Parent)
			{
				if (parent == dragged)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Shows row (a File or other row with a Component_ column) under each node of its
		/// component, in the group node named key with the text given.
		/// </summary>
		public void AddFileOrReg(DataRow row, Form1 form1, string text, string key, int image)
		{
			if (listView != null || Nodes.Count == 0)
				return;
			DeleteNodesForRow(row);
			string compKey = (string)row["Component_"];
			DataRow compRow = form1.getTable("Component").getDataRow(compKey);
			if (compRow == null)
				return;
			foreach (TreeNode compNode in ComponentNodes(compRow))
			{
				TreeNode group = compNode.Nodes[key];
				if (group == null)
				{
					group = new TreeNode(text, image, image);
					group.Name = key;
					compNode.Nodes.Add(group);
				}
				string name = row.Table.Columns.Contains("FileName") ? T_File.getLongFileName((string)row["FileName"]) : row[0].ToString();
				TreeNode node = new TreeNode(name, image, image);
				node.Tag = row;
				group.Nodes.Add(node);
			}
		}

		/// <summary>
		/// Takes the file's nodes out of the tree, and their group when it is left empty.
		/// </summary>
		public void DeleteFile(DataRow row, Form1 form1)
		{
			DeleteNodesForRow(row);
		}

		/// <summary>
		/// Takes every node showing row out of the tree, and a group node left empty.
		/// </summary>
		public void DeleteNodesForRow(DataRowM row)
		{
			DeleteNodesForRow((DataRow)row);
		}

		private void DeleteNodesForRow(DataRow row)
		{
			TreeNode node;
			while ((node = FindNode(Nodes, row)) != null)
			{
				TreeNode group = node.Parent;
				node.Remove();
				if (group != null && group.Tag == null && group.Nodes.Count == 0)
					group.Remove();
			}
		}

		/// <summary>
		/// Shows a TypeLib row under its component.
		/// </summary>
		public void AddTypeLib(DataRowM row)
		{
			AddFileOrReg(row, form1, "Type Libraries", "Comp_TypeLib", 5);
		}

		/// <summary>
		/// Adds a feature under the selected feature (or at the top) and selects it.
		/// </summary>
		public void AddNewFeature()
		{
			Table featureTable = form1.getTable("Feature");
			DataRow parent = SelectedFeature();
			DataRow row = featureTable.NewRow();
			row["Feature"] = featureTable.CreateKeyValue("NewFeature");
			row["Feature_Parent"] = parent == null ? "" : parent["Feature"];
			row["Title"] = row["Feature"];
			row["Display"] = (short)2;
			row["Level"] = (short)1;
			row["Directory_"] = form1.getTable("Directory").getDataRow("INSTALLDIR") != null ? "INSTALLDIR" : "TARGETDIR";
			row["Attributes"] = (short)0;
			featureTable.Rows.Add(row);
			SelectedNode = AddFeatureNode(row);
		}

		/// <summary>
		/// Adds a component with a new ComponentId to the selected feature (or the first one), in
		/// the feature's directory (else the default install directory), keyed from name, selects it
		/// and returns its key.
		/// </summary>
		public string AddNewComponent(string name = "NewComponent")
		{
			DataRow featureRow = SelectedFeature();
			if (featureRow == null)
			{
				DataRow[] features = form1.getTable("Feature").Select("", "Feature", DataViewRowState.CurrentRows);
				if (features.Length == 0)
					AddNewFeature();
				featureRow = features.Length == 0 ? SelectedFeature() : features[0];
			}
			string dir = featureRow["Directory_"] != DBNull.Value ? (string)featureRow["Directory_"] : form1.getTable("Directory").getDataRow("INSTALLDIR") != null ? "INSTALLDIR" : "TARGETDIR";
			T_Component compTable = (T_Component)form1.getTable("Component");
			string key = compTable.CreateNewComponent(form1, name, dir, null, T_Component.CompKeyValue.none, (string)featureRow["Feature"]);
			foreach (TreeNode node in ComponentNodes(compTable.getDataRow(key)))
				SelectedNode = node;
			return key;
		}

		/// <summary>
		/// The feature row of the selected node or of the nearest feature above it.
		/// </summary>
		private DataRow SelectedFeature()
		{
			for (TreeNode node = SelectedNode; node != null; node = node.Parent)
			{
				DataRow row = node.Tag as DataRow;
				if (row != null && row.Table.TableName == "Feature")
					return row;
			}
			return null;
		}

		/// <summary>
		/// Adds the node of a feature under its parent feature's node (added first when missing).
		/// </summary>
		private TreeNode AddFeatureNode(DataRow row)
		{
			TreeNodeCollection nodes = Nodes;
			string parentKey = row["Feature_Parent"].ToString();
			DataRow parent = parentKey == "" || parentKey == (string)row["Feature"] ? null : form1.getTable("Feature").getDataRow(parentKey);
			if (parent != null)
				nodes = (FindNode(Nodes, parent) ?? AddFeatureNode(parent)).Nodes;
			TreeNode node = new TreeNode(row["Title"] == DBNull.Value || (string)row["Title"] == "" ? (string)row["Feature"] : (string)row["Title"], 1, 1);
			node.Tag = row;
			nodes.Add(node);
			return node;
		}

		/// <summary>
		/// The nodes of a component, one under each of its features; added when missing.
		/// </summary>
		private TreeNode[] ComponentNodes(DataRow compRow)
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			foreach (DataRow link in form1.getTable("FeatureComponents").Select("Component_='" + ((string)compRow["Component"]).Replace("'", "''") + "'", "", DataViewRowState.CurrentRows))
			{
				DataRow featureRow = form1.getTable("Feature").getDataRow(link["Feature_"]);
				if (featureRow == null)
					continue;
				TreeNode featureNode = FindNode(Nodes, featureRow) ?? AddFeatureNode(featureRow);
				TreeNode compNode = FindNode(featureNode.Nodes, compRow);
				if (compNode == null)
				{
					compNode = new TreeNode((string)compRow["Component"], 2, 2);
					compNode.Tag = compRow;
					featureNode.Nodes.Add(compNode);
				}
				list.Add(compNode);
			}
			return (TreeNode[])list.ToArray(typeof(TreeNode));
		}

		/// <summary>
		/// The first node in nodes or below them whose Tag is tag.
		/// </summary>
		private static TreeNode FindNode(TreeNodeCollection nodes, object tag)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Tag == tag)
					return node;
				TreeNode found = FindNode(node.Nodes, tag);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Fills the tree with the Directory table: the rows without a parent at the top, each
		/// node showing the long name of DefaultDir (the key when it has none).
		/// </summary>
		private void LoadDirectories()
		{
			string selected = SelectedNode == null ? null : (string)SelectedNode.Tag;
			BeginUpdate();
			Nodes.Clear();
			foreach (DataRow row in form1.getTable("Directory").Select("", "Directory", DataViewRowState.CurrentRows))
			{
				string parent = row["Directory_Parent"].ToString();
				if (parent == "" || parent == (string)row["Directory"])
					AddDirectoryNodes(Nodes, row);
			}
			EndUpdate();
			TreeNode[] found = selected == null ? new TreeNode[0] : Nodes.Find(selected, true);
			if (found.Length > 0)
				SelectedNode = found[0];
		}

		private void AddDirectoryNodes(TreeNodeCollection nodes, DataRow row)
		{
			TreeNode node = DirectoryNode(row);
			nodes.Add(node);
			foreach (DataRow child in form1.getTable("Directory").Select("Directory_Parent='" + node.Name.Replace("'", "''") + "'", "Directory", DataViewRowState.CurrentRows))
			{
				if (!child["Directory"].Equals(node.Name))
					AddDirectoryNodes(node.Nodes, child);
			}
		}

		private TreeNode DirectoryNode(DataRow row)
		{
			string key = (string)row["Directory"];
			string name = ((T_Directory)form1.getTable("Directory")).GetLongTargetFileName(row["DefaultDir"].ToString());
			TreeNode node = new TreeNode(name == "" ? key : name, 0, 0);
			node.Name = key;
			node.Tag = key;
			return node;
		}

		/// <summary>
		/// A new directory joins the tree under its parent's node; a change or delete rebuilds it.
		/// </summary>
		private void Directory_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			TreeNode[] parents = e.Action == DataRowAction.Add ? Nodes.Find(e.Row["Directory_Parent"].ToString(), true) : null;
			if (e.Action == DataRowAction.Add && parents.Length > 0)
				parents[0].Nodes.Add(DirectoryNode(e.Row));
			else if (e.Action != DataRowAction.Commit && e.Action != DataRowAction.Nothing)
				LoadDirectories();
		}
	}
}
