using System;
using System.Data;
using System.Windows.Forms;

namespace IxtaBex
{
	// Compile skeleton: every member here is replaced by its real class in its own file.
	public class AddCapturedInfomation : Form { public AddCapturedInfomation(Form1 form1, System.Collections.ArrayList files, System.Collections.ArrayList ini, System.Collections.ArrayList reg) { } public void Add() { throw new NotImplementedException(); } }

	public partial class Form1
	{
		public void ConvertVerb_Create_Invoke(DataRow row) { throw new NotImplementedException(); }
		public void ConvertTypeLib_Create_Invoke(DataRow row) { throw new NotImplementedException(); }
		public void ConvertTypeLib_All_Invoke(DataRow row) { throw new NotImplementedException(); }
		public object AddRegistryKeyFromInvoker(string root, string key, string name, object value, string keyName, string component) { throw new NotImplementedException(); }
		private void mIConvertRegistry_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
		private void mICapture_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
	}
}
