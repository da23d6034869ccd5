using System;
using System.IO;
using System.Windows.Forms;

namespace IxtaBex
{
	/// <summary>
	/// Transform projects: a package's tables edited as a transform (.mst) of it, an existing
	/// transform shown on its package, and the differences between two packages.
	/// </summary>
	public partial class Form1
	{
		/// <summary>
		/// The copy of the base package that a transform project's edits are written to; the
		/// transform is generated from it against the base.
		/// </summary>
		private string transformWorkFile = null;
		/// <summary>
		/// The package a view of differences compares the base package with.
		/// </summary>
		private string diffPackage = null;

		/// <summary>
		/// Starts a transform of package: its tables are edited and the save writes the differences
		/// from package. Standalone lists only the tables the transform changes.
		/// </summary>
		public bool NewTransform(string package, bool standalone)
		{
			return StartTransform(package, null, standalone ? ProjectType.TRANSFORM_NEW_ALONE : ProjectType.TRANSFORM_NEW_APPLY);
		}

		/// <summary>
		/// Opens transform on package: its added, changed and deleted rows are applied to the
		/// tables and flagged. Standalone lists only the tables it changes; a response transform
		/// is always shown applied.
		/// </summary>
		public bool OpenTransform(string package, string transform, bool standalone, bool response)
		{
			if (!StartTransform(package, transform, response ? ProjectType.TRANSFORM_RESPONSE_APPLY
				: standalone ? ProjectType.TRANSFORM_EXIST_ALONE : ProjectType.TRANSFORM_EXIST_APPLY))
				return false;
			this.transformFileName = transform;
			RegistryMsi.WriteRecentTransform(transform, package);
			ResetTitleFromInvoker();
			return true;
		}

		/// <summary>
		/// Shows how package2 differs from package1: package1's tables with the rows package2
		/// adds, copies of changed rows beside the originals and deleted rows flagged. Only the
		/// tables that differ are listed; a save writes the transform from package1 to package2.
		/// </summary>
		public bool ViewDifferences(string package1, string package2)
		{
			string transform = Path.Combine(Path.GetTempPath(), "IxtaBex" + Guid.NewGuid().ToString("N") + ".mst");
			if (!MsiDataSet.GenerateTransformFrom2(package1, package2, transform))
				return false;
			this.diffPackage = package2;
			bool result = StartTransform(package1, transform, ProjectType.TRANSFORM_VIEW_DIFF);
			File.Delete(transform);
			this.Text = package1 + " -> " + package2;
			return result;
		}

		/// <summary>
		/// Loads every table of package and brings in the changes of transform (none when null).
		/// </summary>
		private bool StartTransform(string package, string transform, ProjectType type)
		{
			this.dataSet = new MsiDataSet(this);
			this.projectType = type;
			ListView list = this.listViewTables;
			bool standalone = type == ProjectType.TRANSFORM_NEW_ALONE || type == ProjectType.TRANSFORM_EXIST_ALONE || type == ProjectType.TRANSFORM_VIEW_DIFF;
			if (!this.dataSet.LoadAllTables(package, ref list, true, false, true)
				|| !this.dataSet.AddTransformDataToDataSet(transform, list, standalone, type == ProjectType.TRANSFORM_VIEW_DIFF))
				return false;
			// A new transform changes nothing yet; tables join the list as they are used.
			if (standalone && transform == null)
				list.Items.Clear();
			this.dataGrid.Initialise(this.dataSet, true);
			this.Text = package;
			return true;
		}

		/// <summary>
		/// The copy of the base package that the transform is generated from, made on first use.
		/// </summary>
		private string TransformWorkFile()
		{
			if (this.transformWorkFile == null)
			{
				this.transformWorkFile = Path.Combine(Path.GetTempPath(), "IxtaBex" + Guid.NewGuid().ToString("N") + ".msi");
				File.Copy(this.dataSet.GetFileName(), this.transformWorkFile);
			}
			return this.transformWorkFile;
		}

		/// <summary>
		/// Writes transformFileName: the edits go into a copy of the base package and the
		/// transform is generated from the copy against the base. Changed tables are marked in
		/// the list. A view of differences writes the transform between its two packages.
		/// </summary>
		private bool SaveTransform()
		{
			string package = this.dataSet.GetFileName();
			if (this.projectType == ProjectType.TRANSFORM_VIEW_DIFF)
				return MsiDataSet.GenerateTransformFrom2(package, this.diffPackage, this.transformFileName);
			foreach (Table table in this.dataSet.Tables)
			{
				if (table.HasChanges())
				{
					getTable(table.TableName);
					foreach (ListViewItem item in this.listViewTables.Items)
						if (item.Text.Equals(table.TableName))
							item.BackColor = System.Drawing.Color.LightBlue;
				}
			}
			this.dataSet.SetFileName(TransformWorkFile());
			try
			{
				if (!this.dataSet.Update())
					return false;
				this.dataSet.GenerateTransform(package, this.transformFileName);
			}
			finally
			{
				this.dataSet.SetFileName(package);
			}
			RegistryMsi.WriteRecentTransform(this.transformFileName, package);
			return File.Exists(this.transformFileName);
		}
	}
}
