using System;
using System.Data;
using System.Windows.Forms;

namespace IxtaBex
{
	// Compile skeleton: every member here is replaced by its real class in its own file.
	public class TreeViewProject : TreeView
	{
		public TreeViewProject(Form1 form1, ListView listView, object rootNode, string feature) { }
		public void listViewProject_GetFiles() { throw new NotImplementedException(); }
		public bool SearchForNode(TreeNode node, TreeNode dragged) { throw new NotImplementedException(); }
		public void AddFileOrReg(DataRow row, Form1 form1, string text, string key, int image) { throw new NotImplementedException(); }
		public void DeleteFile(DataRow row, Form1 form1) { throw new NotImplementedException(); }
		public void DeleteNodesForRow(DataRowM row) { throw new NotImplementedException(); }
		public void AddTypeLib(DataRowM row) { throw new NotImplementedException(); }
		public void AddNewFeature() { throw new NotImplementedException(); }
		public void AddNewComponent() { throw new NotImplementedException(); }
	}
	public class IconListManager
	{
		public IconListManager(ImageList small, ImageList large) { }
		public int AddFileIcon(string path) { throw new NotImplementedException(); }
	}
	public class FileViewLibrary
	{
		public static void ShowDrives(TreeView tree) { throw new NotImplementedException(); }
		public static void FillFoldersInTree(TreeNode node) { throw new NotImplementedException(); }
		public static void Sort(System.IO.FileInfo[] files, ESort order) { throw new NotImplementedException(); }
	}
	public class MelnevoIO
	{
		public static bool IsFolder(string path) { throw new NotImplementedException(); }
	}
	public class AddActionForm
	{
		public static string[] Actions = new string[0];
	}
	public class FileDetails : Form { public FileDetails(Form1 form1, string fileKey) { } }
	public class DirectorySelect : Form { public DirectorySelect(Form1 form1, string type) { } public string getFullPath() { throw new NotImplementedException(); } public string getKey() { throw new NotImplementedException(); } }
	public class MergeModuleSearch { public MergeModuleSearch(Form1 form1, bool show) { } public string FindModule(string id) { throw new NotImplementedException(); } }
	public class AddCapturedInfomation : Form { public AddCapturedInfomation(Form1 form1, System.Collections.ArrayList files, System.Collections.ArrayList ini, System.Collections.ArrayList reg) { } public void Add() { throw new NotImplementedException(); } }

	public partial class Form1
	{
		public void DisplayMMPanel(bool remove) { throw new NotImplementedException(); }
		public void DisplayFilePanel(object selection) { throw new NotImplementedException(); }
		public void ConvertVerb_Create_Invoke(DataRow row) { throw new NotImplementedException(); }
		public void ConvertTypeLib_Create_Invoke(DataRow row) { throw new NotImplementedException(); }
		public void ConvertTypeLib_All_Invoke(DataRow row) { throw new NotImplementedException(); }
		public object AddRegistryKeyFromInvoker(string root, string key, string name, object value, string keyName, string component) { throw new NotImplementedException(); }
		private void mIConvertRegistry_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
		private void mICapture_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
		private bool SaveTransform() { throw new NotImplementedException(); }
	}
}
