namespace IxtaBex
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;
	
	/// <summary>
	/// Dialog that builds one Shortcut row plus a Property row holding the target and a new
	/// Component row; GetNewRow returns the row after OK.
	/// </summary>
	public class Shortcut_NewCL:Form
	{
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IxtaBex.Shortcut_NewCL));
			this.buttonBrowseDestination = new System.Windows.Forms.Button();
			this.textBoxDest = new System.Windows.Forms.TextBox();
			this.textBoxWorkingDir = new System.Windows.Forms.TextBox();
			this.textBoxDescription = new System.Windows.Forms.TextBox();
			this.textBoxArguments = new System.Windows.Forms.TextBox();
			this.textBoxTargetFile = new System.Windows.Forms.TextBox();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.buttonBrowseIcon = new System.Windows.Forms.Button();
			this.buttonBrowseWD = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBoxIcon = new System.Windows.Forms.GroupBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.comboBoxWindow = new System.Windows.Forms.ComboBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.groupBoxIcon.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonBrowseDestination
			// 
			((System.Windows.Forms.Control)(this.buttonBrowseDestination)).AccessibleDescription = resources.GetString("buttonBrowseDestination.AccessibleDescription");
			((System.Windows.Forms.Control)(this.buttonBrowseDestination)).AccessibleName = resources.GetString("buttonBrowseDestination.AccessibleName");
			((System.Windows.Forms.Control)(this.buttonBrowseDestination)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonBrowseDestination.Anchor"));
			this.buttonBrowseDestination.BackgroundImage = (System.Drawing.Image)(resources.GetObject("buttonBrowseDestination.BackgroundImage"));
			((System.Windows.Forms.Control)(this.buttonBrowseDestination)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("buttonBrowseDestination.Dock"));
			((System.Windows.Forms.Control)(this.buttonBrowseDestination)).Enabled = (System.Boolean)(resources.GetObject("buttonBrowseDestination.Enabled"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseDestination)).FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("buttonBrowseDestination.FlatStyle"));
			((System.Windows.Forms.Control)(this.buttonBrowseDestination)).Font = (System.Drawing.Font)(resources.GetObject("buttonBrowseDestination.Font"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseDestination)).Image = (System.Drawing.Image)(resources.GetObject("buttonBrowseDestination.Image"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseDestination)).ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonBrowseDestination.ImageAlign"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseDestination)).ImageIndex = (Int32)(resources.GetObject("buttonBrowseDestination.ImageIndex"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseDestination)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("buttonBrowseDestination.ImeMode"));
			((System.Windows.Forms.Control)(this.buttonBrowseDestination)).Location = (System.Drawing.Point)(resources.GetObject("buttonBrowseDestination.Location"));
			((System.Windows.Forms.Control)(this.buttonBrowseDestination)).Name = "buttonBrowseDestination";
			((System.Windows.Forms.Control)(this.buttonBrowseDestination)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("buttonBrowseDestination.RightToLeft"));
			((System.Windows.Forms.Control)(this.buttonBrowseDestination)).Size = (System.Drawing.Size)(resources.GetObject("buttonBrowseDestination.Size"));
			((System.Windows.Forms.Control)(this.buttonBrowseDestination)).TabIndex = (Int32)(resources.GetObject("buttonBrowseDestination.TabIndex"));
			((System.Windows.Forms.Control)(this.buttonBrowseDestination)).Text = resources.GetString("buttonBrowseDestination.Text");
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseDestination)).TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonBrowseDestination.TextAlign"));
			((System.Windows.Forms.Control)(this.buttonBrowseDestination)).Visible = (System.Boolean)(resources.GetObject("buttonBrowseDestination.Visible"));
			this.buttonBrowseDestination.Click += new System.EventHandler(this.buttonBrowseDestination_Click);
			// 
			// textBoxDest
			// 
			((System.Windows.Forms.Control)(this.textBoxDest)).AccessibleDescription = resources.GetString("textBoxDest.AccessibleDescription");
			((System.Windows.Forms.Control)(this.textBoxDest)).AccessibleName = resources.GetString("textBoxDest.AccessibleName");
			((System.Windows.Forms.Control)(this.textBoxDest)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxDest.Anchor"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxDest)).AutoSize = (System.Boolean)(resources.GetObject("textBoxDest.AutoSize"));
			((System.Windows.Forms.Control)(this.textBoxDest)).BackColor = System.Drawing.SystemColors.Window;
			((System.Windows.Forms.Control)(this.textBoxDest)).BackgroundImage = (System.Drawing.Image)(resources.GetObject("textBoxDest.BackgroundImage"));
			((System.Windows.Forms.Control)(this.textBoxDest)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textBoxDest.Dock"));
			((System.Windows.Forms.Control)(this.textBoxDest)).Enabled = (System.Boolean)(resources.GetObject("textBoxDest.Enabled"));
			((System.Windows.Forms.Control)(this.textBoxDest)).Font = (System.Drawing.Font)(resources.GetObject("textBoxDest.Font"));
			((System.Windows.Forms.Control)(this.textBoxDest)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("textBoxDest.ImeMode"));
			((System.Windows.Forms.Control)(this.textBoxDest)).Location = (System.Drawing.Point)(resources.GetObject("textBoxDest.Location"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxDest)).MaxLength = (Int32)(resources.GetObject("textBoxDest.MaxLength"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxDest)).Multiline = (System.Boolean)(resources.GetObject("textBoxDest.Multiline"));
			((System.Windows.Forms.Control)(this.textBoxDest)).Name = "textBoxDest";
			this.textBoxDest.PasswordChar = ((System.Char)(resources.GetObject("textBoxDest.PasswordChar")));
			((System.Windows.Forms.Control)(this.textBoxDest)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxDest.RightToLeft"));
			this.textBoxDest.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxDest.ScrollBars"));
			((System.Windows.Forms.Control)(this.textBoxDest)).Size = (System.Drawing.Size)(resources.GetObject("textBoxDest.Size"));
			((System.Windows.Forms.Control)(this.textBoxDest)).TabIndex = (Int32)(resources.GetObject("textBoxDest.TabIndex"));
			((System.Windows.Forms.Control)(this.textBoxDest)).Text = resources.GetString("textBoxDest.Text");
			this.textBoxDest.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxDest.TextAlign"));
			((System.Windows.Forms.Control)(this.textBoxDest)).Visible = (System.Boolean)(resources.GetObject("textBoxDest.Visible"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxDest)).WordWrap = (System.Boolean)(resources.GetObject("textBoxDest.WordWrap"));
			// 
			// textBoxWorkingDir
			// 
			((System.Windows.Forms.Control)(this.textBoxWorkingDir)).AccessibleDescription = resources.GetString("textBoxWorkingDir.AccessibleDescription");
			((System.Windows.Forms.Control)(this.textBoxWorkingDir)).AccessibleName = resources.GetString("textBoxWorkingDir.AccessibleName");
			((System.Windows.Forms.Control)(this.textBoxWorkingDir)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxWorkingDir.Anchor"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxWorkingDir)).AutoSize = (System.Boolean)(resources.GetObject("textBoxWorkingDir.AutoSize"));
			((System.Windows.Forms.Control)(this.textBoxWorkingDir)).BackColor = System.Drawing.SystemColors.Window;
			((System.Windows.Forms.Control)(this.textBoxWorkingDir)).BackgroundImage = (System.Drawing.Image)(resources.GetObject("textBoxWorkingDir.BackgroundImage"));
			((System.Windows.Forms.Control)(this.textBoxWorkingDir)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textBoxWorkingDir.Dock"));
			((System.Windows.Forms.Control)(this.textBoxWorkingDir)).Enabled = (System.Boolean)(resources.GetObject("textBoxWorkingDir.Enabled"));
			((System.Windows.Forms.Control)(this.textBoxWorkingDir)).Font = (System.Drawing.Font)(resources.GetObject("textBoxWorkingDir.Font"));
			((System.Windows.Forms.Control)(this.textBoxWorkingDir)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("textBoxWorkingDir.ImeMode"));
			((System.Windows.Forms.Control)(this.textBoxWorkingDir)).Location = (System.Drawing.Point)(resources.GetObject("textBoxWorkingDir.Location"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxWorkingDir)).MaxLength = (Int32)(resources.GetObject("textBoxWorkingDir.MaxLength"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxWorkingDir)).Multiline = (System.Boolean)(resources.GetObject("textBoxWorkingDir.Multiline"));
			((System.Windows.Forms.Control)(this.textBoxWorkingDir)).Name = "textBoxWorkingDir";
			this.textBoxWorkingDir.PasswordChar = ((System.Char)(resources.GetObject("textBoxWorkingDir.PasswordChar")));
			((System.Windows.Forms.Control)(this.textBoxWorkingDir)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxWorkingDir.RightToLeft"));
			this.textBoxWorkingDir.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxWorkingDir.ScrollBars"));
			((System.Windows.Forms.Control)(this.textBoxWorkingDir)).Size = (System.Drawing.Size)(resources.GetObject("textBoxWorkingDir.Size"));
			((System.Windows.Forms.Control)(this.textBoxWorkingDir)).TabIndex = (Int32)(resources.GetObject("textBoxWorkingDir.TabIndex"));
			((System.Windows.Forms.Control)(this.textBoxWorkingDir)).Text = resources.GetString("textBoxWorkingDir.Text");
			this.textBoxWorkingDir.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxWorkingDir.TextAlign"));
			((System.Windows.Forms.Control)(this.textBoxWorkingDir)).Visible = (System.Boolean)(resources.GetObject("textBoxWorkingDir.Visible"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxWorkingDir)).WordWrap = (System.Boolean)(resources.GetObject("textBoxWorkingDir.WordWrap"));
			// 
			// textBoxDescription
			// 
			((System.Windows.Forms.Control)(this.textBoxDescription)).AccessibleDescription = resources.GetString("textBoxDescription.AccessibleDescription");
			((System.Windows.Forms.Control)(this.textBoxDescription)).AccessibleName = resources.GetString("textBoxDescription.AccessibleName");
			((System.Windows.Forms.Control)(this.textBoxDescription)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxDescription.Anchor"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxDescription)).AutoSize = (System.Boolean)(resources.GetObject("textBoxDescription.AutoSize"));
			((System.Windows.Forms.Control)(this.textBoxDescription)).BackColor = System.Drawing.SystemColors.Window;
			((System.Windows.Forms.Control)(this.textBoxDescription)).BackgroundImage = (System.Drawing.Image)(resources.GetObject("textBoxDescription.BackgroundImage"));
			((System.Windows.Forms.Control)(this.textBoxDescription)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textBoxDescription.Dock"));
			((System.Windows.Forms.Control)(this.textBoxDescription)).Enabled = (System.Boolean)(resources.GetObject("textBoxDescription.Enabled"));
			((System.Windows.Forms.Control)(this.textBoxDescription)).Font = (System.Drawing.Font)(resources.GetObject("textBoxDescription.Font"));
			((System.Windows.Forms.Control)(this.textBoxDescription)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("textBoxDescription.ImeMode"));
			((System.Windows.Forms.Control)(this.textBoxDescription)).Location = (System.Drawing.Point)(resources.GetObject("textBoxDescription.Location"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxDescription)).MaxLength = (Int32)(resources.GetObject("textBoxDescription.MaxLength"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxDescription)).Multiline = (System.Boolean)(resources.GetObject("textBoxDescription.Multiline"));
			((System.Windows.Forms.Control)(this.textBoxDescription)).Name = "textBoxDescription";
			this.textBoxDescription.PasswordChar = ((System.Char)(resources.GetObject("textBoxDescription.PasswordChar")));
			((System.Windows.Forms.Control)(this.textBoxDescription)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxDescription.RightToLeft"));
			this.textBoxDescription.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxDescription.ScrollBars"));
			((System.Windows.Forms.Control)(this.textBoxDescription)).Size = (System.Drawing.Size)(resources.GetObject("textBoxDescription.Size"));
			((System.Windows.Forms.Control)(this.textBoxDescription)).TabIndex = (Int32)(resources.GetObject("textBoxDescription.TabIndex"));
			((System.Windows.Forms.Control)(this.textBoxDescription)).Text = resources.GetString("textBoxDescription.Text");
			this.textBoxDescription.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxDescription.TextAlign"));
			((System.Windows.Forms.Control)(this.textBoxDescription)).Visible = (System.Boolean)(resources.GetObject("textBoxDescription.Visible"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxDescription)).WordWrap = (System.Boolean)(resources.GetObject("textBoxDescription.WordWrap"));
			// 
			// textBoxArguments
			// 
			((System.Windows.Forms.Control)(this.textBoxArguments)).AccessibleDescription = resources.GetString("textBoxArguments.AccessibleDescription");
			((System.Windows.Forms.Control)(this.textBoxArguments)).AccessibleName = resources.GetString("textBoxArguments.AccessibleName");
			((System.Windows.Forms.Control)(this.textBoxArguments)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxArguments.Anchor"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxArguments)).AutoSize = (System.Boolean)(resources.GetObject("textBoxArguments.AutoSize"));
			((System.Windows.Forms.Control)(this.textBoxArguments)).BackColor = System.Drawing.SystemColors.Window;
			((System.Windows.Forms.Control)(this.textBoxArguments)).BackgroundImage = (System.Drawing.Image)(resources.GetObject("textBoxArguments.BackgroundImage"));
			((System.Windows.Forms.Control)(this.textBoxArguments)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textBoxArguments.Dock"));
			((System.Windows.Forms.Control)(this.textBoxArguments)).Enabled = (System.Boolean)(resources.GetObject("textBoxArguments.Enabled"));
			((System.Windows.Forms.Control)(this.textBoxArguments)).Font = (System.Drawing.Font)(resources.GetObject("textBoxArguments.Font"));
			((System.Windows.Forms.Control)(this.textBoxArguments)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("textBoxArguments.ImeMode"));
			((System.Windows.Forms.Control)(this.textBoxArguments)).Location = (System.Drawing.Point)(resources.GetObject("textBoxArguments.Location"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxArguments)).MaxLength = (Int32)(resources.GetObject("textBoxArguments.MaxLength"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxArguments)).Multiline = (System.Boolean)(resources.GetObject("textBoxArguments.Multiline"));
			((System.Windows.Forms.Control)(this.textBoxArguments)).Name = "textBoxArguments";
			this.textBoxArguments.PasswordChar = ((System.Char)(resources.GetObject("textBoxArguments.PasswordChar")));
			((System.Windows.Forms.Control)(this.textBoxArguments)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxArguments.RightToLeft"));
			this.textBoxArguments.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxArguments.ScrollBars"));
			((System.Windows.Forms.Control)(this.textBoxArguments)).Size = (System.Drawing.Size)(resources.GetObject("textBoxArguments.Size"));
			((System.Windows.Forms.Control)(this.textBoxArguments)).TabIndex = (Int32)(resources.GetObject("textBoxArguments.TabIndex"));
			((System.Windows.Forms.Control)(this.textBoxArguments)).Text = resources.GetString("textBoxArguments.Text");
			this.textBoxArguments.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxArguments.TextAlign"));
			((System.Windows.Forms.Control)(this.textBoxArguments)).Visible = (System.Boolean)(resources.GetObject("textBoxArguments.Visible"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxArguments)).WordWrap = (System.Boolean)(resources.GetObject("textBoxArguments.WordWrap"));
			// 
			// textBoxTargetFile
			// 
			((System.Windows.Forms.Control)(this.textBoxTargetFile)).AccessibleDescription = resources.GetString("textBoxTargetFile.AccessibleDescription");
			((System.Windows.Forms.Control)(this.textBoxTargetFile)).AccessibleName = resources.GetString("textBoxTargetFile.AccessibleName");
			((System.Windows.Forms.Control)(this.textBoxTargetFile)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxTargetFile.Anchor"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxTargetFile)).AutoSize = (System.Boolean)(resources.GetObject("textBoxTargetFile.AutoSize"));
			((System.Windows.Forms.Control)(this.textBoxTargetFile)).BackColor = System.Drawing.SystemColors.Window;
			((System.Windows.Forms.Control)(this.textBoxTargetFile)).BackgroundImage = (System.Drawing.Image)(resources.GetObject("textBoxTargetFile.BackgroundImage"));
			((System.Windows.Forms.Control)(this.textBoxTargetFile)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textBoxTargetFile.Dock"));
			((System.Windows.Forms.Control)(this.textBoxTargetFile)).Enabled = (System.Boolean)(resources.GetObject("textBoxTargetFile.Enabled"));
			((System.Windows.Forms.Control)(this.textBoxTargetFile)).Font = (System.Drawing.Font)(resources.GetObject("textBoxTargetFile.Font"));
			((System.Windows.Forms.Control)(this.textBoxTargetFile)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("textBoxTargetFile.ImeMode"));
			((System.Windows.Forms.Control)(this.textBoxTargetFile)).Location = (System.Drawing.Point)(resources.GetObject("textBoxTargetFile.Location"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxTargetFile)).MaxLength = (Int32)(resources.GetObject("textBoxTargetFile.MaxLength"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxTargetFile)).Multiline = (System.Boolean)(resources.GetObject("textBoxTargetFile.Multiline"));
			((System.Windows.Forms.Control)(this.textBoxTargetFile)).Name = "textBoxTargetFile";
			this.textBoxTargetFile.PasswordChar = ((System.Char)(resources.GetObject("textBoxTargetFile.PasswordChar")));
			((System.Windows.Forms.Control)(this.textBoxTargetFile)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxTargetFile.RightToLeft"));
			this.textBoxTargetFile.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxTargetFile.ScrollBars"));
			((System.Windows.Forms.Control)(this.textBoxTargetFile)).Size = (System.Drawing.Size)(resources.GetObject("textBoxTargetFile.Size"));
			((System.Windows.Forms.Control)(this.textBoxTargetFile)).TabIndex = (Int32)(resources.GetObject("textBoxTargetFile.TabIndex"));
			((System.Windows.Forms.Control)(this.textBoxTargetFile)).Text = resources.GetString("textBoxTargetFile.Text");
			this.textBoxTargetFile.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxTargetFile.TextAlign"));
			((System.Windows.Forms.Control)(this.textBoxTargetFile)).Visible = (System.Boolean)(resources.GetObject("textBoxTargetFile.Visible"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxTargetFile)).WordWrap = (System.Boolean)(resources.GetObject("textBoxTargetFile.WordWrap"));
			// 
			// textBoxName
			// 
			((System.Windows.Forms.Control)(this.textBoxName)).AccessibleDescription = resources.GetString("textBoxName.AccessibleDescription");
			((System.Windows.Forms.Control)(this.textBoxName)).AccessibleName = resources.GetString("textBoxName.AccessibleName");
			((System.Windows.Forms.Control)(this.textBoxName)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxName.Anchor"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxName)).AutoSize = (System.Boolean)(resources.GetObject("textBoxName.AutoSize"));
			((System.Windows.Forms.Control)(this.textBoxName)).BackColor = System.Drawing.SystemColors.Window;
			((System.Windows.Forms.Control)(this.textBoxName)).BackgroundImage = (System.Drawing.Image)(resources.GetObject("textBoxName.BackgroundImage"));
			((System.Windows.Forms.Control)(this.textBoxName)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textBoxName.Dock"));
			((System.Windows.Forms.Control)(this.textBoxName)).Enabled = (System.Boolean)(resources.GetObject("textBoxName.Enabled"));
			((System.Windows.Forms.Control)(this.textBoxName)).Font = (System.Drawing.Font)(resources.GetObject("textBoxName.Font"));
			((System.Windows.Forms.Control)(this.textBoxName)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("textBoxName.ImeMode"));
			((System.Windows.Forms.Control)(this.textBoxName)).Location = (System.Drawing.Point)(resources.GetObject("textBoxName.Location"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxName)).MaxLength = (Int32)(resources.GetObject("textBoxName.MaxLength"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxName)).Multiline = (System.Boolean)(resources.GetObject("textBoxName.Multiline"));
			((System.Windows.Forms.Control)(this.textBoxName)).Name = "textBoxName";
			this.textBoxName.PasswordChar = ((System.Char)(resources.GetObject("textBoxName.PasswordChar")));
			((System.Windows.Forms.Control)(this.textBoxName)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxName.RightToLeft"));
			this.textBoxName.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxName.ScrollBars"));
			((System.Windows.Forms.Control)(this.textBoxName)).Size = (System.Drawing.Size)(resources.GetObject("textBoxName.Size"));
			((System.Windows.Forms.Control)(this.textBoxName)).TabIndex = (Int32)(resources.GetObject("textBoxName.TabIndex"));
			((System.Windows.Forms.Control)(this.textBoxName)).Text = resources.GetString("textBoxName.Text");
			this.textBoxName.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxName.TextAlign"));
			((System.Windows.Forms.Control)(this.textBoxName)).Visible = (System.Boolean)(resources.GetObject("textBoxName.Visible"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxName)).WordWrap = (System.Boolean)(resources.GetObject("textBoxName.WordWrap"));
			// 
			// buttonBrowseIcon
			// 
			((System.Windows.Forms.Control)(this.buttonBrowseIcon)).AccessibleDescription = resources.GetString("buttonBrowseIcon.AccessibleDescription");
			((System.Windows.Forms.Control)(this.buttonBrowseIcon)).AccessibleName = resources.GetString("buttonBrowseIcon.AccessibleName");
			((System.Windows.Forms.Control)(this.buttonBrowseIcon)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonBrowseIcon.Anchor"));
			this.buttonBrowseIcon.BackgroundImage = (System.Drawing.Image)(resources.GetObject("buttonBrowseIcon.BackgroundImage"));
			((System.Windows.Forms.Control)(this.buttonBrowseIcon)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("buttonBrowseIcon.Dock"));
			((System.Windows.Forms.Control)(this.buttonBrowseIcon)).Enabled = (System.Boolean)(resources.GetObject("buttonBrowseIcon.Enabled"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseIcon)).FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("buttonBrowseIcon.FlatStyle"));
			((System.Windows.Forms.Control)(this.buttonBrowseIcon)).Font = (System.Drawing.Font)(resources.GetObject("buttonBrowseIcon.Font"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseIcon)).Image = (System.Drawing.Image)(resources.GetObject("buttonBrowseIcon.Image"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseIcon)).ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonBrowseIcon.ImageAlign"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseIcon)).ImageIndex = (Int32)(resources.GetObject("buttonBrowseIcon.ImageIndex"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseIcon)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("buttonBrowseIcon.ImeMode"));
			((System.Windows.Forms.Control)(this.buttonBrowseIcon)).Location = (System.Drawing.Point)(resources.GetObject("buttonBrowseIcon.Location"));
			((System.Windows.Forms.Control)(this.buttonBrowseIcon)).Name = "buttonBrowseIcon";
			((System.Windows.Forms.Control)(this.buttonBrowseIcon)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("buttonBrowseIcon.RightToLeft"));
			((System.Windows.Forms.Control)(this.buttonBrowseIcon)).Size = (System.Drawing.Size)(resources.GetObject("buttonBrowseIcon.Size"));
			((System.Windows.Forms.Control)(this.buttonBrowseIcon)).TabIndex = (Int32)(resources.GetObject("buttonBrowseIcon.TabIndex"));
			((System.Windows.Forms.Control)(this.buttonBrowseIcon)).Text = resources.GetString("buttonBrowseIcon.Text");
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseIcon)).TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonBrowseIcon.TextAlign"));
			((System.Windows.Forms.Control)(this.buttonBrowseIcon)).Visible = (System.Boolean)(resources.GetObject("buttonBrowseIcon.Visible"));
			this.buttonBrowseIcon.Click += new System.EventHandler(this.buttonBrowseIcon_Click);
			// 
			// buttonBrowseWD
			// 
			((System.Windows.Forms.Control)(this.buttonBrowseWD)).AccessibleDescription = resources.GetString("buttonBrowseWD.AccessibleDescription");
			((System.Windows.Forms.Control)(this.buttonBrowseWD)).AccessibleName = resources.GetString("buttonBrowseWD.AccessibleName");
			((System.Windows.Forms.Control)(this.buttonBrowseWD)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonBrowseWD.Anchor"));
			this.buttonBrowseWD.BackgroundImage = (System.Drawing.Image)(resources.GetObject("buttonBrowseWD.BackgroundImage"));
			((System.Windows.Forms.Control)(this.buttonBrowseWD)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("buttonBrowseWD.Dock"));
			((System.Windows.Forms.Control)(this.buttonBrowseWD)).Enabled = (System.Boolean)(resources.GetObject("buttonBrowseWD.Enabled"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseWD)).FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("buttonBrowseWD.FlatStyle"));
			((System.Windows.Forms.Control)(this.buttonBrowseWD)).Font = (System.Drawing.Font)(resources.GetObject("buttonBrowseWD.Font"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseWD)).Image = (System.Drawing.Image)(resources.GetObject("buttonBrowseWD.Image"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseWD)).ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonBrowseWD.ImageAlign"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseWD)).ImageIndex = (Int32)(resources.GetObject("buttonBrowseWD.ImageIndex"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseWD)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("buttonBrowseWD.ImeMode"));
			((System.Windows.Forms.Control)(this.buttonBrowseWD)).Location = (System.Drawing.Point)(resources.GetObject("buttonBrowseWD.Location"));
			((System.Windows.Forms.Control)(this.buttonBrowseWD)).Name = "buttonBrowseWD";
			((System.Windows.Forms.Control)(this.buttonBrowseWD)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("buttonBrowseWD.RightToLeft"));
			((System.Windows.Forms.Control)(this.buttonBrowseWD)).Size = (System.Drawing.Size)(resources.GetObject("buttonBrowseWD.Size"));
			((System.Windows.Forms.Control)(this.buttonBrowseWD)).TabIndex = (Int32)(resources.GetObject("buttonBrowseWD.TabIndex"));
			((System.Windows.Forms.Control)(this.buttonBrowseWD)).Text = resources.GetString("buttonBrowseWD.Text");
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseWD)).TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonBrowseWD.TextAlign"));
			((System.Windows.Forms.Control)(this.buttonBrowseWD)).Visible = (System.Boolean)(resources.GetObject("buttonBrowseWD.Visible"));
			this.buttonBrowseWD.Click += new System.EventHandler(this.buttonBrowseWD_Click);
			// 
			// label6
			// 
			((System.Windows.Forms.Control)(this.label6)).AccessibleDescription = resources.GetString("label6.AccessibleDescription");
			((System.Windows.Forms.Control)(this.label6)).AccessibleName = resources.GetString("label6.AccessibleName");
			((System.Windows.Forms.Control)(this.label6)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label6.Anchor"));
			this.label6.AutoSize = (System.Boolean)(resources.GetObject("label6.AutoSize"));
			((System.Windows.Forms.Control)(this.label6)).BackColor = System.Drawing.SystemColors.ControlLight;
			((System.Windows.Forms.Control)(this.label6)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label6.Dock"));
			((System.Windows.Forms.Control)(this.label6)).Enabled = (System.Boolean)(resources.GetObject("label6.Enabled"));
			((System.Windows.Forms.Control)(this.label6)).Font = (System.Drawing.Font)(resources.GetObject("label6.Font"));
			this.label6.Image = (System.Drawing.Image)(resources.GetObject("label6.Image"));
			this.label6.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label6.ImageAlign"));
			this.label6.ImageIndex = (Int32)(resources.GetObject("label6.ImageIndex"));
			this.label6.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label6.ImeMode"));
			((System.Windows.Forms.Control)(this.label6)).Location = (System.Drawing.Point)(resources.GetObject("label6.Location"));
			((System.Windows.Forms.Control)(this.label6)).Name = "label6";
			((System.Windows.Forms.Control)(this.label6)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label6.RightToLeft"));
			((System.Windows.Forms.Control)(this.label6)).Size = (System.Drawing.Size)(resources.GetObject("label6.Size"));
			((System.Windows.Forms.Control)(this.label6)).TabIndex = (Int32)(resources.GetObject("label6.TabIndex"));
			((System.Windows.Forms.Control)(this.label6)).Text = resources.GetString("label6.Text");
			this.label6.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label6.TextAlign"));
			((System.Windows.Forms.Control)(this.label6)).Visible = (System.Boolean)(resources.GetObject("label6.Visible"));
			// 
			// label5
			// 
			((System.Windows.Forms.Control)(this.label5)).AccessibleDescription = resources.GetString("label5.AccessibleDescription");
			((System.Windows.Forms.Control)(this.label5)).AccessibleName = resources.GetString("label5.AccessibleName");
			((System.Windows.Forms.Control)(this.label5)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label5.Anchor"));
			this.label5.AutoSize = (System.Boolean)(resources.GetObject("label5.AutoSize"));
			((System.Windows.Forms.Control)(this.label5)).BackColor = System.Drawing.SystemColors.ControlLight;
			((System.Windows.Forms.Control)(this.label5)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label5.Dock"));
			((System.Windows.Forms.Control)(this.label5)).Enabled = (System.Boolean)(resources.GetObject("label5.Enabled"));
			((System.Windows.Forms.Control)(this.label5)).Font = (System.Drawing.Font)(resources.GetObject("label5.Font"));
			this.label5.Image = (System.Drawing.Image)(resources.GetObject("label5.Image"));
			this.label5.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label5.ImageAlign"));
			this.label5.ImageIndex = (Int32)(resources.GetObject("label5.ImageIndex"));
			this.label5.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label5.ImeMode"));
			((System.Windows.Forms.Control)(this.label5)).Location = (System.Drawing.Point)(resources.GetObject("label5.Location"));
			((System.Windows.Forms.Control)(this.label5)).Name = "label5";
			((System.Windows.Forms.Control)(this.label5)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label5.RightToLeft"));
			((System.Windows.Forms.Control)(this.label5)).Size = (System.Drawing.Size)(resources.GetObject("label5.Size"));
			((System.Windows.Forms.Control)(this.label5)).TabIndex = (Int32)(resources.GetObject("label5.TabIndex"));
			((System.Windows.Forms.Control)(this.label5)).Text = resources.GetString("label5.Text");
			this.label5.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label5.TextAlign"));
			((System.Windows.Forms.Control)(this.label5)).Visible = (System.Boolean)(resources.GetObject("label5.Visible"));
			// 
			// label4
			// 
			((System.Windows.Forms.Control)(this.label4)).AccessibleDescription = resources.GetString("label4.AccessibleDescription");
			((System.Windows.Forms.Control)(this.label4)).AccessibleName = resources.GetString("label4.AccessibleName");
			((System.Windows.Forms.Control)(this.label4)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor"));
			this.label4.AutoSize = (System.Boolean)(resources.GetObject("label4.AutoSize"));
			((System.Windows.Forms.Control)(this.label4)).BackColor = System.Drawing.SystemColors.ControlLight;
			((System.Windows.Forms.Control)(this.label4)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock"));
			((System.Windows.Forms.Control)(this.label4)).Enabled = (System.Boolean)(resources.GetObject("label4.Enabled"));
			((System.Windows.Forms.Control)(this.label4)).Font = (System.Drawing.Font)(resources.GetObject("label4.Font"));
			this.label4.Image = (System.Drawing.Image)(resources.GetObject("label4.Image"));
			this.label4.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign"));
			this.label4.ImageIndex = (Int32)(resources.GetObject("label4.ImageIndex"));
			this.label4.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode"));
			((System.Windows.Forms.Control)(this.label4)).Location = (System.Drawing.Point)(resources.GetObject("label4.Location"));
			((System.Windows.Forms.Control)(this.label4)).Name = "label4";
			((System.Windows.Forms.Control)(this.label4)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft"));
			((System.Windows.Forms.Control)(this.label4)).Size = (System.Drawing.Size)(resources.GetObject("label4.Size"));
			((System.Windows.Forms.Control)(this.label4)).TabIndex = (Int32)(resources.GetObject("label4.TabIndex"));
			((System.Windows.Forms.Control)(this.label4)).Text = resources.GetString("label4.Text");
			this.label4.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign"));
			((System.Windows.Forms.Control)(this.label4)).Visible = (System.Boolean)(resources.GetObject("label4.Visible"));
			// 
			// label3
			// 
			((System.Windows.Forms.Control)(this.label3)).AccessibleDescription = resources.GetString("label3.AccessibleDescription");
			((System.Windows.Forms.Control)(this.label3)).AccessibleName = resources.GetString("label3.AccessibleName");
			((System.Windows.Forms.Control)(this.label3)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor"));
			this.label3.AutoSize = (System.Boolean)(resources.GetObject("label3.AutoSize"));
			((System.Windows.Forms.Control)(this.label3)).BackColor = System.Drawing.SystemColors.ControlLight;
			((System.Windows.Forms.Control)(this.label3)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock"));
			((System.Windows.Forms.Control)(this.label3)).Enabled = (System.Boolean)(resources.GetObject("label3.Enabled"));
			((System.Windows.Forms.Control)(this.label3)).Font = (System.Drawing.Font)(resources.GetObject("label3.Font"));
			this.label3.Image = (System.Drawing.Image)(resources.GetObject("label3.Image"));
			this.label3.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign"));
			this.label3.ImageIndex = (Int32)(resources.GetObject("label3.ImageIndex"));
			this.label3.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode"));
			((System.Windows.Forms.Control)(this.label3)).Location = (System.Drawing.Point)(resources.GetObject("label3.Location"));
			((System.Windows.Forms.Control)(this.label3)).Name = "label3";
			((System.Windows.Forms.Control)(this.label3)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft"));
			((System.Windows.Forms.Control)(this.label3)).Size = (System.Drawing.Size)(resources.GetObject("label3.Size"));
			((System.Windows.Forms.Control)(this.label3)).TabIndex = (Int32)(resources.GetObject("label3.TabIndex"));
			((System.Windows.Forms.Control)(this.label3)).Text = resources.GetString("label3.Text");
			this.label3.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign"));
			((System.Windows.Forms.Control)(this.label3)).Visible = (System.Boolean)(resources.GetObject("label3.Visible"));
			// 
			// groupBoxIcon
			// 
			((System.Windows.Forms.Control)(this.groupBoxIcon)).AccessibleDescription = resources.GetString("groupBoxIcon.AccessibleDescription");
			((System.Windows.Forms.Control)(this.groupBoxIcon)).AccessibleName = resources.GetString("groupBoxIcon.AccessibleName");
			((System.Windows.Forms.Control)(this.groupBoxIcon)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxIcon.Anchor"));
			((System.Windows.Forms.Control)(this.groupBoxIcon)).BackColor = System.Drawing.SystemColors.ControlLight;
			((System.Windows.Forms.Control)(this.groupBoxIcon)).BackgroundImage = (System.Drawing.Image)(resources.GetObject("groupBoxIcon.BackgroundImage"));
			((System.Windows.Forms.Control)(this.groupBoxIcon)).Controls.Add(this.pictureBox2);
			((System.Windows.Forms.Control)(this.groupBoxIcon)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxIcon.Dock"));
			((System.Windows.Forms.Control)(this.groupBoxIcon)).Enabled = (System.Boolean)(resources.GetObject("groupBoxIcon.Enabled"));
			((System.Windows.Forms.Control)(this.groupBoxIcon)).Font = (System.Drawing.Font)(resources.GetObject("groupBoxIcon.Font"));
			((System.Windows.Forms.Control)(this.groupBoxIcon)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxIcon.ImeMode"));
			((System.Windows.Forms.Control)(this.groupBoxIcon)).Location = (System.Drawing.Point)(resources.GetObject("groupBoxIcon.Location"));
			((System.Windows.Forms.Control)(this.groupBoxIcon)).Name = "groupBoxIcon";
			((System.Windows.Forms.Control)(this.groupBoxIcon)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxIcon.RightToLeft"));
			((System.Windows.Forms.Control)(this.groupBoxIcon)).Size = (System.Drawing.Size)(resources.GetObject("groupBoxIcon.Size"));
			((System.Windows.Forms.Control)(this.groupBoxIcon)).TabIndex = (Int32)(resources.GetObject("groupBoxIcon.TabIndex"));
			this.groupBoxIcon.TabStop = false;
			((System.Windows.Forms.Control)(this.groupBoxIcon)).Text = resources.GetString("groupBoxIcon.Text");
			((System.Windows.Forms.Control)(this.groupBoxIcon)).Visible = (System.Boolean)(resources.GetObject("groupBoxIcon.Visible"));
			// 
			// pictureBox2
			// 
			((System.Windows.Forms.Control)(this.pictureBox2)).AccessibleDescription = resources.GetString("pictureBox2.AccessibleDescription");
			((System.Windows.Forms.Control)(this.pictureBox2)).AccessibleName = resources.GetString("pictureBox2.AccessibleName");
			((System.Windows.Forms.Control)(this.pictureBox2)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox2.Anchor"));
			((System.Windows.Forms.Control)(this.pictureBox2)).BackColor = System.Drawing.SystemColors.ControlLight;
			((System.Windows.Forms.Control)(this.pictureBox2)).BackgroundImage = (System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage"));
			((System.Windows.Forms.Control)(this.pictureBox2)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox2.Dock"));
			((System.Windows.Forms.Control)(this.pictureBox2)).Enabled = (System.Boolean)(resources.GetObject("pictureBox2.Enabled"));
			((System.Windows.Forms.Control)(this.pictureBox2)).Font = (System.Drawing.Font)(resources.GetObject("pictureBox2.Font"));
			this.pictureBox2.Image = (System.Drawing.Image)(resources.GetObject("pictureBox2.Image"));
			this.pictureBox2.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox2.ImeMode"));
			((System.Windows.Forms.Control)(this.pictureBox2)).Location = (System.Drawing.Point)(resources.GetObject("pictureBox2.Location"));
			((System.Windows.Forms.Control)(this.pictureBox2)).Name = "pictureBox2";
			((System.Windows.Forms.Control)(this.pictureBox2)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox2.RightToLeft"));
			((System.Windows.Forms.Control)(this.pictureBox2)).Size = (System.Drawing.Size)(resources.GetObject("pictureBox2.Size"));
			this.pictureBox2.SizeMode = (System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox2.SizeMode"));
			this.pictureBox2.TabIndex = (Int32)(resources.GetObject("pictureBox2.TabIndex"));
			this.pictureBox2.TabStop = false;
			((System.Windows.Forms.Control)(this.pictureBox2)).Text = resources.GetString("pictureBox2.Text");
			((System.Windows.Forms.Control)(this.pictureBox2)).Visible = (System.Boolean)(resources.GetObject("pictureBox2.Visible"));
			// 
			// comboBoxWindow
			// 
			((System.Windows.Forms.Control)(this.comboBoxWindow)).AccessibleDescription = resources.GetString("comboBoxWindow.AccessibleDescription");
			((System.Windows.Forms.Control)(this.comboBoxWindow)).AccessibleName = resources.GetString("comboBoxWindow.AccessibleName");
			((System.Windows.Forms.Control)(this.comboBoxWindow)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxWindow.Anchor"));
			((System.Windows.Forms.Control)(this.comboBoxWindow)).BackColor = System.Drawing.SystemColors.Window;
			((System.Windows.Forms.Control)(this.comboBoxWindow)).BackgroundImage = (System.Drawing.Image)(resources.GetObject("comboBoxWindow.BackgroundImage"));
			((System.Windows.Forms.Control)(this.comboBoxWindow)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxWindow.Dock"));
			((System.Windows.Forms.Control)(this.comboBoxWindow)).Enabled = (System.Boolean)(resources.GetObject("comboBoxWindow.Enabled"));
			((System.Windows.Forms.Control)(this.comboBoxWindow)).Font = (System.Drawing.Font)(resources.GetObject("comboBoxWindow.Font"));
			((System.Windows.Forms.Control)(this.comboBoxWindow)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxWindow.ImeMode"));
			this.comboBoxWindow.IntegralHeight = (System.Boolean)(resources.GetObject("comboBoxWindow.IntegralHeight"));
			this.comboBoxWindow.ItemHeight = (Int32)(resources.GetObject("comboBoxWindow.ItemHeight"));
			this.comboBoxWindow.Items.AddRange(new System.Object[] { resources.GetString("comboBoxWindow.Items"), resources.GetString("comboBoxWindow.Items1"), resources.GetString("comboBoxWindow.Items2")});
			((System.Windows.Forms.Control)(this.comboBoxWindow)).Location = (System.Drawing.Point)(resources.GetObject("comboBoxWindow.Location"));
			this.comboBoxWindow.MaxDropDownItems = (Int32)(resources.GetObject("comboBoxWindow.MaxDropDownItems"));
			this.comboBoxWindow.MaxLength = (Int32)(resources.GetObject("comboBoxWindow.MaxLength"));
			((System.Windows.Forms.Control)(this.comboBoxWindow)).Name = "comboBoxWindow";
			((System.Windows.Forms.Control)(this.comboBoxWindow)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxWindow.RightToLeft"));
			((System.Windows.Forms.Control)(this.comboBoxWindow)).Size = (System.Drawing.Size)(resources.GetObject("comboBoxWindow.Size"));
			((System.Windows.Forms.Control)(this.comboBoxWindow)).TabIndex = (Int32)(resources.GetObject("comboBoxWindow.TabIndex"));
			((System.Windows.Forms.Control)(this.comboBoxWindow)).Text = resources.GetString("comboBoxWindow.Text");
			((System.Windows.Forms.Control)(this.comboBoxWindow)).Visible = (System.Boolean)(resources.GetObject("comboBoxWindow.Visible"));
			// 
			// buttonOK
			// 
			((System.Windows.Forms.Control)(this.buttonOK)).AccessibleDescription = resources.GetString("buttonOK.AccessibleDescription");
			((System.Windows.Forms.Control)(this.buttonOK)).AccessibleName = resources.GetString("buttonOK.AccessibleName");
			((System.Windows.Forms.Control)(this.buttonOK)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonOK.Anchor"));
			this.buttonOK.BackgroundImage = (System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage"));
			((System.Windows.Forms.Control)(this.buttonOK)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("buttonOK.Dock"));
			((System.Windows.Forms.Control)(this.buttonOK)).Enabled = (System.Boolean)(resources.GetObject("buttonOK.Enabled"));
			((System.Windows.Forms.ButtonBase)(this.buttonOK)).FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("buttonOK.FlatStyle"));
			((System.Windows.Forms.Control)(this.buttonOK)).Font = (System.Drawing.Font)(resources.GetObject("buttonOK.Font"));
			((System.Windows.Forms.ButtonBase)(this.buttonOK)).Image = (System.Drawing.Image)(resources.GetObject("buttonOK.Image"));
			((System.Windows.Forms.ButtonBase)(this.buttonOK)).ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonOK.ImageAlign"));
			((System.Windows.Forms.ButtonBase)(this.buttonOK)).ImageIndex = (Int32)(resources.GetObject("buttonOK.ImageIndex"));
			((System.Windows.Forms.ButtonBase)(this.buttonOK)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("buttonOK.ImeMode"));
			((System.Windows.Forms.Control)(this.buttonOK)).Location = (System.Drawing.Point)(resources.GetObject("buttonOK.Location"));
			((System.Windows.Forms.Control)(this.buttonOK)).Name = "buttonOK";
			((System.Windows.Forms.Control)(this.buttonOK)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("buttonOK.RightToLeft"));
			((System.Windows.Forms.Control)(this.buttonOK)).Size = (System.Drawing.Size)(resources.GetObject("buttonOK.Size"));
			((System.Windows.Forms.Control)(this.buttonOK)).TabIndex = (Int32)(resources.GetObject("buttonOK.TabIndex"));
			((System.Windows.Forms.Control)(this.buttonOK)).Text = resources.GetString("buttonOK.Text");
			((System.Windows.Forms.ButtonBase)(this.buttonOK)).TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonOK.TextAlign"));
			((System.Windows.Forms.Control)(this.buttonOK)).Visible = (System.Boolean)(resources.GetObject("buttonOK.Visible"));
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			((System.Windows.Forms.Control)(this.buttonCancel)).AccessibleDescription = resources.GetString("buttonCancel.AccessibleDescription");
			((System.Windows.Forms.Control)(this.buttonCancel)).AccessibleName = resources.GetString("buttonCancel.AccessibleName");
			((System.Windows.Forms.Control)(this.buttonCancel)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor"));
			this.buttonCancel.BackgroundImage = (System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage"));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			((System.Windows.Forms.Control)(this.buttonCancel)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock"));
			((System.Windows.Forms.Control)(this.buttonCancel)).Enabled = (System.Boolean)(resources.GetObject("buttonCancel.Enabled"));
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle"));
			((System.Windows.Forms.Control)(this.buttonCancel)).Font = (System.Drawing.Font)(resources.GetObject("buttonCancel.Font"));
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).Image = (System.Drawing.Image)(resources.GetObject("buttonCancel.Image"));
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign"));
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).ImageIndex = (Int32)(resources.GetObject("buttonCancel.ImageIndex"));
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode"));
			((System.Windows.Forms.Control)(this.buttonCancel)).Location = (System.Drawing.Point)(resources.GetObject("buttonCancel.Location"));
			((System.Windows.Forms.Control)(this.buttonCancel)).Name = "buttonCancel";
			((System.Windows.Forms.Control)(this.buttonCancel)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft"));
			((System.Windows.Forms.Control)(this.buttonCancel)).Size = (System.Drawing.Size)(resources.GetObject("buttonCancel.Size"));
			((System.Windows.Forms.Control)(this.buttonCancel)).TabIndex = (Int32)(resources.GetObject("buttonCancel.TabIndex"));
			((System.Windows.Forms.Control)(this.buttonCancel)).Text = resources.GetString("buttonCancel.Text");
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign"));
			((System.Windows.Forms.Control)(this.buttonCancel)).Visible = (System.Boolean)(resources.GetObject("buttonCancel.Visible"));
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// label7
			// 
			((System.Windows.Forms.Control)(this.label7)).AccessibleDescription = resources.GetString("label7.AccessibleDescription");
			((System.Windows.Forms.Control)(this.label7)).AccessibleName = resources.GetString("label7.AccessibleName");
			((System.Windows.Forms.Control)(this.label7)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label7.Anchor"));
			this.label7.AutoSize = (System.Boolean)(resources.GetObject("label7.AutoSize"));
			((System.Windows.Forms.Control)(this.label7)).BackColor = System.Drawing.SystemColors.ControlLight;
			((System.Windows.Forms.Control)(this.label7)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label7.Dock"));
			((System.Windows.Forms.Control)(this.label7)).Enabled = (System.Boolean)(resources.GetObject("label7.Enabled"));
			((System.Windows.Forms.Control)(this.label7)).Font = (System.Drawing.Font)(resources.GetObject("label7.Font"));
			this.label7.Image = (System.Drawing.Image)(resources.GetObject("label7.Image"));
			this.label7.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label7.ImageAlign"));
			this.label7.ImageIndex = (Int32)(resources.GetObject("label7.ImageIndex"));
			this.label7.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label7.ImeMode"));
			((System.Windows.Forms.Control)(this.label7)).Location = (System.Drawing.Point)(resources.GetObject("label7.Location"));
			((System.Windows.Forms.Control)(this.label7)).Name = "label7";
			((System.Windows.Forms.Control)(this.label7)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label7.RightToLeft"));
			((System.Windows.Forms.Control)(this.label7)).Size = (System.Drawing.Size)(resources.GetObject("label7.Size"));
			((System.Windows.Forms.Control)(this.label7)).TabIndex = (Int32)(resources.GetObject("label7.TabIndex"));
			((System.Windows.Forms.Control)(this.label7)).Text = resources.GetString("label7.Text");
			this.label7.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label7.TextAlign"));
			((System.Windows.Forms.Control)(this.label7)).Visible = (System.Boolean)(resources.GetObject("label7.Visible"));
			// 
			// label10
			// 
			((System.Windows.Forms.Control)(this.label10)).AccessibleDescription = resources.GetString("label10.AccessibleDescription");
			((System.Windows.Forms.Control)(this.label10)).AccessibleName = resources.GetString("label10.AccessibleName");
			((System.Windows.Forms.Control)(this.label10)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label10.Anchor"));
			this.label10.AutoSize = (System.Boolean)(resources.GetObject("label10.AutoSize"));
			((System.Windows.Forms.Control)(this.label10)).BackColor = System.Drawing.SystemColors.ControlLight;
			((System.Windows.Forms.Control)(this.label10)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label10.Dock"));
			((System.Windows.Forms.Control)(this.label10)).Enabled = (System.Boolean)(resources.GetObject("label10.Enabled"));
			((System.Windows.Forms.Control)(this.label10)).Font = (System.Drawing.Font)(resources.GetObject("label10.Font"));
			this.label10.Image = (System.Drawing.Image)(resources.GetObject("label10.Image"));
			this.label10.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label10.ImageAlign"));
			this.label10.ImageIndex = (Int32)(resources.GetObject("label10.ImageIndex"));
			this.label10.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label10.ImeMode"));
			((System.Windows.Forms.Control)(this.label10)).Location = (System.Drawing.Point)(resources.GetObject("label10.Location"));
			((System.Windows.Forms.Control)(this.label10)).Name = "label10";
			((System.Windows.Forms.Control)(this.label10)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label10.RightToLeft"));
			((System.Windows.Forms.Control)(this.label10)).Size = (System.Drawing.Size)(resources.GetObject("label10.Size"));
			((System.Windows.Forms.Control)(this.label10)).TabIndex = (Int32)(resources.GetObject("label10.TabIndex"));
			((System.Windows.Forms.Control)(this.label10)).Text = resources.GetString("label10.Text");
			this.label10.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label10.TextAlign"));
			((System.Windows.Forms.Control)(this.label10)).Visible = (System.Boolean)(resources.GetObject("label10.Visible"));
			// 
			// label11
			// 
			((System.Windows.Forms.Control)(this.label11)).AccessibleDescription = resources.GetString("label11.AccessibleDescription");
			((System.Windows.Forms.Control)(this.label11)).AccessibleName = resources.GetString("label11.AccessibleName");
			((System.Windows.Forms.Control)(this.label11)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label11.Anchor"));
			this.label11.AutoSize = (System.Boolean)(resources.GetObject("label11.AutoSize"));
			((System.Windows.Forms.Control)(this.label11)).BackColor = System.Drawing.SystemColors.ControlLight;
			((System.Windows.Forms.Control)(this.label11)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label11.Dock"));
			((System.Windows.Forms.Control)(this.label11)).Enabled = (System.Boolean)(resources.GetObject("label11.Enabled"));
			((System.Windows.Forms.Control)(this.label11)).Font = (System.Drawing.Font)(resources.GetObject("label11.Font"));
			this.label11.Image = (System.Drawing.Image)(resources.GetObject("label11.Image"));
			this.label11.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label11.ImageAlign"));
			this.label11.ImageIndex = (Int32)(resources.GetObject("label11.ImageIndex"));
			this.label11.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label11.ImeMode"));
			((System.Windows.Forms.Control)(this.label11)).Location = (System.Drawing.Point)(resources.GetObject("label11.Location"));
			((System.Windows.Forms.Control)(this.label11)).Name = "label11";
			((System.Windows.Forms.Control)(this.label11)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label11.RightToLeft"));
			((System.Windows.Forms.Control)(this.label11)).Size = (System.Drawing.Size)(resources.GetObject("label11.Size"));
			((System.Windows.Forms.Control)(this.label11)).TabIndex = (Int32)(resources.GetObject("label11.TabIndex"));
			((System.Windows.Forms.Control)(this.label11)).Text = resources.GetString("label11.Text");
			this.label11.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label11.TextAlign"));
			((System.Windows.Forms.Control)(this.label11)).Visible = (System.Boolean)(resources.GetObject("label11.Visible"));
			// 
			// groupBox1
			// 
			((System.Windows.Forms.Control)(this.groupBox1)).AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			((System.Windows.Forms.Control)(this.groupBox1)).AccessibleName = resources.GetString("groupBox1.AccessibleName");
			((System.Windows.Forms.Control)(this.groupBox1)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor"));
			((System.Windows.Forms.Control)(this.groupBox1)).BackColor = System.Drawing.SystemColors.ControlLight;
			((System.Windows.Forms.Control)(this.groupBox1)).BackgroundImage = (System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage"));
			((System.Windows.Forms.Control)(this.groupBox1)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock"));
			((System.Windows.Forms.Control)(this.groupBox1)).Enabled = (System.Boolean)(resources.GetObject("groupBox1.Enabled"));
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			((System.Windows.Forms.Control)(this.groupBox1)).Font = (System.Drawing.Font)(resources.GetObject("groupBox1.Font"));
			((System.Windows.Forms.Control)(this.groupBox1)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode"));
			((System.Windows.Forms.Control)(this.groupBox1)).Location = (System.Drawing.Point)(resources.GetObject("groupBox1.Location"));
			((System.Windows.Forms.Control)(this.groupBox1)).Name = "groupBox1";
			((System.Windows.Forms.Control)(this.groupBox1)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft"));
			((System.Windows.Forms.Control)(this.groupBox1)).Size = (System.Drawing.Size)(resources.GetObject("groupBox1.Size"));
			((System.Windows.Forms.Control)(this.groupBox1)).TabIndex = (Int32)(resources.GetObject("groupBox1.TabIndex"));
			this.groupBox1.TabStop = false;
			((System.Windows.Forms.Control)(this.groupBox1)).Text = resources.GetString("groupBox1.Text");
			((System.Windows.Forms.Control)(this.groupBox1)).Visible = (System.Boolean)(resources.GetObject("groupBox1.Visible"));
			// 
			// groupBox2
			// 
			((System.Windows.Forms.Control)(this.groupBox2)).AccessibleDescription = resources.GetString("groupBox2.AccessibleDescription");
			((System.Windows.Forms.Control)(this.groupBox2)).AccessibleName = resources.GetString("groupBox2.AccessibleName");
			((System.Windows.Forms.Control)(this.groupBox2)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox2.Anchor"));
			((System.Windows.Forms.Control)(this.groupBox2)).BackgroundImage = (System.Drawing.Image)(resources.GetObject("groupBox2.BackgroundImage"));
			((System.Windows.Forms.Control)(this.groupBox2)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("groupBox2.Dock"));
			((System.Windows.Forms.Control)(this.groupBox2)).Enabled = (System.Boolean)(resources.GetObject("groupBox2.Enabled"));
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			((System.Windows.Forms.Control)(this.groupBox2)).Font = (System.Drawing.Font)(resources.GetObject("groupBox2.Font"));
			((System.Windows.Forms.Control)(this.groupBox2)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("groupBox2.ImeMode"));
			((System.Windows.Forms.Control)(this.groupBox2)).Location = (System.Drawing.Point)(resources.GetObject("groupBox2.Location"));
			((System.Windows.Forms.Control)(this.groupBox2)).Name = "groupBox2";
			((System.Windows.Forms.Control)(this.groupBox2)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox2.RightToLeft"));
			((System.Windows.Forms.Control)(this.groupBox2)).Size = (System.Drawing.Size)(resources.GetObject("groupBox2.Size"));
			((System.Windows.Forms.Control)(this.groupBox2)).TabIndex = (Int32)(resources.GetObject("groupBox2.TabIndex"));
			this.groupBox2.TabStop = false;
			((System.Windows.Forms.Control)(this.groupBox2)).Text = resources.GetString("groupBox2.Text");
			((System.Windows.Forms.Control)(this.groupBox2)).Visible = (System.Boolean)(resources.GetObject("groupBox2.Visible"));
			// 
			// label1
			// 
			((System.Windows.Forms.Control)(this.label1)).AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			((System.Windows.Forms.Control)(this.label1)).AccessibleName = resources.GetString("label1.AccessibleName");
			((System.Windows.Forms.Control)(this.label1)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor"));
			this.label1.AutoSize = (System.Boolean)(resources.GetObject("label1.AutoSize"));
			((System.Windows.Forms.Control)(this.label1)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock"));
			((System.Windows.Forms.Control)(this.label1)).Enabled = (System.Boolean)(resources.GetObject("label1.Enabled"));
			((System.Windows.Forms.Control)(this.label1)).Font = (System.Drawing.Font)(resources.GetObject("label1.Font"));
			this.label1.Image = (System.Drawing.Image)(resources.GetObject("label1.Image"));
			this.label1.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign"));
			this.label1.ImageIndex = (Int32)(resources.GetObject("label1.ImageIndex"));
			this.label1.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode"));
			((System.Windows.Forms.Control)(this.label1)).Location = (System.Drawing.Point)(resources.GetObject("label1.Location"));
			((System.Windows.Forms.Control)(this.label1)).Name = "label1";
			((System.Windows.Forms.Control)(this.label1)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft"));
			((System.Windows.Forms.Control)(this.label1)).Size = (System.Drawing.Size)(resources.GetObject("label1.Size"));
			((System.Windows.Forms.Control)(this.label1)).TabIndex = (Int32)(resources.GetObject("label1.TabIndex"));
			((System.Windows.Forms.Control)(this.label1)).Text = resources.GetString("label1.Text");
			this.label1.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign"));
			((System.Windows.Forms.Control)(this.label1)).Visible = (System.Boolean)(resources.GetObject("label1.Visible"));
			// 
			// label9
			// 
			((System.Windows.Forms.Control)(this.label9)).AccessibleDescription = resources.GetString("label9.AccessibleDescription");
			((System.Windows.Forms.Control)(this.label9)).AccessibleName = resources.GetString("label9.AccessibleName");
			((System.Windows.Forms.Control)(this.label9)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label9.Anchor"));
			this.label9.AutoSize = (System.Boolean)(resources.GetObject("label9.AutoSize"));
			((System.Windows.Forms.Control)(this.label9)).BackColor = System.Drawing.SystemColors.Window;
			((System.Windows.Forms.Control)(this.label9)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label9.Dock"));
			((System.Windows.Forms.Control)(this.label9)).Enabled = (System.Boolean)(resources.GetObject("label9.Enabled"));
			((System.Windows.Forms.Control)(this.label9)).Font = (System.Drawing.Font)(resources.GetObject("label9.Font"));
			this.label9.Image = (System.Drawing.Image)(resources.GetObject("label9.Image"));
			this.label9.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label9.ImageAlign"));
			this.label9.ImageIndex = (Int32)(resources.GetObject("label9.ImageIndex"));
			this.label9.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label9.ImeMode"));
			((System.Windows.Forms.Control)(this.label9)).Location = (System.Drawing.Point)(resources.GetObject("label9.Location"));
			((System.Windows.Forms.Control)(this.label9)).Name = "label9";
			((System.Windows.Forms.Control)(this.label9)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label9.RightToLeft"));
			((System.Windows.Forms.Control)(this.label9)).Size = (System.Drawing.Size)(resources.GetObject("label9.Size"));
			((System.Windows.Forms.Control)(this.label9)).TabIndex = (Int32)(resources.GetObject("label9.TabIndex"));
			((System.Windows.Forms.Control)(this.label9)).Text = resources.GetString("label9.Text");
			this.label9.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label9.TextAlign"));
			((System.Windows.Forms.Control)(this.label9)).Visible = (System.Boolean)(resources.GetObject("label9.Visible"));
			// 
			// label13
			// 
			((System.Windows.Forms.Control)(this.label13)).AccessibleDescription = resources.GetString("label13.AccessibleDescription");
			((System.Windows.Forms.Control)(this.label13)).AccessibleName = resources.GetString("label13.AccessibleName");
			((System.Windows.Forms.Control)(this.label13)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label13.Anchor"));
			this.label13.AutoSize = (System.Boolean)(resources.GetObject("label13.AutoSize"));
			((System.Windows.Forms.Control)(this.label13)).BackColor = System.Drawing.SystemColors.Window;
			((System.Windows.Forms.Control)(this.label13)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label13.Dock"));
			((System.Windows.Forms.Control)(this.label13)).Enabled = (System.Boolean)(resources.GetObject("label13.Enabled"));
			((System.Windows.Forms.Control)(this.label13)).Font = (System.Drawing.Font)(resources.GetObject("label13.Font"));
			this.label13.Image = (System.Drawing.Image)(resources.GetObject("label13.Image"));
			this.label13.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label13.ImageAlign"));
			this.label13.ImageIndex = (Int32)(resources.GetObject("label13.ImageIndex"));
			this.label13.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label13.ImeMode"));
			((System.Windows.Forms.Control)(this.label13)).Location = (System.Drawing.Point)(resources.GetObject("label13.Location"));
			((System.Windows.Forms.Control)(this.label13)).Name = "label13";
			((System.Windows.Forms.Control)(this.label13)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label13.RightToLeft"));
			((System.Windows.Forms.Control)(this.label13)).Size = (System.Drawing.Size)(resources.GetObject("label13.Size"));
			((System.Windows.Forms.Control)(this.label13)).TabIndex = (Int32)(resources.GetObject("label13.TabIndex"));
			((System.Windows.Forms.Control)(this.label13)).Text = resources.GetString("label13.Text");
			this.label13.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label13.TextAlign"));
			((System.Windows.Forms.Control)(this.label13)).Visible = (System.Boolean)(resources.GetObject("label13.Visible"));
			// 
			// label14
			// 
			((System.Windows.Forms.Control)(this.label14)).AccessibleDescription = resources.GetString("label14.AccessibleDescription");
			((System.Windows.Forms.Control)(this.label14)).AccessibleName = resources.GetString("label14.AccessibleName");
			((System.Windows.Forms.Control)(this.label14)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label14.Anchor"));
			this.label14.AutoSize = (System.Boolean)(resources.GetObject("label14.AutoSize"));
			((System.Windows.Forms.Control)(this.label14)).BackColor = System.Drawing.SystemColors.Window;
			((System.Windows.Forms.Control)(this.label14)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label14.Dock"));
			((System.Windows.Forms.Control)(this.label14)).Enabled = (System.Boolean)(resources.GetObject("label14.Enabled"));
			((System.Windows.Forms.Control)(this.label14)).Font = (System.Drawing.Font)(resources.GetObject("label14.Font"));
			this.label14.Image = (System.Drawing.Image)(resources.GetObject("label14.Image"));
			this.label14.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label14.ImageAlign"));
			this.label14.ImageIndex = (Int32)(resources.GetObject("label14.ImageIndex"));
			this.label14.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label14.ImeMode"));
			((System.Windows.Forms.Control)(this.label14)).Location = (System.Drawing.Point)(resources.GetObject("label14.Location"));
			((System.Windows.Forms.Control)(this.label14)).Name = "label14";
			((System.Windows.Forms.Control)(this.label14)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label14.RightToLeft"));
			((System.Windows.Forms.Control)(this.label14)).Size = (System.Drawing.Size)(resources.GetObject("label14.Size"));
			((System.Windows.Forms.Control)(this.label14)).TabIndex = (Int32)(resources.GetObject("label14.TabIndex"));
			((System.Windows.Forms.Control)(this.label14)).Text = resources.GetString("label14.Text");
			this.label14.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label14.TextAlign"));
			((System.Windows.Forms.Control)(this.label14)).Visible = (System.Boolean)(resources.GetObject("label14.Visible"));
			// 
			// label15
			// 
			((System.Windows.Forms.Control)(this.label15)).AccessibleDescription = resources.GetString("label15.AccessibleDescription");
			((System.Windows.Forms.Control)(this.label15)).AccessibleName = resources.GetString("label15.AccessibleName");
			((System.Windows.Forms.Control)(this.label15)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label15.Anchor"));
			this.label15.AutoSize = (System.Boolean)(resources.GetObject("label15.AutoSize"));
			((System.Windows.Forms.Control)(this.label15)).BackColor = System.Drawing.SystemColors.Window;
			((System.Windows.Forms.Control)(this.label15)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label15.Dock"));
			((System.Windows.Forms.Control)(this.label15)).Enabled = (System.Boolean)(resources.GetObject("label15.Enabled"));
			((System.Windows.Forms.Control)(this.label15)).Font = (System.Drawing.Font)(resources.GetObject("label15.Font"));
			this.label15.Image = (System.Drawing.Image)(resources.GetObject("label15.Image"));
			this.label15.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label15.ImageAlign"));
			this.label15.ImageIndex = (Int32)(resources.GetObject("label15.ImageIndex"));
			this.label15.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label15.ImeMode"));
			((System.Windows.Forms.Control)(this.label15)).Location = (System.Drawing.Point)(resources.GetObject("label15.Location"));
			((System.Windows.Forms.Control)(this.label15)).Name = "label15";
			((System.Windows.Forms.Control)(this.label15)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label15.RightToLeft"));
			((System.Windows.Forms.Control)(this.label15)).Size = (System.Drawing.Size)(resources.GetObject("label15.Size"));
			((System.Windows.Forms.Control)(this.label15)).TabIndex = (Int32)(resources.GetObject("label15.TabIndex"));
			((System.Windows.Forms.Control)(this.label15)).Text = resources.GetString("label15.Text");
			this.label15.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label15.TextAlign"));
			((System.Windows.Forms.Control)(this.label15)).Visible = (System.Boolean)(resources.GetObject("label15.Visible"));
			// 
			// label16
			// 
			((System.Windows.Forms.Control)(this.label16)).AccessibleDescription = resources.GetString("label16.AccessibleDescription");
			((System.Windows.Forms.Control)(this.label16)).AccessibleName = resources.GetString("label16.AccessibleName");
			((System.Windows.Forms.Control)(this.label16)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label16.Anchor"));
			this.label16.AutoSize = (System.Boolean)(resources.GetObject("label16.AutoSize"));
			((System.Windows.Forms.Control)(this.label16)).BackColor = System.Drawing.SystemColors.Window;
			((System.Windows.Forms.Control)(this.label16)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label16.Dock"));
			((System.Windows.Forms.Control)(this.label16)).Enabled = (System.Boolean)(resources.GetObject("label16.Enabled"));
			((System.Windows.Forms.Control)(this.label16)).Font = (System.Drawing.Font)(resources.GetObject("label16.Font"));
			this.label16.Image = (System.Drawing.Image)(resources.GetObject("label16.Image"));
			this.label16.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label16.ImageAlign"));
			this.label16.ImageIndex = (Int32)(resources.GetObject("label16.ImageIndex"));
			this.label16.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label16.ImeMode"));
			((System.Windows.Forms.Control)(this.label16)).Location = (System.Drawing.Point)(resources.GetObject("label16.Location"));
			((System.Windows.Forms.Control)(this.label16)).Name = "label16";
			((System.Windows.Forms.Control)(this.label16)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label16.RightToLeft"));
			((System.Windows.Forms.Control)(this.label16)).Size = (System.Drawing.Size)(resources.GetObject("label16.Size"));
			((System.Windows.Forms.Control)(this.label16)).TabIndex = (Int32)(resources.GetObject("label16.TabIndex"));
			((System.Windows.Forms.Control)(this.label16)).Text = resources.GetString("label16.Text");
			this.label16.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label16.TextAlign"));
			((System.Windows.Forms.Control)(this.label16)).Visible = (System.Boolean)(resources.GetObject("label16.Visible"));
			// 
			// label17
			// 
			((System.Windows.Forms.Control)(this.label17)).AccessibleDescription = resources.GetString("label17.AccessibleDescription");
			((System.Windows.Forms.Control)(this.label17)).AccessibleName = resources.GetString("label17.AccessibleName");
			((System.Windows.Forms.Control)(this.label17)).Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label17.Anchor"));
			this.label17.AutoSize = (System.Boolean)(resources.GetObject("label17.AutoSize"));
			((System.Windows.Forms.Control)(this.label17)).BackColor = System.Drawing.SystemColors.Window;
			((System.Windows.Forms.Control)(this.label17)).Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label17.Dock"));
			((System.Windows.Forms.Control)(this.label17)).Enabled = (System.Boolean)(resources.GetObject("label17.Enabled"));
			((System.Windows.Forms.Control)(this.label17)).Font = (System.Drawing.Font)(resources.GetObject("label17.Font"));
			this.label17.Image = (System.Drawing.Image)(resources.GetObject("label17.Image"));
			this.label17.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label17.ImageAlign"));
			this.label17.ImageIndex = (Int32)(resources.GetObject("label17.ImageIndex"));
			this.label17.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label17.ImeMode"));
			((System.Windows.Forms.Control)(this.label17)).Location = (System.Drawing.Point)(resources.GetObject("label17.Location"));
			((System.Windows.Forms.Control)(this.label17)).Name = "label17";
			((System.Windows.Forms.Control)(this.label17)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label17.RightToLeft"));
			((System.Windows.Forms.Control)(this.label17)).Size = (System.Drawing.Size)(resources.GetObject("label17.Size"));
			((System.Windows.Forms.Control)(this.label17)).TabIndex = (Int32)(resources.GetObject("label17.TabIndex"));
			((System.Windows.Forms.Control)(this.label17)).Text = resources.GetString("label17.Text");
			this.label17.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label17.TextAlign"));
			((System.Windows.Forms.Control)(this.label17)).Visible = (System.Boolean)(resources.GetObject("label17.Visible"));
			// 
			// Shortcut_NewCL
			// 
			this.AcceptButton = this.buttonOK;
			((System.Windows.Forms.Control)(this)).AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			((System.Windows.Forms.Control)(this)).AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = (System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize"));
			this.AutoScroll = ((System.Boolean)(resources.GetObject("$this.AutoScroll")));
			((System.Windows.Forms.Form)(this)).AutoScrollMargin = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin"));
			((System.Windows.Forms.Form)(this)).AutoScrollMinSize = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize"));
			((System.Windows.Forms.Form)(this)).BackgroundImage = (System.Drawing.Image)(resources.GetObject("$this.BackgroundImage"));
			this.CancelButton = this.buttonCancel;
			((System.Windows.Forms.Form)(this)).ClientSize = (System.Drawing.Size)(resources.GetObject("$this.ClientSize"));
			((System.Windows.Forms.Form)(this)).Controls.Add(this.buttonBrowseDestination);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.textBoxDest);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.textBoxWorkingDir);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.textBoxDescription);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.textBoxArguments);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.textBoxTargetFile);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.textBoxName);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.buttonBrowseIcon);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.buttonBrowseWD);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.label6);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.label5);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.label4);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.label3);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.groupBoxIcon);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.comboBoxWindow);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.buttonOK);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.buttonCancel);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.label7);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.label10);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.label11);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.groupBox1);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.groupBox2);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.label1);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.label9);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.label13);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.label14);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.label15);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.label16);
			((System.Windows.Forms.Form)(this)).Controls.Add(this.label17);
			((System.Windows.Forms.Control)(this)).Enabled = (System.Boolean)(resources.GetObject("$this.Enabled"));
			this.Font = (System.Drawing.Font)(resources.GetObject("$this.Font"));
			((System.Windows.Forms.Form)(this)).Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
			((System.Windows.Forms.Control)(this)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode"));
			((System.Windows.Forms.Form)(this)).Location = (System.Drawing.Point)(resources.GetObject("$this.Location"));
			((System.Windows.Forms.Form)(this)).MaximizeBox = false;
			((System.Windows.Forms.Form)(this)).MaximumSize = (System.Drawing.Size)(resources.GetObject("$this.MaximumSize"));
			((System.Windows.Forms.Form)(this)).MinimizeBox = false;
			((System.Windows.Forms.Form)(this)).MinimumSize = (System.Drawing.Size)(resources.GetObject("$this.MinimumSize"));
			((System.Windows.Forms.Control)(this)).Name = "Shortcut_NewCL";
			((System.Windows.Forms.Form)(this)).RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft"));
			((System.Windows.Forms.Form)(this)).ShowInTaskbar = false;
			((System.Windows.Forms.Form)(this)).StartPosition = (System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition"));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.Shortcut_NewCL_Load);
			this.groupBoxIcon.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void buttonBrowseDestination_Click(System.Object sender, System.EventArgs e)
		{
			DirectorySelect dirSelect = new DirectorySelect(thisForm, "ProgramMenuFolder");
			if (dirSelect.ShowDialog(this) == DialogResult.OK)
			{
				textBoxDest.Text = dirSelect.getFullPath();
				// Directory_ is taken from this key; OK looks up a folder typed without browsing.
				destinationDirKey = dirSelect.getKey();
			}
		}
		
		private void buttonBrowseWD_Click(System.Object sender, System.EventArgs e)
		{
			DirectorySelect dirSelect = new DirectorySelect(thisForm, (System.String)(textBoxWorkingDir.Tag));
			if (dirSelect.ShowDialog(this) == DialogResult.OK)
			{
				textBoxWorkingDir.Text = dirSelect.getFullPath();
				workingDirKey = dirSelect.getKey();
			}
			// Keeps the dialog open after browsing.
			this.DialogResult = DialogResult.None;
		}
		
		private void buttonBrowseIcon_Click(System.Object sender, System.EventArgs e)
		{
			IconBrowser iconBrowser = new IconBrowser();
			if (iconBrowser.ShowDialog(thisForm) == DialogResult.OK)
			{
				iconFileName = iconBrowser.getIconFileName();
				try
				{
					// A file that cannot be shown only leaves the preview unchanged; iconFileName
					// is still used when OK is pressed.
					pictureBox2.Image = T_Icon.GetImageFromFile(iconFileName, 0);
				}
				catch
				{}
			}
			// Keeps the dialog open after browsing.
			this.DialogResult = DialogResult.None;
		}
		
		private void buttonOK_Click(System.Object sender, System.EventArgs e)
		{
			if (textBoxName == null)
			{
				System.Windows.Forms.MessageBox.Show("Please enter a valid shortcut name.");
				return ;
			}
			if (textBoxName.Text.Equals(""))
			{
				System.Windows.Forms.MessageBox.Show("Please enter a valid shortcut name.");
				return ;
			}
			
			if (textBoxTargetFile == null)
			{
				System.Windows.Forms.MessageBox.Show("Please select a valid file in the installation as the target file.");
				return ;
			}
			if (textBoxTargetFile.Text.Equals(""))
			{
				System.Windows.Forms.MessageBox.Show("Please select a valid file in the installation as the target file.");
				return ;
			}
			if (textBoxDest == null)
			{
				System.Windows.Forms.MessageBox.Show("Please select a valid distination directory.");
				return ;
			}
			if (textBoxDest.Text.Equals(""))
			{
				System.Windows.Forms.MessageBox.Show("Please select a valid distination directory.");
				return ;
			}
			// A folder typed instead of browsed is looked up in the Directory table.
			if (destinationDirKey == null)
				destinationDirKey = ((T_Directory) thisForm.getTable("Directory")).getKeyFromFullPath(textBoxDest.Text);
			if (destinationDirKey == null)
			{
				System.Windows.Forms.MessageBox.Show("Please select a valid distination directory.");
				return ;
			}

			T_Shortcut shortcutTable = (T_Shortcut) thisForm.getTable("Shortcut");
			T_Component componentTable = (T_Component) thisForm.getTable("Component");
			T_Property propertyTable = (T_Property) thisForm.getTable("Property");
			newRow = shortcutTable.NewRow();
			newRow["Shortcut"] = shortcutTable.CreateKeyValue(textBoxName.Text);
			newRow["Directory_"] = destinationDirKey;
			newRow["Name"] = textBoxName.Text;
			System.String targetKey = propertyTable.CreateKeyValue("SHORTCUT");
			{
				propertyTable.Rows.Add(new System.Object[] { targetKey, textBoxTargetFile.Text });
			}
			
			// Target refers to the Property row added just above by its key, so both must use the
			// same key; for example, a key SHORTCUT1 gives "[SHORTCUT1]".
			newRow["Target"] = "[" + targetKey + "]";
			newRow["Component_"] = componentTable.CreateNewComponent(thisForm, destinationDirKey, destinationDirKey, null, T_Component.CompKeyValue.fileKey, null);

			if (textBoxArguments != null)
				newRow["Arguments"] = textBoxArguments.Text;
			if (textBoxDescription != null)
				newRow["Description"] = textBoxDescription.Text;

			if (!System.String.IsNullOrEmpty(iconFileName))
			{
				T_Icon iconTable = (T_Icon) thisForm.getTable("Icon");
				System.String iconKey = iconTable.CreateNewIcon(iconFileName);
				newRow["Icon_"] = iconKey;
				// IconIndex stays null whenever an icon is chosen.
				newRow["IconIndex"] = System.DBNull.Value;
			}

			// Window show codes: index 0 gives 1 (normal), 1 gives 3 (maximized), 2 gives 7
			// (minimized, not activated), and no selection falls back to 1. The order of the
			// resource items must match these cases.
			switch (comboBoxWindow.SelectedIndex)
			{
				case 0:
					newRow["ShowCmd"] = 1;
					break;
				case 1:
					newRow["ShowCmd"] = 3;
					break;
				case 2:
					newRow["ShowCmd"] = 7;
					break;
				default:
					newRow["ShowCmd"] = 1;
					break;
			}

			// WkDir is set only after the working folder was browsed; otherwise the column is left
			// unset.
			if (workingDirKey != null)
				newRow["WkDir"] = workingDirKey;

			shortcutTable.Rows.Add(newRow);

			// The result must be OK before closing so the caller of ShowDialog reads OK and then
			// fetches the row.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		
		/// <summary>
		/// Public method to retrieve the new row
		/// </summary>
		/// <returns>The new DataRow created from the dialog box</returns>
		public System.Data.DataRow GetNewRow()
		{
			return newRow;
		}
		
		private void buttonCancel_Click(System.Object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		
		private void Shortcut_NewCL_Load(System.Object sender, System.EventArgs e)
		{
		}
		
		private System.Windows.Forms.Button buttonBrowseDestination;
		private System.Windows.Forms.TextBox textBoxDest;
		private System.Windows.Forms.TextBox textBoxWorkingDir;
		private System.Windows.Forms.TextBox textBoxDescription;
		private System.Windows.Forms.TextBox textBoxArguments;
		private System.Windows.Forms.TextBox textBoxTargetFile;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Button buttonBrowseIcon;
		private System.Windows.Forms.Button buttonBrowseWD;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBoxIcon;
		private System.Windows.Forms.ComboBox comboBoxWindow;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// The DataRow that is constructed by this dialog box.
		/// </summary>
		private System.Data.DataRow newRow = null;
		/// <summary>
		/// Key identifing the directory for the working directory for the shortcut
		/// </summary>
		private System.String workingDirKey;
		/// <summary>
		/// Key identifing the directory for the destination of the shortcut
		/// </summary>
		private System.String destinationDirKey;
		/// <summary>
		/// The name of the icon data file
		/// </summary>
		private System.String iconFileName = null;
		private System.Windows.Forms.PictureBox pictureBox2;
		private Form1 thisForm;
		
		public Shortcut_NewCL(Form1 form1)
		{
			this.InitializeComponent();
			
			thisForm = form1;
			
			// Starts on the first window state, which writes ShowCmd 1.
			comboBoxWindow.SelectedIndex = 0;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
