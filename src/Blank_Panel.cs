/*
 * Shows a panel of buttons for adding new items to the project, each of which hands its click
 * straight to the owning Form1. The constructor builds the controls first, then stores the form
 * and hides the custom action button unless the form reports a full build. Handlers reach the form
 * in three ways: calling its menu-item click handlers with null arguments, opening one of its
 * display panels, or going through its tree view's add methods.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxtaBex
{
	public class Blank_Panel : System.Windows.Forms.Panel
	{
		private System.Windows.Forms.Button button_NewFeature;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonAddComponent;
		private System.Windows.Forms.Button buttonAddFiles;
		private System.Windows.Forms.Button buttonAddRegistryItems;
		private System.Windows.Forms.Button buttonAdShort;
		private System.Windows.Forms.Button buttonAddCMLShortcut;
		private System.Windows.Forms.Button buttonAddMM;
		private System.Windows.Forms.Button buttonAddIniFile;
		private System.Windows.Forms.Button buttonNewDataSource;
		private System.Windows.Forms.Button buttonAddDriver;
		private System.Windows.Forms.Button buttonAddTranslator;
		
		private System.Windows.Forms.Button buttonAddEnv;
		private System.Windows.Forms.Button buttonNewService;
		
		private System.Windows.Forms.Button buttonAddExtension;
		private System.Windows.Forms.Button buttonCustomAction;
		private System.Windows.Forms.Button buttonAddServiceControl;
		/// <summary>
		/// Every click handler dereferences this form, so it is set in the constructor before the
		/// panel can be shown or clicked.
		/// </summary>
		private Form1 form1;
	
		private System.ComponentModel.Container components = null;
		
		public Blank_Panel(Form1 thisForm)
		{
			InitializeComponent();

			form1 = thisForm;
            // This must follow InitializeComponent, because the button does not exist before that
            // call; when hidden, the button stays in Controls with its click handler still wired.
            if (!form1.AreFullBuild())
            {
               buttonCustomAction.Visible = false;

            }

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.button_NewFeature = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonAddComponent = new System.Windows.Forms.Button();
			this.buttonAddFiles = new System.Windows.Forms.Button();
			this.buttonAddRegistryItems = new System.Windows.Forms.Button();
			this.buttonAdShort = new System.Windows.Forms.Button();
			this.buttonAddCMLShortcut = new System.Windows.Forms.Button();
			this.buttonAddMM = new System.Windows.Forms.Button();
			this.buttonAddIniFile = new System.Windows.Forms.Button();
			this.buttonNewDataSource = new System.Windows.Forms.Button();
			this.buttonAddDriver = new System.Windows.Forms.Button();
			this.buttonAddTranslator = new System.Windows.Forms.Button();
			this.buttonAddEnv = new System.Windows.Forms.Button();
			this.buttonNewService = new System.Windows.Forms.Button();
			this.buttonAddServiceControl = new System.Windows.Forms.Button();
			this.buttonAddExtension = new System.Windows.Forms.Button();
			this.buttonCustomAction = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// button_NewFeature
			// 
			this.button_NewFeature.BackColor = System.Drawing.SystemColors.ControlDark;
			this.button_NewFeature.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_NewFeature.Location = new System.Drawing.Point(24, 104);
			this.button_NewFeature.Name = "button_NewFeature";
			this.button_NewFeature.Size = new System.Drawing.Size(120, 24);
			this.button_NewFeature.TabIndex = 0;
			this.button_NewFeature.Text = "Add New Feature";
			this.button_NewFeature.Click += new System.EventHandler(this.button_NewFeature_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(512, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Add Add A New Item";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(520, 56);
			this.label2.TabIndex = 2;
			this.label2.Text = "There are several ways to add new items to the project. If you highlight a treev" +
				"iew item and use the + and - buttons on the toolbar an appropriate dialog will b" +
				"e displayed. Alternatively you can right-click on a treeview item and options wi" +
				"ll be given in the context menu. Otherwise select one of the buttons below.";
			// 
			// buttonAddComponent
			// 
			this.buttonAddComponent.BackColor = System.Drawing.SystemColors.ControlDark;
			this.buttonAddComponent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAddComponent.Location = new System.Drawing.Point(24, 136);
			this.buttonAddComponent.Name = "buttonAddComponent";
			this.buttonAddComponent.Size = new System.Drawing.Size(120, 24);
			this.buttonAddComponent.TabIndex = 3;
			this.buttonAddComponent.Text = "Add New Component";
			this.buttonAddComponent.Click += new System.EventHandler(this.buttonAddComponent_Click);
			// 
			// buttonAddFiles
			// 
			this.buttonAddFiles.BackColor = System.Drawing.SystemColors.ControlDark;
			this.buttonAddFiles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAddFiles.Location = new System.Drawing.Point(24, 168);
			this.buttonAddFiles.Name = "buttonAddFiles";
			this.buttonAddFiles.Size = new System.Drawing.Size(120, 24);
			this.buttonAddFiles.TabIndex = 4;
			this.buttonAddFiles.Text = "Add Files";
			this.buttonAddFiles.Click += new System.EventHandler(this.buttonAddFiles_Click);
			// 
			// buttonAddRegistryItems
			// 
			this.buttonAddRegistryItems.BackColor = System.Drawing.SystemColors.ControlDark;
			this.buttonAddRegistryItems.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAddRegistryItems.Location = new System.Drawing.Point(24, 200);
			this.buttonAddRegistryItems.Name = "buttonAddRegistryItems";
			this.buttonAddRegistryItems.Size = new System.Drawing.Size(120, 24);
			this.buttonAddRegistryItems.TabIndex = 5;
			this.buttonAddRegistryItems.Text = "Add Registry Items";
			this.buttonAddRegistryItems.Click += new System.EventHandler(this.buttonAddRegistryItems_Click);
			// 
			// buttonAdShort
			// 
			this.buttonAdShort.BackColor = System.Drawing.SystemColors.ControlDark;
			this.buttonAdShort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAdShort.Location = new System.Drawing.Point(24, 232);
			this.buttonAdShort.Name = "buttonAdShort";
			this.buttonAdShort.Size = new System.Drawing.Size(120, 24);
			this.buttonAdShort.TabIndex = 6;
			this.buttonAdShort.Text = "Add Adv. Shortcut";
			this.buttonAdShort.Click += new System.EventHandler(this.buttonAdShort_Click);
			// 
			// buttonAddCMLShortcut
			// 
			this.buttonAddCMLShortcut.BackColor = System.Drawing.SystemColors.ControlDark;
			this.buttonAddCMLShortcut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAddCMLShortcut.Location = new System.Drawing.Point(24, 264);
			this.buttonAddCMLShortcut.Name = "buttonAddCMLShortcut";
			this.buttonAddCMLShortcut.Size = new System.Drawing.Size(120, 24);
			this.buttonAddCMLShortcut.TabIndex = 7;
			this.buttonAddCMLShortcut.Text = "Add CML Shortcut";
			this.buttonAddCMLShortcut.Click += new System.EventHandler(this.buttonAddCMLShortcut_Click);
			// 
			// buttonAddMM
			// 
			this.buttonAddMM.BackColor = System.Drawing.SystemColors.ControlDark;
			this.buttonAddMM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAddMM.Location = new System.Drawing.Point(24, 296);
			this.buttonAddMM.Name = "buttonAddMM";
			this.buttonAddMM.Size = new System.Drawing.Size(120, 24);
			this.buttonAddMM.TabIndex = 8;
			this.buttonAddMM.Text = "Add Merge Module";
			this.buttonAddMM.Click += new System.EventHandler(this.buttonAddMM_Click);
			// 
			// buttonAddIniFile
			// 
			this.buttonAddIniFile.BackColor = System.Drawing.SystemColors.ControlDark;
			this.buttonAddIniFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAddIniFile.Location = new System.Drawing.Point(24, 328);
			this.buttonAddIniFile.Name = "buttonAddIniFile";
			this.buttonAddIniFile.Size = new System.Drawing.Size(120, 24);
			this.buttonAddIniFile.TabIndex = 9;
			this.buttonAddIniFile.Text = "Add IniFile";
			this.buttonAddIniFile.Click += new System.EventHandler(this.buttonAddIniFile_Click);
			// 
			// buttonNewDataSource
			// 
			this.buttonNewDataSource.BackColor = System.Drawing.SystemColors.ControlDark;
			this.buttonNewDataSource.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonNewDataSource.Location = new System.Drawing.Point(280, 104);
			this.buttonNewDataSource.Name = "buttonNewDataSource";
			this.buttonNewDataSource.Size = new System.Drawing.Size(120, 24);
			this.buttonNewDataSource.TabIndex = 10;
			this.buttonNewDataSource.Text = "Add Data Source";
			this.buttonNewDataSource.Click += new System.EventHandler(this.buttonNewDataSource_Click);
			// 
			// buttonAddDriver
			// 
			this.buttonAddDriver.BackColor = System.Drawing.SystemColors.ControlDark;
			this.buttonAddDriver.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAddDriver.Location = new System.Drawing.Point(280, 136);
			this.buttonAddDriver.Name = "buttonAddDriver";
			this.buttonAddDriver.Size = new System.Drawing.Size(120, 24);
			this.buttonAddDriver.TabIndex = 11;
			this.buttonAddDriver.Text = "Add ODBC Driver";
			this.buttonAddDriver.Click += new System.EventHandler(this.buttonAddDriver_Click);
			// 
			// buttonAddTranslator
			// 
			this.buttonAddTranslator.BackColor = System.Drawing.SystemColors.ControlDark;
			this.buttonAddTranslator.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAddTranslator.Location = new System.Drawing.Point(280, 168);
			this.buttonAddTranslator.Name = "buttonAddTranslator";
			this.buttonAddTranslator.Size = new System.Drawing.Size(120, 24);
			this.buttonAddTranslator.TabIndex = 12;
			this.buttonAddTranslator.Text = "Add ODBC Translator";
			this.buttonAddTranslator.Click += new System.EventHandler(this.buttonAddTranslator_Click);
			// 
			// buttonAddEnv
			// 
			this.buttonAddEnv.BackColor = System.Drawing.SystemColors.ControlDark;
			this.buttonAddEnv.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAddEnv.Location = new System.Drawing.Point(280, 200);
			this.buttonAddEnv.Name = "buttonAddEnv";
			this.buttonAddEnv.Size = new System.Drawing.Size(120, 24);
			this.buttonAddEnv.TabIndex = 13;
			this.buttonAddEnv.Text = "Add Environment Var.";
			this.buttonAddEnv.Click += new System.EventHandler(this.buttonAddEnv_Click);
			// 
			// buttonNewService
			// 
			this.buttonNewService.BackColor = System.Drawing.SystemColors.ControlDark;
			this.buttonNewService.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonNewService.Location = new System.Drawing.Point(280, 232);
			this.buttonNewService.Name = "buttonNewService";
			this.buttonNewService.Size = new System.Drawing.Size(120, 24);
			this.buttonNewService.TabIndex = 14;
			this.buttonNewService.Text = "Add New Service";
			this.buttonNewService.Click += new System.EventHandler(this.buttonNewService_Click);
			// 
			// buttonAddServiceControl
			// 
			this.buttonAddServiceControl.BackColor = System.Drawing.SystemColors.ControlDark;
			this.buttonAddServiceControl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAddServiceControl.Location = new System.Drawing.Point(280, 264);
			this.buttonAddServiceControl.Name = "buttonAddServiceControl";
			this.buttonAddServiceControl.Size = new System.Drawing.Size(120, 24);
			this.buttonAddServiceControl.TabIndex = 15;
			this.buttonAddServiceControl.Text = "Add Service Control";
			this.buttonAddServiceControl.Click += new System.EventHandler(this.button1_Click);
			// 
			// buttonAddExtension
			// 
			this.buttonAddExtension.BackColor = System.Drawing.SystemColors.ControlDark;
			this.buttonAddExtension.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAddExtension.Location = new System.Drawing.Point(280, 296);
			this.buttonAddExtension.Name = "buttonAddExtension";
			this.buttonAddExtension.Size = new System.Drawing.Size(120, 24);
			this.buttonAddExtension.TabIndex = 16;
			this.buttonAddExtension.Text = "Add New Extension";
			this.buttonAddExtension.Click += new System.EventHandler(this.buttonAddExtension_Click);
			// 
			// buttonCustomAction
			// 
			this.buttonCustomAction.BackColor = System.Drawing.SystemColors.ControlDark;
			this.buttonCustomAction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonCustomAction.Location = new System.Drawing.Point(280, 328);
			this.buttonCustomAction.Name = "buttonCustomAction";
			this.buttonCustomAction.Size = new System.Drawing.Size(120, 24);
			this.buttonCustomAction.TabIndex = 17;
			this.buttonCustomAction.Text = "Add Custom Action";
			this.buttonCustomAction.Click += new System.EventHandler(this.buttonCustomAction_Click);
			// 
			// Blank_Panel
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(664, 462);
			this.Controls.Add(this.buttonCustomAction);
			this.Controls.Add(this.buttonAddExtension);
			this.Controls.Add(this.buttonAddServiceControl);
			this.Controls.Add(this.buttonNewService);
			this.Controls.Add(this.buttonAddEnv);
			this.Controls.Add(this.buttonAddTranslator);
			this.Controls.Add(this.buttonAddDriver);
			this.Controls.Add(this.buttonNewDataSource);
			this.Controls.Add(this.buttonAddIniFile);
			this.Controls.Add(this.buttonAddMM);
			this.Controls.Add(this.buttonAddCMLShortcut);
			this.Controls.Add(this.buttonAdShort);
			this.Controls.Add(this.buttonAddRegistryItems);
			this.Controls.Add(this.buttonAddFiles);
			this.Controls.Add(this.buttonAddComponent);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_NewFeature);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "Blank_Panel";
			this.Text = "Blank_Panel";
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonAddEnv_Click(object sender, System.EventArgs e)
		{
			// The form's menu handlers are passed null for both sender and EventArgs, so they must
			// not depend on either argument.
			form1.mIAddEnviron_Click(null,null);
		}

		/// <summary>
		/// Wired to buttonAddServiceControl in InitializeComponent, despite its name.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			form1.mIServiceControl_Click(null,null);
		}

		private void button_NewFeature_Click(object sender, System.EventArgs e)
		{
			// Adding a feature or component goes through the form's tree view rather than a form
			// menu handler.
			form1.GetTreeView().AddNewFeature();
		}

		private void buttonAddComponent_Click(object sender, System.EventArgs e)
		{
			form1.GetTreeView().AddNewComponent();
		}

		private void buttonAddFiles_Click(object sender, System.EventArgs e)
		{
			form1.DisplayFilePanel(null);
		}

		private void buttonAddRegistryItems_Click(object sender, System.EventArgs e)
		{
			form1.DisplayRegPanel();
	
		}

		private void buttonAdShort_Click(object sender, System.EventArgs e)
		{
			form1.mI_AdAdShortcuts_Click(null, null);
		}

		private void buttonAddCMLShortcut_Click(object sender, System.EventArgs e)
		{
			form1.mI_AddCommandLine_Click(null, null);
		}

		private void buttonAddMM_Click(object sender, System.EventArgs e)
		{
			form1.DisplayMMPanel(false);
		}

		private void buttonAddIniFile_Click(object sender, System.EventArgs e)
		{
			form1.mIAddINIFile_Click(null, null);
		}

		private void buttonNewDataSource_Click(object sender, System.EventArgs e)
		{
			form1.mIAddDataSource_Click(null, null);
		}

		private void buttonAddDriver_Click(object sender, System.EventArgs e)
		{
			form1.mIAddDriver_Click(null, null);
		}

		private void buttonAddTranslator_Click(object sender, System.EventArgs e)
		{
			form1.mIAddTranslator_Click(null, null);
		}

		private void buttonNewService_Click(object sender, System.EventArgs e)
		{
			form1.mINewService_Click(null, null);
		}

		private void buttonAddExtension_Click(object sender, System.EventArgs e)
		{
			form1.mIExtensionAdd_Click(null, null);
		}

		private void buttonCustomAction_Click(object sender, System.EventArgs e)
		{
			// Only reachable when buttonCustomAction is visible, which the constructor allows only
			// when AreFullBuild returns true.
			form1.menuItem40_Click(null, null);
		}

	}


}
