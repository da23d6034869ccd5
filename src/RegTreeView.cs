using System;
using System.Data;
using System.Windows.Forms;

namespace IxtaBex
{
	/// <summary>
	/// The package's Registry rows as a tree: the five hives in the order of their Root numbers
	/// (0 to 4) at the top, a node for each part of each row's Key below them. The selected key's
	/// rows are listed in listView; a key node's tag is its path. The tree follows rows added to
	/// the table.
	/// </summary>
	public class RegTreeView : TreeView
	{
		private T_Registry regTable;
		private ListView listView;

		/// <summary>
		/// The panel passes system false: the tree shows the package's rows, not the machine's.
		/// </summary>
		public RegTreeView(Form1 form1, bool system, ListView listView)
		{
			this.listView = listView;
			regTable = (T_Registry)form1.getTable("Registry");
			foreach (string hive in new string[] { "HKEY_CLASSES_ROOT", "HKEY_CURRENT_USER", "HKEY_LOCAL_MACHINE", "HKEY_USERS", "HKEY_CURRENT_CONFIG" })
			{
				TreeNode node = Nodes.Add(hive);
				node.Tag = hive;
			}
			foreach (DataRow row in regTable.Select(null, null, DataViewRowState.CurrentRows))
				AddKeyNode((short)row["Root"], (string)row["Key"]);
			regTable.RowChanged += new DataRowChangeEventHandler(regTable_RowChanged);
			AfterSelect += delegate { PopulateListView(); };
			AfterLabelEdit += new NodeLabelEditEventHandler(RegTreeView_AfterLabelEdit);
		}

		protected override void Dispose(bool disposing)
		{
			regTable.RowChanged -= new DataRowChangeEventHandler(regTable_RowChanged);
			base.Dispose(disposing);
		}

		private void regTable_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (e.Action == DataRowAction.Add || e.Action == DataRowAction.Change)
				AddKeyNode((short)e.Row["Root"], (string)e.Row["Key"]);
		}

		/// <summary>
		/// The node of a Root and Key, made with any missing parents; null for a Root outside 0
		/// to 4.
		/// </summary>
		private TreeNode AddKeyNode(short root, string key)
		{
			if (root < 0 || root >= 5)
				return null;
			TreeNode node = Nodes[root];
			foreach (string part in key.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
			{
				TreeNode child = null;
				foreach (TreeNode existing in node.Nodes)
				{
					if (existing.Text == part)
						child = existing;
				}
				if (child == null)
				{
					child = node.Nodes.Add(part);
					child.Tag = child.FullPath;
				}
				node = child;
			}
			return node;
		}

		/// <summary>
		/// The current rows under the node's Root and Key: only that key, or with subkeys too.
		/// </summary>
		private DataRow[] GetRows(TreeNode node, bool subKeys)
		{
			string key = RegistryPanel.getSubKeyFromPath(node.FullPath);
			System.Collections.ArrayList rows = new System.Collections.ArrayList();
			foreach (DataRow row in regTable.Select("Root=" + RegistryPanel.getRootKeyFromPath(node.FullPath, true), "Key", DataViewRowState.CurrentRows))
			{
				string rowKey = ((string)row["Key"]).Trim('\\');
				if (rowKey == key || (subKeys && (key == "" || rowKey.StartsWith(key + "\\"))))
					rows.Add(row);
			}
			return (DataRow[])rows.ToArray(typeof(DataRow));
		}

		/// <summary>
		/// Lists the selected key's rows: the name ("(Default)" for none), the value without its
		/// type prefix, the row's Registry key as the item's tag.
		/// </summary>
		public void PopulateListView()
		{
			listView.Items.Clear();
			if (SelectedNode == null)
				return;
			foreach (DataRow row in GetRows(SelectedNode, false))
			{
				ListViewItem item = listView.Items.Add(row["Name"] == DBNull.Value ? "(Default)" : (string)row["Name"]);
				item.Tag = row["Registry"];
				if (row["Value"] == DBNull.Value)
					continue;
				string value = (string)row["Value"];
				int prefix = value.StartsWith("#x") || value.StartsWith("#%") ? 2 : value.StartsWith("#") ? 1 : 0;
				item.StateImageIndex = value.StartsWith("#") && !value.StartsWith("#%") ? 4 : 3;
				item.SubItems.Add(value.Substring(prefix));
			}
		}

		/// <summary>
		/// Deletes the selected key's rows and those of its subkeys, and its node; a hive stays.
		/// </summary>
		public void DeleteTreeNode()
		{
			if (SelectedNode == null || SelectedNode.Parent == null)
				return;
			foreach (DataRow row in GetRows(SelectedNode, true))
				row.Delete();
			SelectedNode.Remove();
			PopulateListView();
		}

		/// <summary>
		/// A key renamed in the tree renames the Key of its rows and its subkeys' rows; the nodes
		/// then follow the rows. Editing stays off until the next menu action.
		/// </summary>
		private void RegTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			LabelEdit = false;
			if (e.Label == null || e.Label.Trim() == "" || e.Node.Parent == null)
			{
				e.CancelEdit = true;
				return;
			}
			string oldKey = RegistryPanel.getSubKeyFromPath(e.Node.FullPath);
			string newKey = (RegistryPanel.getSubKeyFromPath(e.Node.Parent.FullPath) + "\\" + e.Label.Trim()).TrimStart('\\');
			DataRow[] rows = GetRows(e.Node, true);
			if (rows.Length == 0)
				return;
			e.CancelEdit = true;
			foreach (DataRow row in rows)
				row["Key"] = newKey + ((string)row["Key"]).Trim('\\').Substring(oldKey.Length);
			e.Node.Remove();
			SelectedNode = AddKeyNode((short)rows[0]["Root"], newKey);
			PopulateListView();
		}
	}
}
