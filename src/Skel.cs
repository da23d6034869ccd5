using System;
using System.Data;
using System.Windows.Forms;

namespace IxtaBex
{
	// Compile skeleton: every member here is replaced by its real class in its own file.
	public class IconBrowser : Form { public string getIconFileName() { throw new NotImplementedException(); } }

	public partial class Form1
	{
		public void menuItem40_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
		public void mI_AddCommandLine_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
		public void mI_AdAdShortcuts_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
		public void mIServiceControl_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
		public void mINewService_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
		public void mIExtensionAdd_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
		public void mIAddTranslator_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
		public void mIAddINIFile_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
		public void mIAddEnviron_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
		public void mIAddDriver_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
		public void mIAddDataSource_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
	}
}
