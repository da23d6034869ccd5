using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace IxtaBex
{
	/// <summary>
	/// COM registration: converting registry rows to the COM tables and back, extracting
	/// self-registration, and capturing registry changes into the package.
	/// </summary>
	public partial class Form1
	{
		public void ConvertVerb_Create_Invoke(DataRow row)
		{
			OnWindow(delegate { ((T_Verb)getTable("Verb")).AddFromRegRow(row); });
		}

		public void ConvertTypeLib_Create_Invoke(DataRow row)
		{
			OnWindow(delegate { ((T_TypeLib)getTable("TypeLib")).AddTypeLibRow(row); });
		}

		public void ConvertTypeLib_All_Invoke(DataRow row)
		{
			OnWindow(delegate { ((T_TypeLib)getTable("TypeLib")).AddAllTypeLibStuff(row); });
		}

		/// <summary>
		/// Runs one registry-row conversion of a COM table on the window's thread.
		/// </summary>
		public void ConvertRegistryRow_Invoke(Table.COMRow_CreateDelegate convert, DataRow row)
		{
			OnWindow(delegate { convert(row); });
		}

		/// <summary>
		/// Turns one COM table row back into Registry rows on the window's thread.
		/// </summary>
		public void ConvertRowToRegistry_Invoke(ConvertRowToRegistryInvoker convert, DataRow row)
		{
			OnWindow(delegate { convert(row, this); });
		}

		/// <summary>
		/// Adds a Registry row on the window's thread and returns its key.
		/// </summary>
		public object AddRegistryKeyFromInvoker(string root, string key, string name, object value, string keyName, string component)
		{
			object added = null;
			OnWindow(delegate { added = ((T_Registry)getTable("Registry")).AddRegistryKey(this, root, key, name, value, keyName, component); });
			return added;
		}

		/// <summary>
		/// Runs the chosen passes of RegistryConvert on a worker with the progress window.
		/// </summary>
		public void ConvertRegistry(bool doConvert, bool doExtract, bool doReserve)
		{
			RegistryConvert convert = new RegistryConvert(this, doConvert, doExtract, doReserve);
			new IxtaBex.Progress.ProgressWindow().RunModal(this, new System.Threading.ParameterizedThreadStart(convert.DoAll), true);
		}

		private void mIConvertRegistry_Click(object sender, EventArgs e)
		{
			Form dialog = new Form();
			dialog.Text = "Convert Registry";
			dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
			dialog.ClientSize = new Size(320, 130);
			CheckBox convert = new CheckBox();
			convert.Text = "Convert registry rows to the COM tables";
			convert.Checked = true;
			convert.SetBounds(10, 10, 300, 22);
			CheckBox extract = new CheckBox();
			extract.Text = "Extract COM registration from the files";
			extract.SetBounds(10, 35, 300, 22);
			CheckBox back = new CheckBox();
			back.Text = "Convert the COM tables back to registry rows";
			back.SetBounds(10, 60, 300, 22);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(230, 95, 80, 26);
			dialog.Controls.AddRange(new Control[] { convert, extract, back, ok });
			dialog.AcceptButton = ok;
			if (dialog.ShowDialog(this) == DialogResult.OK && (convert.Checked || extract.Checked || back.Checked))
				ConvertRegistry(convert.Checked, extract.Checked, back.Checked);
		}

		/// <summary>
		/// Points registry values that name a package file at it and moves them to its component.
		/// </summary>
		private void mIMoveRegistry_Click(object sender, EventArgs e)
		{
			getTable("Registry");
			getTable("File");
			RegistryConvert.MoveRegInfoToCorrectComponent(this.dataSet, this);
		}

		/// <summary>
		/// The capture window: Snapshot records a registry key; after the user has made changes
		/// elsewhere, Add Changes lists what differs and adds it to the package.
		/// </summary>
		private void mICapture_Click(object sender, EventArgs e)
		{
			Form dialog = new Form();
			dialog.Text = "Capture Registry Changes";
			dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
			dialog.ClientSize = new Size(420, 130);
			ComboBox root = new ComboBox();
			root.DropDownStyle = ComboBoxStyle.DropDownList;
			root.Items.AddRange(new object[] { "HKEY_CURRENT_USER", "HKEY_LOCAL_MACHINE", "HKEY_CLASSES_ROOT" });
			root.SelectedIndex = 0;
			root.SetBounds(10, 10, 150, 24);
			TextBox key = new TextBox();
			key.Text = "Software";
			key.SetBounds(170, 10, 240, 22);
			Label status = new Label();
			status.SetBounds(10, 45, 400, 40);
			Button snapshot = new Button();
			snapshot.Text = "Snapshot";
			snapshot.SetBounds(210, 95, 95, 26);
			Button add = new Button();
			add.Text = "Add Changes";
			add.Enabled = false;
			add.SetBounds(315, 95, 95, 26);
			RegistryInfo taken = null;
			snapshot.Click += delegate
			{
				RegistryKey regKey = CaptureRoot((string)root.SelectedItem).CreateSubKey(key.Text);
				taken = new RegistryInfo(regKey, new ArrayList(), status);
				regKey.Close();
				status.Text = "Snapshot taken. Make the changes, then press Add Changes.";
				add.Enabled = true;
			};
			add.Click += delegate
			{
				RegistryKey regKey = CaptureRoot((string)root.SelectedItem).CreateSubKey(key.Text);
				ArrayList reg = GetCapturedRegistry(regKey, taken, status);
				regKey.Close();
				this.dataSet.addCapturedInfo(new ArrayList(), new ArrayList(), reg);
				status.Text = reg.Count + " registry entries added.";
				add.Enabled = false;
			};
			dialog.Controls.AddRange(new Control[] { root, key, status, snapshot, add });
			dialog.Show(this);
		}

		private static RegistryKey CaptureRoot(string name)
		{
			return name == "HKEY_LOCAL_MACHINE" ? Registry.LocalMachine : name == "HKEY_CLASSES_ROOT" ? Registry.ClassesRoot : Registry.CurrentUser;
		}

		/// <summary>
		/// The values under key that differ from snapshot, as RegInfo entries; a new key holding no
		/// values becomes a "+" entry so the key is created.
		/// </summary>
		public ArrayList GetCapturedRegistry(RegistryKey key, RegistryInfo snapshot, Label status)
		{
			ArrayList differences = new ArrayList();
			RegistryInfo.getWhatIsDifferent(key, snapshot, ref differences, new ArrayList(), status);
			ArrayList reg = new ArrayList();
			ArrayList withValues = new ArrayList();
			foreach (RegistryInfo info in differences)
			{
				if (info.valuePairs != null)
				{
					withValues.Add(info.Name);
					foreach (ValueKey pair in info.valuePairs)
						reg.Add(new RegInfo(info.Name, pair.name, pair.data));
				}
			}
			foreach (RegistryInfo info in differences)
			{
				if (info.valuePairs == null && !withValues.Contains(info.Name))
					reg.Add(new RegInfo(info.Name, "+", null));
			}
			return reg;
		}
	}
}
