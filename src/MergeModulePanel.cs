using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace IxtaBex
{
	/// <summary>
	/// The merge-module panel: .msm files chosen with the feature each goes into (modulesToAdd,
	/// entries string[]{path, feature}), the details of the module selected, and the modules
	/// already merged (ModuleSignature rows), checked to be removed (modulesToRemove). The lists
	/// are used on the next save.
	/// </summary>
	public class MergeModulePanel : System.Windows.Forms.Panel
	{
		private Form1 form1;
		private ArrayList modulesToAdd;
		private ArrayList modulesToRemove;
		private ComboBox comboFeature;
		private Button buttonAdd;
		private ListView listAdd;
		private TextBox textDetails;
		private ListView listMerged;

		/// <summary>
		/// With remove set only the merged modules are shown.
		/// </summary>
		public MergeModulePanel(Form1 form1, bool remove, ArrayList modulesToAdd, ArrayList modulesToRemove)
		{
			this.form1 = form1;
			this.modulesToAdd = modulesToAdd;
			this.modulesToRemove = modulesToRemove;
			this.comboFeature = new ComboBox();
			this.comboFeature.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboFeature.SetBounds(10, 10, 200, 24);
			foreach (DataRow row in form1.getTable("Feature").Select(null, null, DataViewRowState.CurrentRows))
				this.comboFeature.Items.Add(row["Feature"]);
			if (this.comboFeature.Items.Count > 0)
				this.comboFeature.SelectedIndex = 0;
			this.buttonAdd = new Button();
			this.buttonAdd.Text = "Add Module...";
			this.buttonAdd.SetBounds(220, 10, 110, 24);
			this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
			this.listAdd = CreateList("Module to add", "Feature");
			this.listAdd.SetBounds(10, 40, 640, 120);
			this.listAdd.SelectedIndexChanged += new EventHandler(this.listAdd_SelectedIndexChanged);
			this.textDetails = new TextBox();
			this.textDetails.Multiline = true;
			this.textDetails.ReadOnly = true;
			this.textDetails.ScrollBars = ScrollBars.Vertical;
			this.textDetails.SetBounds(10, 170, 640, 80);
			this.listMerged = CreateList("Merged module (check to remove)", "Version");
			this.listMerged.CheckBoxes = true;
			this.listMerged.SetBounds(10, remove ? 10 : 260, 640, 150);
			foreach (DataRow row in form1.getTable("ModuleSignature").Select(null, null, DataViewRowState.CurrentRows))
			{
				ListViewItem item = this.listMerged.Items.Add((string)row["ModuleID"]);
				item.SubItems.Add(row["Version"].ToString());
				item.Checked = modulesToRemove.Contains(item.Text);
			}
			this.listMerged.ItemChecked += new ItemCheckedEventHandler(this.listMerged_ItemChecked);
			foreach (string[] entry in modulesToAdd)
				this.listAdd.Items.Add(entry[0]).SubItems.Add(entry[1]);
			if (!remove)
				this.Controls.AddRange(new Control[] { this.comboFeature, this.buttonAdd, this.listAdd, this.textDetails });
			this.Controls.Add(this.listMerged);
		}

		private static ListView CreateList(string first, string second)
		{
			ListView list = new ListView();
			list.View = View.Details;
			list.FullRowSelect = true;
			list.HideSelection = false;
			list.Columns.Add(first, 500, HorizontalAlignment.Left);
			list.Columns.Add(second, 110, HorizontalAlignment.Left);
			return list;
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "Merge modules (*.msm)|*.msm";
			dialog.Multiselect = true;
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				foreach (string fileName in dialog.FileNames)
					AddModule(fileName);
			}
		}

		/// <summary>
		/// Shows the module's details, puts it on the list to merge into the feature chosen and
		/// records its path in ModuleSourcePath for the build; a file that cannot be read or has no
		/// ModuleSignature is not added.
		/// </summary>
		public void AddModule(string fileName)
		{
			string moduleId = ShowDetails(fileName);
			if (string.IsNullOrEmpty(moduleId))
				return;
			string feature = (string)this.comboFeature.SelectedItem;
			this.modulesToAdd.Add(new string[] { fileName, feature });
			this.listAdd.Items.Add(fileName).SubItems.Add(feature);
			Table sources = this.form1.getTable("ModuleSourcePath");
			DataRow source = sources.getDataRow(moduleId);
			if (source == null)
			{
				source = sources.NewRow();
				source["ModuleID"] = moduleId;
				sources.Rows.Add(source);
			}
			source["Path"] = fileName;
		}

		/// <summary>
		/// Shows the module's name (ModuleID), version, description and dependencies and returns
		/// its ModuleID.
		/// </summary>
		private string ShowDetails(string fileName)
		{
			string name = null, description = null, version = null;
			MsiDatabase db = new MsiDatabase(fileName);
			if (!db.Open(Msidb.MSIDBOPEN.READONLY))
			{
				this.textDetails.Text = "The module " + fileName + " could not be opened.";
				return null;
			}
			db.GetModuleDetails(ref name, ref description, ref version);
			Array dependencies = db.GetModuleDependencies();
			db.Close();
			name = name.TrimEnd(' ', '\0');
			this.textDetails.Text = "Name: " + name + "\r\nVersion: " + version.TrimEnd(' ', '\0')
				+ "\r\nDescription: " + description.TrimEnd(' ', '\0') + "\r\nDependencies:";
			foreach (string dependency in dependencies)
				this.textDetails.AppendText("\r\n  " + dependency);
			return name;
		}

		private void listAdd_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.listAdd.SelectedItems.Count > 0)
				ShowDetails(this.listAdd.SelectedItems[0].Text);
		}

		private void listMerged_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			if (e.Item.Checked && !this.modulesToRemove.Contains(e.Item.Text))
				this.modulesToRemove.Add(e.Item.Text);
			else if (!e.Item.Checked)
				this.modulesToRemove.Remove(e.Item.Text);
		}
	}
}
