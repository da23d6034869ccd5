/*
 * A dialog that collects the settings for one shortcut and, when OK passes its checks, adds a row
 * to the Shortcut table held by the owning Form1, together with a Property row for the target and
 * a new Component row, plus an Icon row when an icon file was chosen. The browse handlers open
 * DirectorySelect and IconBrowser and keep the chosen directory keys and icon file name in fields
 * that buttonOK_Click reads later. The constructor must receive the Form1 whose getTable lookups
 * supply every table. After the dialog closes, GetNewRow hands the added row to the caller.
 */
namespace IxtaBex
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;
	
	public class Shortcut_NewCL:Form
	{
		/// <summary>
		/// Builds the controls and reads almost every property from the form's resources, including
		/// texts, layout and the three window-mode entries of comboBoxWindow. It also hooks up the
		/// Click and Load handlers and makes buttonOK and buttonCancel the Enter and Escape
		/// buttons.
		/// </summary>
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
			this.buttonBrowseDestination.AccessibleDescription = resources.GetString("buttonBrowseDestination.AccessibleDescription");
			this.buttonBrowseDestination.AccessibleName = resources.GetString("buttonBrowseDestination.AccessibleName");
			this.buttonBrowseDestination.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonBrowseDestination.Anchor"));
			this.buttonBrowseDestination.BackgroundImage = (System.Drawing.Image)(resources.GetObject("buttonBrowseDestination.BackgroundImage"));
			this.buttonBrowseDestination.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("buttonBrowseDestination.Dock"));
			this.buttonBrowseDestination.Enabled = (System.Boolean)(resources.GetObject("buttonBrowseDestination.Enabled"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseDestination)).FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("buttonBrowseDestination.FlatStyle"));
			this.buttonBrowseDestination.Font = (System.Drawing.Font)(resources.GetObject("buttonBrowseDestination.Font"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseDestination)).Image = (System.Drawing.Image)(resources.GetObject("buttonBrowseDestination.Image"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseDestination)).ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonBrowseDestination.ImageAlign"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseDestination)).ImageIndex = (Int32)(resources.GetObject("buttonBrowseDestination.ImageIndex"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseDestination)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("buttonBrowseDestination.ImeMode"));
			this.buttonBrowseDestination.Location = (System.Drawing.Point)(resources.GetObject("buttonBrowseDestination.Location"));
			this.buttonBrowseDestination.Name = "buttonBrowseDestination";
			this.buttonBrowseDestination.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("buttonBrowseDestination.RightToLeft"));
			this.buttonBrowseDestination.Size = (System.Drawing.Size)(resources.GetObject("buttonBrowseDestination.Size"));
			this.buttonBrowseDestination.TabIndex = (Int32)(resources.GetObject("buttonBrowseDestination.TabIndex"));
			this.buttonBrowseDestination.Text = resources.GetString("buttonBrowseDestination.Text");
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseDestination)).TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonBrowseDestination.TextAlign"));
			this.buttonBrowseDestination.Visible = (System.Boolean)(resources.GetObject("buttonBrowseDestination.Visible"));
			this.buttonBrowseDestination.Click += new System.EventHandler(this.buttonBrowseDestination_Click);
			// 
			// textBoxDest
			// 
			this.textBoxDest.AccessibleDescription = resources.GetString("textBoxDest.AccessibleDescription");
			this.textBoxDest.AccessibleName = resources.GetString("textBoxDest.AccessibleName");
			this.textBoxDest.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxDest.Anchor"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxDest)).AutoSize = (System.Boolean)(resources.GetObject("textBoxDest.AutoSize"));
			this.textBoxDest.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxDest.BackgroundImage = (System.Drawing.Image)(resources.GetObject("textBoxDest.BackgroundImage"));
			this.textBoxDest.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textBoxDest.Dock"));
			this.textBoxDest.Enabled = (System.Boolean)(resources.GetObject("textBoxDest.Enabled"));
			this.textBoxDest.Font = (System.Drawing.Font)(resources.GetObject("textBoxDest.Font"));
			this.textBoxDest.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("textBoxDest.ImeMode"));
			this.textBoxDest.Location = (System.Drawing.Point)(resources.GetObject("textBoxDest.Location"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxDest)).MaxLength = (Int32)(resources.GetObject("textBoxDest.MaxLength"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxDest)).Multiline = (System.Boolean)(resources.GetObject("textBoxDest.Multiline"));
			this.textBoxDest.Name = "textBoxDest";
			this.textBoxDest.PasswordChar = ((System.Char)(resources.GetObject("textBoxDest.PasswordChar")));
			this.textBoxDest.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxDest.RightToLeft"));
			this.textBoxDest.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxDest.ScrollBars"));
			this.textBoxDest.Size = (System.Drawing.Size)(resources.GetObject("textBoxDest.Size"));
			this.textBoxDest.TabIndex = (Int32)(resources.GetObject("textBoxDest.TabIndex"));
			this.textBoxDest.Text = resources.GetString("textBoxDest.Text");
			this.textBoxDest.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxDest.TextAlign"));
			this.textBoxDest.Visible = (System.Boolean)(resources.GetObject("textBoxDest.Visible"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxDest)).WordWrap = (System.Boolean)(resources.GetObject("textBoxDest.WordWrap"));
			// 
			// textBoxWorkingDir
			// 
			this.textBoxWorkingDir.AccessibleDescription = resources.GetString("textBoxWorkingDir.AccessibleDescription");
			this.textBoxWorkingDir.AccessibleName = resources.GetString("textBoxWorkingDir.AccessibleName");
			this.textBoxWorkingDir.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxWorkingDir.Anchor"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxWorkingDir)).AutoSize = (System.Boolean)(resources.GetObject("textBoxWorkingDir.AutoSize"));
			this.textBoxWorkingDir.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxWorkingDir.BackgroundImage = (System.Drawing.Image)(resources.GetObject("textBoxWorkingDir.BackgroundImage"));
			this.textBoxWorkingDir.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textBoxWorkingDir.Dock"));
			this.textBoxWorkingDir.Enabled = (System.Boolean)(resources.GetObject("textBoxWorkingDir.Enabled"));
			this.textBoxWorkingDir.Font = (System.Drawing.Font)(resources.GetObject("textBoxWorkingDir.Font"));
			this.textBoxWorkingDir.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("textBoxWorkingDir.ImeMode"));
			this.textBoxWorkingDir.Location = (System.Drawing.Point)(resources.GetObject("textBoxWorkingDir.Location"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxWorkingDir)).MaxLength = (Int32)(resources.GetObject("textBoxWorkingDir.MaxLength"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxWorkingDir)).Multiline = (System.Boolean)(resources.GetObject("textBoxWorkingDir.Multiline"));
			this.textBoxWorkingDir.Name = "textBoxWorkingDir";
			this.textBoxWorkingDir.PasswordChar = ((System.Char)(resources.GetObject("textBoxWorkingDir.PasswordChar")));
			this.textBoxWorkingDir.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxWorkingDir.RightToLeft"));
			this.textBoxWorkingDir.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxWorkingDir.ScrollBars"));
			this.textBoxWorkingDir.Size = (System.Drawing.Size)(resources.GetObject("textBoxWorkingDir.Size"));
			this.textBoxWorkingDir.TabIndex = (Int32)(resources.GetObject("textBoxWorkingDir.TabIndex"));
			this.textBoxWorkingDir.Text = resources.GetString("textBoxWorkingDir.Text");
			this.textBoxWorkingDir.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxWorkingDir.TextAlign"));
			this.textBoxWorkingDir.Visible = (System.Boolean)(resources.GetObject("textBoxWorkingDir.Visible"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxWorkingDir)).WordWrap = (System.Boolean)(resources.GetObject("textBoxWorkingDir.WordWrap"));
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.AccessibleDescription = resources.GetString("textBoxDescription.AccessibleDescription");
			this.textBoxDescription.AccessibleName = resources.GetString("textBoxDescription.AccessibleName");
			this.textBoxDescription.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxDescription.Anchor"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxDescription)).AutoSize = (System.Boolean)(resources.GetObject("textBoxDescription.AutoSize"));
			this.textBoxDescription.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxDescription.BackgroundImage = (System.Drawing.Image)(resources.GetObject("textBoxDescription.BackgroundImage"));
			this.textBoxDescription.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textBoxDescription.Dock"));
			this.textBoxDescription.Enabled = (System.Boolean)(resources.GetObject("textBoxDescription.Enabled"));
			this.textBoxDescription.Font = (System.Drawing.Font)(resources.GetObject("textBoxDescription.Font"));
			this.textBoxDescription.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("textBoxDescription.ImeMode"));
			this.textBoxDescription.Location = (System.Drawing.Point)(resources.GetObject("textBoxDescription.Location"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxDescription)).MaxLength = (Int32)(resources.GetObject("textBoxDescription.MaxLength"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxDescription)).Multiline = (System.Boolean)(resources.GetObject("textBoxDescription.Multiline"));
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.PasswordChar = ((System.Char)(resources.GetObject("textBoxDescription.PasswordChar")));
			this.textBoxDescription.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxDescription.RightToLeft"));
			this.textBoxDescription.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxDescription.ScrollBars"));
			this.textBoxDescription.Size = (System.Drawing.Size)(resources.GetObject("textBoxDescription.Size"));
			this.textBoxDescription.TabIndex = (Int32)(resources.GetObject("textBoxDescription.TabIndex"));
			this.textBoxDescription.Text = resources.GetString("textBoxDescription.Text");
			this.textBoxDescription.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxDescription.TextAlign"));
			this.textBoxDescription.Visible = (System.Boolean)(resources.GetObject("textBoxDescription.Visible"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxDescription)).WordWrap = (System.Boolean)(resources.GetObject("textBoxDescription.WordWrap"));
			// 
			// textBoxArguments
			// 
			this.textBoxArguments.AccessibleDescription = resources.GetString("textBoxArguments.AccessibleDescription");
			this.textBoxArguments.AccessibleName = resources.GetString("textBoxArguments.AccessibleName");
			this.textBoxArguments.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxArguments.Anchor"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxArguments)).AutoSize = (System.Boolean)(resources.GetObject("textBoxArguments.AutoSize"));
			this.textBoxArguments.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxArguments.BackgroundImage = (System.Drawing.Image)(resources.GetObject("textBoxArguments.BackgroundImage"));
			this.textBoxArguments.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textBoxArguments.Dock"));
			this.textBoxArguments.Enabled = (System.Boolean)(resources.GetObject("textBoxArguments.Enabled"));
			this.textBoxArguments.Font = (System.Drawing.Font)(resources.GetObject("textBoxArguments.Font"));
			this.textBoxArguments.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("textBoxArguments.ImeMode"));
			this.textBoxArguments.Location = (System.Drawing.Point)(resources.GetObject("textBoxArguments.Location"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxArguments)).MaxLength = (Int32)(resources.GetObject("textBoxArguments.MaxLength"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxArguments)).Multiline = (System.Boolean)(resources.GetObject("textBoxArguments.Multiline"));
			this.textBoxArguments.Name = "textBoxArguments";
			this.textBoxArguments.PasswordChar = ((System.Char)(resources.GetObject("textBoxArguments.PasswordChar")));
			this.textBoxArguments.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxArguments.RightToLeft"));
			this.textBoxArguments.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxArguments.ScrollBars"));
			this.textBoxArguments.Size = (System.Drawing.Size)(resources.GetObject("textBoxArguments.Size"));
			this.textBoxArguments.TabIndex = (Int32)(resources.GetObject("textBoxArguments.TabIndex"));
			this.textBoxArguments.Text = resources.GetString("textBoxArguments.Text");
			this.textBoxArguments.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxArguments.TextAlign"));
			this.textBoxArguments.Visible = (System.Boolean)(resources.GetObject("textBoxArguments.Visible"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxArguments)).WordWrap = (System.Boolean)(resources.GetObject("textBoxArguments.WordWrap"));
			// 
			// textBoxTargetFile
			// 
			this.textBoxTargetFile.AccessibleDescription = resources.GetString("textBoxTargetFile.AccessibleDescription");
			this.textBoxTargetFile.AccessibleName = resources.GetString("textBoxTargetFile.AccessibleName");
			this.textBoxTargetFile.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxTargetFile.Anchor"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxTargetFile)).AutoSize = (System.Boolean)(resources.GetObject("textBoxTargetFile.AutoSize"));
			this.textBoxTargetFile.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxTargetFile.BackgroundImage = (System.Drawing.Image)(resources.GetObject("textBoxTargetFile.BackgroundImage"));
			this.textBoxTargetFile.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textBoxTargetFile.Dock"));
			this.textBoxTargetFile.Enabled = (System.Boolean)(resources.GetObject("textBoxTargetFile.Enabled"));
			this.textBoxTargetFile.Font = (System.Drawing.Font)(resources.GetObject("textBoxTargetFile.Font"));
			this.textBoxTargetFile.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("textBoxTargetFile.ImeMode"));
			this.textBoxTargetFile.Location = (System.Drawing.Point)(resources.GetObject("textBoxTargetFile.Location"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxTargetFile)).MaxLength = (Int32)(resources.GetObject("textBoxTargetFile.MaxLength"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxTargetFile)).Multiline = (System.Boolean)(resources.GetObject("textBoxTargetFile.Multiline"));
			this.textBoxTargetFile.Name = "textBoxTargetFile";
			this.textBoxTargetFile.PasswordChar = ((System.Char)(resources.GetObject("textBoxTargetFile.PasswordChar")));
			this.textBoxTargetFile.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxTargetFile.RightToLeft"));
			this.textBoxTargetFile.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxTargetFile.ScrollBars"));
			this.textBoxTargetFile.Size = (System.Drawing.Size)(resources.GetObject("textBoxTargetFile.Size"));
			this.textBoxTargetFile.TabIndex = (Int32)(resources.GetObject("textBoxTargetFile.TabIndex"));
			this.textBoxTargetFile.Text = resources.GetString("textBoxTargetFile.Text");
			this.textBoxTargetFile.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxTargetFile.TextAlign"));
			this.textBoxTargetFile.Visible = (System.Boolean)(resources.GetObject("textBoxTargetFile.Visible"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxTargetFile)).WordWrap = (System.Boolean)(resources.GetObject("textBoxTargetFile.WordWrap"));
			// 
			// textBoxName
			// 
			this.textBoxName.AccessibleDescription = resources.GetString("textBoxName.AccessibleDescription");
			this.textBoxName.AccessibleName = resources.GetString("textBoxName.AccessibleName");
			this.textBoxName.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxName.Anchor"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxName)).AutoSize = (System.Boolean)(resources.GetObject("textBoxName.AutoSize"));
			this.textBoxName.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxName.BackgroundImage = (System.Drawing.Image)(resources.GetObject("textBoxName.BackgroundImage"));
			this.textBoxName.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textBoxName.Dock"));
			this.textBoxName.Enabled = (System.Boolean)(resources.GetObject("textBoxName.Enabled"));
			this.textBoxName.Font = (System.Drawing.Font)(resources.GetObject("textBoxName.Font"));
			this.textBoxName.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("textBoxName.ImeMode"));
			this.textBoxName.Location = (System.Drawing.Point)(resources.GetObject("textBoxName.Location"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxName)).MaxLength = (Int32)(resources.GetObject("textBoxName.MaxLength"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxName)).Multiline = (System.Boolean)(resources.GetObject("textBoxName.Multiline"));
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.PasswordChar = ((System.Char)(resources.GetObject("textBoxName.PasswordChar")));
			this.textBoxName.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxName.RightToLeft"));
			this.textBoxName.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxName.ScrollBars"));
			this.textBoxName.Size = (System.Drawing.Size)(resources.GetObject("textBoxName.Size"));
			this.textBoxName.TabIndex = (Int32)(resources.GetObject("textBoxName.TabIndex"));
			this.textBoxName.Text = resources.GetString("textBoxName.Text");
			this.textBoxName.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxName.TextAlign"));
			this.textBoxName.Visible = (System.Boolean)(resources.GetObject("textBoxName.Visible"));
			((System.Windows.Forms.TextBoxBase)(this.textBoxName)).WordWrap = (System.Boolean)(resources.GetObject("textBoxName.WordWrap"));
			// 
			// buttonBrowseIcon
			// 
			this.buttonBrowseIcon.AccessibleDescription = resources.GetString("buttonBrowseIcon.AccessibleDescription");
			this.buttonBrowseIcon.AccessibleName = resources.GetString("buttonBrowseIcon.AccessibleName");
			this.buttonBrowseIcon.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonBrowseIcon.Anchor"));
			this.buttonBrowseIcon.BackgroundImage = (System.Drawing.Image)(resources.GetObject("buttonBrowseIcon.BackgroundImage"));
			this.buttonBrowseIcon.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("buttonBrowseIcon.Dock"));
			this.buttonBrowseIcon.Enabled = (System.Boolean)(resources.GetObject("buttonBrowseIcon.Enabled"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseIcon)).FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("buttonBrowseIcon.FlatStyle"));
			this.buttonBrowseIcon.Font = (System.Drawing.Font)(resources.GetObject("buttonBrowseIcon.Font"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseIcon)).Image = (System.Drawing.Image)(resources.GetObject("buttonBrowseIcon.Image"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseIcon)).ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonBrowseIcon.ImageAlign"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseIcon)).ImageIndex = (Int32)(resources.GetObject("buttonBrowseIcon.ImageIndex"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseIcon)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("buttonBrowseIcon.ImeMode"));
			this.buttonBrowseIcon.Location = (System.Drawing.Point)(resources.GetObject("buttonBrowseIcon.Location"));
			this.buttonBrowseIcon.Name = "buttonBrowseIcon";
			this.buttonBrowseIcon.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("buttonBrowseIcon.RightToLeft"));
			this.buttonBrowseIcon.Size = (System.Drawing.Size)(resources.GetObject("buttonBrowseIcon.Size"));
			this.buttonBrowseIcon.TabIndex = (Int32)(resources.GetObject("buttonBrowseIcon.TabIndex"));
			this.buttonBrowseIcon.Text = resources.GetString("buttonBrowseIcon.Text");
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseIcon)).TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonBrowseIcon.TextAlign"));
			this.buttonBrowseIcon.Visible = (System.Boolean)(resources.GetObject("buttonBrowseIcon.Visible"));
			this.buttonBrowseIcon.Click += new System.EventHandler(this.buttonBrowseIcon_Click);
			// 
			// buttonBrowseWD
			// 
			this.buttonBrowseWD.AccessibleDescription = resources.GetString("buttonBrowseWD.AccessibleDescription");
			this.buttonBrowseWD.AccessibleName = resources.GetString("buttonBrowseWD.AccessibleName");
			this.buttonBrowseWD.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonBrowseWD.Anchor"));
			this.buttonBrowseWD.BackgroundImage = (System.Drawing.Image)(resources.GetObject("buttonBrowseWD.BackgroundImage"));
			this.buttonBrowseWD.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("buttonBrowseWD.Dock"));
			this.buttonBrowseWD.Enabled = (System.Boolean)(resources.GetObject("buttonBrowseWD.Enabled"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseWD)).FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("buttonBrowseWD.FlatStyle"));
			this.buttonBrowseWD.Font = (System.Drawing.Font)(resources.GetObject("buttonBrowseWD.Font"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseWD)).Image = (System.Drawing.Image)(resources.GetObject("buttonBrowseWD.Image"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseWD)).ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonBrowseWD.ImageAlign"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseWD)).ImageIndex = (Int32)(resources.GetObject("buttonBrowseWD.ImageIndex"));
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseWD)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("buttonBrowseWD.ImeMode"));
			this.buttonBrowseWD.Location = (System.Drawing.Point)(resources.GetObject("buttonBrowseWD.Location"));
			this.buttonBrowseWD.Name = "buttonBrowseWD";
			this.buttonBrowseWD.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("buttonBrowseWD.RightToLeft"));
			this.buttonBrowseWD.Size = (System.Drawing.Size)(resources.GetObject("buttonBrowseWD.Size"));
			this.buttonBrowseWD.TabIndex = (Int32)(resources.GetObject("buttonBrowseWD.TabIndex"));
			this.buttonBrowseWD.Text = resources.GetString("buttonBrowseWD.Text");
			((System.Windows.Forms.ButtonBase)(this.buttonBrowseWD)).TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonBrowseWD.TextAlign"));
			this.buttonBrowseWD.Visible = (System.Boolean)(resources.GetObject("buttonBrowseWD.Visible"));
			this.buttonBrowseWD.Click += new System.EventHandler(this.buttonBrowseWD_Click);
			// 
			// label6
			// 
			this.label6.AccessibleDescription = resources.GetString("label6.AccessibleDescription");
			this.label6.AccessibleName = resources.GetString("label6.AccessibleName");
			this.label6.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label6.Anchor"));
			this.label6.AutoSize = (System.Boolean)(resources.GetObject("label6.AutoSize"));
			this.label6.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label6.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label6.Dock"));
			this.label6.Enabled = (System.Boolean)(resources.GetObject("label6.Enabled"));
			this.label6.Font = (System.Drawing.Font)(resources.GetObject("label6.Font"));
			this.label6.Image = (System.Drawing.Image)(resources.GetObject("label6.Image"));
			this.label6.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label6.ImageAlign"));
			this.label6.ImageIndex = (Int32)(resources.GetObject("label6.ImageIndex"));
			this.label6.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label6.ImeMode"));
			this.label6.Location = (System.Drawing.Point)(resources.GetObject("label6.Location"));
			this.label6.Name = "label6";
			this.label6.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label6.RightToLeft"));
			this.label6.Size = (System.Drawing.Size)(resources.GetObject("label6.Size"));
			this.label6.TabIndex = (Int32)(resources.GetObject("label6.TabIndex"));
			this.label6.Text = resources.GetString("label6.Text");
			this.label6.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label6.TextAlign"));
			this.label6.Visible = (System.Boolean)(resources.GetObject("label6.Visible"));
			// 
			// label5
			// 
			this.label5.AccessibleDescription = resources.GetString("label5.AccessibleDescription");
			this.label5.AccessibleName = resources.GetString("label5.AccessibleName");
			this.label5.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label5.Anchor"));
			this.label5.AutoSize = (System.Boolean)(resources.GetObject("label5.AutoSize"));
			this.label5.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label5.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label5.Dock"));
			this.label5.Enabled = (System.Boolean)(resources.GetObject("label5.Enabled"));
			this.label5.Font = (System.Drawing.Font)(resources.GetObject("label5.Font"));
			this.label5.Image = (System.Drawing.Image)(resources.GetObject("label5.Image"));
			this.label5.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label5.ImageAlign"));
			this.label5.ImageIndex = (Int32)(resources.GetObject("label5.ImageIndex"));
			this.label5.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label5.ImeMode"));
			this.label5.Location = (System.Drawing.Point)(resources.GetObject("label5.Location"));
			this.label5.Name = "label5";
			this.label5.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label5.RightToLeft"));
			this.label5.Size = (System.Drawing.Size)(resources.GetObject("label5.Size"));
			this.label5.TabIndex = (Int32)(resources.GetObject("label5.TabIndex"));
			this.label5.Text = resources.GetString("label5.Text");
			this.label5.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label5.TextAlign"));
			this.label5.Visible = (System.Boolean)(resources.GetObject("label5.Visible"));
			// 
			// label4
			// 
			this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
			this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
			this.label4.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor"));
			this.label4.AutoSize = (System.Boolean)(resources.GetObject("label4.AutoSize"));
			this.label4.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label4.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock"));
			this.label4.Enabled = (System.Boolean)(resources.GetObject("label4.Enabled"));
			this.label4.Font = (System.Drawing.Font)(resources.GetObject("label4.Font"));
			this.label4.Image = (System.Drawing.Image)(resources.GetObject("label4.Image"));
			this.label4.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign"));
			this.label4.ImageIndex = (Int32)(resources.GetObject("label4.ImageIndex"));
			this.label4.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode"));
			this.label4.Location = (System.Drawing.Point)(resources.GetObject("label4.Location"));
			this.label4.Name = "label4";
			this.label4.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft"));
			this.label4.Size = (System.Drawing.Size)(resources.GetObject("label4.Size"));
			this.label4.TabIndex = (Int32)(resources.GetObject("label4.TabIndex"));
			this.label4.Text = resources.GetString("label4.Text");
			this.label4.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign"));
			this.label4.Visible = (System.Boolean)(resources.GetObject("label4.Visible"));
			// 
			// label3
			// 
			this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
			this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
			this.label3.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor"));
			this.label3.AutoSize = (System.Boolean)(resources.GetObject("label3.AutoSize"));
			this.label3.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label3.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock"));
			this.label3.Enabled = (System.Boolean)(resources.GetObject("label3.Enabled"));
			this.label3.Font = (System.Drawing.Font)(resources.GetObject("label3.Font"));
			this.label3.Image = (System.Drawing.Image)(resources.GetObject("label3.Image"));
			this.label3.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign"));
			this.label3.ImageIndex = (Int32)(resources.GetObject("label3.ImageIndex"));
			this.label3.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode"));
			this.label3.Location = (System.Drawing.Point)(resources.GetObject("label3.Location"));
			this.label3.Name = "label3";
			this.label3.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft"));
			this.label3.Size = (System.Drawing.Size)(resources.GetObject("label3.Size"));
			this.label3.TabIndex = (Int32)(resources.GetObject("label3.TabIndex"));
			this.label3.Text = resources.GetString("label3.Text");
			this.label3.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign"));
			this.label3.Visible = (System.Boolean)(resources.GetObject("label3.Visible"));
			// 
			// groupBoxIcon
			// 
			this.groupBoxIcon.AccessibleDescription = resources.GetString("groupBoxIcon.AccessibleDescription");
			this.groupBoxIcon.AccessibleName = resources.GetString("groupBoxIcon.AccessibleName");
			this.groupBoxIcon.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxIcon.Anchor"));
			this.groupBoxIcon.BackColor = System.Drawing.SystemColors.ControlLight;
			this.groupBoxIcon.BackgroundImage = (System.Drawing.Image)(resources.GetObject("groupBoxIcon.BackgroundImage"));
			this.groupBoxIcon.Controls.Add(this.pictureBox2);
			this.groupBoxIcon.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxIcon.Dock"));
			this.groupBoxIcon.Enabled = (System.Boolean)(resources.GetObject("groupBoxIcon.Enabled"));
			this.groupBoxIcon.Font = (System.Drawing.Font)(resources.GetObject("groupBoxIcon.Font"));
			this.groupBoxIcon.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxIcon.ImeMode"));
			this.groupBoxIcon.Location = (System.Drawing.Point)(resources.GetObject("groupBoxIcon.Location"));
			this.groupBoxIcon.Name = "groupBoxIcon";
			this.groupBoxIcon.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxIcon.RightToLeft"));
			this.groupBoxIcon.Size = (System.Drawing.Size)(resources.GetObject("groupBoxIcon.Size"));
			this.groupBoxIcon.TabIndex = (Int32)(resources.GetObject("groupBoxIcon.TabIndex"));
			this.groupBoxIcon.TabStop = false;
			this.groupBoxIcon.Text = resources.GetString("groupBoxIcon.Text");
			this.groupBoxIcon.Visible = (System.Boolean)(resources.GetObject("groupBoxIcon.Visible"));
			// 
			// pictureBox2
			// 
			this.pictureBox2.AccessibleDescription = resources.GetString("pictureBox2.AccessibleDescription");
			this.pictureBox2.AccessibleName = resources.GetString("pictureBox2.AccessibleName");
			this.pictureBox2.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox2.Anchor"));
			this.pictureBox2.BackColor = System.Drawing.SystemColors.ControlLight;
			this.pictureBox2.BackgroundImage = (System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage"));
			this.pictureBox2.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox2.Dock"));
			this.pictureBox2.Enabled = (System.Boolean)(resources.GetObject("pictureBox2.Enabled"));
			this.pictureBox2.Font = (System.Drawing.Font)(resources.GetObject("pictureBox2.Font"));
			this.pictureBox2.Image = (System.Drawing.Image)(resources.GetObject("pictureBox2.Image"));
			this.pictureBox2.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox2.ImeMode"));
			this.pictureBox2.Location = (System.Drawing.Point)(resources.GetObject("pictureBox2.Location"));
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox2.RightToLeft"));
			this.pictureBox2.Size = (System.Drawing.Size)(resources.GetObject("pictureBox2.Size"));
			this.pictureBox2.SizeMode = (System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox2.SizeMode"));
			this.pictureBox2.TabIndex = (Int32)(resources.GetObject("pictureBox2.TabIndex"));
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Text = resources.GetString("pictureBox2.Text");
			this.pictureBox2.Visible = (System.Boolean)(resources.GetObject("pictureBox2.Visible"));
			// 
			// comboBoxWindow
			// 
			this.comboBoxWindow.AccessibleDescription = resources.GetString("comboBoxWindow.AccessibleDescription");
			this.comboBoxWindow.AccessibleName = resources.GetString("comboBoxWindow.AccessibleName");
			this.comboBoxWindow.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxWindow.Anchor"));
			this.comboBoxWindow.BackColor = System.Drawing.SystemColors.Window;
			this.comboBoxWindow.BackgroundImage = (System.Drawing.Image)(resources.GetObject("comboBoxWindow.BackgroundImage"));
			this.comboBoxWindow.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxWindow.Dock"));
			this.comboBoxWindow.Enabled = (System.Boolean)(resources.GetObject("comboBoxWindow.Enabled"));
			this.comboBoxWindow.Font = (System.Drawing.Font)(resources.GetObject("comboBoxWindow.Font"));
			this.comboBoxWindow.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxWindow.ImeMode"));
			this.comboBoxWindow.IntegralHeight = (System.Boolean)(resources.GetObject("comboBoxWindow.IntegralHeight"));
			this.comboBoxWindow.ItemHeight = (Int32)(resources.GetObject("comboBoxWindow.ItemHeight"));
			this.comboBoxWindow.Items.AddRange(new System.Object[] { resources.GetString("comboBoxWindow.Items"), resources.GetString("comboBoxWindow.Items1"), resources.GetString("comboBoxWindow.Items2")});
			this.comboBoxWindow.Location = (System.Drawing.Point)(resources.GetObject("comboBoxWindow.Location"));
			this.comboBoxWindow.MaxDropDownItems = (Int32)(resources.GetObject("comboBoxWindow.MaxDropDownItems"));
			this.comboBoxWindow.MaxLength = (Int32)(resources.GetObject("comboBoxWindow.MaxLength"));
			this.comboBoxWindow.Name = "comboBoxWindow";
			this.comboBoxWindow.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxWindow.RightToLeft"));
			this.comboBoxWindow.Size = (System.Drawing.Size)(resources.GetObject("comboBoxWindow.Size"));
			this.comboBoxWindow.TabIndex = (Int32)(resources.GetObject("comboBoxWindow.TabIndex"));
			this.comboBoxWindow.Text = resources.GetString("comboBoxWindow.Text");
			this.comboBoxWindow.Visible = (System.Boolean)(resources.GetObject("comboBoxWindow.Visible"));
			// 
			// buttonOK
			// 
			this.buttonOK.AccessibleDescription = resources.GetString("buttonOK.AccessibleDescription");
			this.buttonOK.AccessibleName = resources.GetString("buttonOK.AccessibleName");
			this.buttonOK.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonOK.Anchor"));
			this.buttonOK.BackgroundImage = (System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage"));
			this.buttonOK.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("buttonOK.Dock"));
			this.buttonOK.Enabled = (System.Boolean)(resources.GetObject("buttonOK.Enabled"));
			((System.Windows.Forms.ButtonBase)(this.buttonOK)).FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("buttonOK.FlatStyle"));
			this.buttonOK.Font = (System.Drawing.Font)(resources.GetObject("buttonOK.Font"));
			((System.Windows.Forms.ButtonBase)(this.buttonOK)).Image = (System.Drawing.Image)(resources.GetObject("buttonOK.Image"));
			((System.Windows.Forms.ButtonBase)(this.buttonOK)).ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonOK.ImageAlign"));
			((System.Windows.Forms.ButtonBase)(this.buttonOK)).ImageIndex = (Int32)(resources.GetObject("buttonOK.ImageIndex"));
			((System.Windows.Forms.ButtonBase)(this.buttonOK)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("buttonOK.ImeMode"));
			this.buttonOK.Location = (System.Drawing.Point)(resources.GetObject("buttonOK.Location"));
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("buttonOK.RightToLeft"));
			this.buttonOK.Size = (System.Drawing.Size)(resources.GetObject("buttonOK.Size"));
			this.buttonOK.TabIndex = (Int32)(resources.GetObject("buttonOK.TabIndex"));
			this.buttonOK.Text = resources.GetString("buttonOK.Text");
			((System.Windows.Forms.ButtonBase)(this.buttonOK)).TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonOK.TextAlign"));
			this.buttonOK.Visible = (System.Boolean)(resources.GetObject("buttonOK.Visible"));
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleDescription = resources.GetString("buttonCancel.AccessibleDescription");
			this.buttonCancel.AccessibleName = resources.GetString("buttonCancel.AccessibleName");
			this.buttonCancel.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor"));
			this.buttonCancel.BackgroundImage = (System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage"));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock"));
			this.buttonCancel.Enabled = (System.Boolean)(resources.GetObject("buttonCancel.Enabled"));
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle"));
			this.buttonCancel.Font = (System.Drawing.Font)(resources.GetObject("buttonCancel.Font"));
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).Image = (System.Drawing.Image)(resources.GetObject("buttonCancel.Image"));
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign"));
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).ImageIndex = (Int32)(resources.GetObject("buttonCancel.ImageIndex"));
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode"));
			this.buttonCancel.Location = (System.Drawing.Point)(resources.GetObject("buttonCancel.Location"));
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft"));
			this.buttonCancel.Size = (System.Drawing.Size)(resources.GetObject("buttonCancel.Size"));
			this.buttonCancel.TabIndex = (Int32)(resources.GetObject("buttonCancel.TabIndex"));
			this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign"));
			this.buttonCancel.Visible = (System.Boolean)(resources.GetObject("buttonCancel.Visible"));
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// label7
			// 
			this.label7.AccessibleDescription = resources.GetString("label7.AccessibleDescription");
			this.label7.AccessibleName = resources.GetString("label7.AccessibleName");
			this.label7.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label7.Anchor"));
			this.label7.AutoSize = (System.Boolean)(resources.GetObject("label7.AutoSize"));
			this.label7.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label7.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label7.Dock"));
			this.label7.Enabled = (System.Boolean)(resources.GetObject("label7.Enabled"));
			this.label7.Font = (System.Drawing.Font)(resources.GetObject("label7.Font"));
			this.label7.Image = (System.Drawing.Image)(resources.GetObject("label7.Image"));
			this.label7.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label7.ImageAlign"));
			this.label7.ImageIndex = (Int32)(resources.GetObject("label7.ImageIndex"));
			this.label7.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label7.ImeMode"));
			this.label7.Location = (System.Drawing.Point)(resources.GetObject("label7.Location"));
			this.label7.Name = "label7";
			this.label7.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label7.RightToLeft"));
			this.label7.Size = (System.Drawing.Size)(resources.GetObject("label7.Size"));
			this.label7.TabIndex = (Int32)(resources.GetObject("label7.TabIndex"));
			this.label7.Text = resources.GetString("label7.Text");
			this.label7.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label7.TextAlign"));
			this.label7.Visible = (System.Boolean)(resources.GetObject("label7.Visible"));
			// 
			// label10
			// 
			this.label10.AccessibleDescription = resources.GetString("label10.AccessibleDescription");
			this.label10.AccessibleName = resources.GetString("label10.AccessibleName");
			this.label10.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label10.Anchor"));
			this.label10.AutoSize = (System.Boolean)(resources.GetObject("label10.AutoSize"));
			this.label10.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label10.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label10.Dock"));
			this.label10.Enabled = (System.Boolean)(resources.GetObject("label10.Enabled"));
			this.label10.Font = (System.Drawing.Font)(resources.GetObject("label10.Font"));
			this.label10.Image = (System.Drawing.Image)(resources.GetObject("label10.Image"));
			this.label10.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label10.ImageAlign"));
			this.label10.ImageIndex = (Int32)(resources.GetObject("label10.ImageIndex"));
			this.label10.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label10.ImeMode"));
			this.label10.Location = (System.Drawing.Point)(resources.GetObject("label10.Location"));
			this.label10.Name = "label10";
			this.label10.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label10.RightToLeft"));
			this.label10.Size = (System.Drawing.Size)(resources.GetObject("label10.Size"));
			this.label10.TabIndex = (Int32)(resources.GetObject("label10.TabIndex"));
			this.label10.Text = resources.GetString("label10.Text");
			this.label10.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label10.TextAlign"));
			this.label10.Visible = (System.Boolean)(resources.GetObject("label10.Visible"));
			// 
			// label11
			// 
			this.label11.AccessibleDescription = resources.GetString("label11.AccessibleDescription");
			this.label11.AccessibleName = resources.GetString("label11.AccessibleName");
			this.label11.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label11.Anchor"));
			this.label11.AutoSize = (System.Boolean)(resources.GetObject("label11.AutoSize"));
			this.label11.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label11.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label11.Dock"));
			this.label11.Enabled = (System.Boolean)(resources.GetObject("label11.Enabled"));
			this.label11.Font = (System.Drawing.Font)(resources.GetObject("label11.Font"));
			this.label11.Image = (System.Drawing.Image)(resources.GetObject("label11.Image"));
			this.label11.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label11.ImageAlign"));
			this.label11.ImageIndex = (Int32)(resources.GetObject("label11.ImageIndex"));
			this.label11.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label11.ImeMode"));
			this.label11.Location = (System.Drawing.Point)(resources.GetObject("label11.Location"));
			this.label11.Name = "label11";
			this.label11.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label11.RightToLeft"));
			this.label11.Size = (System.Drawing.Size)(resources.GetObject("label11.Size"));
			this.label11.TabIndex = (Int32)(resources.GetObject("label11.TabIndex"));
			this.label11.Text = resources.GetString("label11.Text");
			this.label11.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label11.TextAlign"));
			this.label11.Visible = (System.Boolean)(resources.GetObject("label11.Visible"));
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor"));
			this.groupBox1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.groupBox1.BackgroundImage = (System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage"));
			this.groupBox1.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock"));
			this.groupBox1.Enabled = (System.Boolean)(resources.GetObject("groupBox1.Enabled"));
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Font = (System.Drawing.Font)(resources.GetObject("groupBox1.Font"));
			this.groupBox1.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode"));
			this.groupBox1.Location = (System.Drawing.Point)(resources.GetObject("groupBox1.Location"));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft"));
			this.groupBox1.Size = (System.Drawing.Size)(resources.GetObject("groupBox1.Size"));
			this.groupBox1.TabIndex = (Int32)(resources.GetObject("groupBox1.TabIndex"));
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.groupBox1.Visible = (System.Boolean)(resources.GetObject("groupBox1.Visible"));
			// 
			// groupBox2
			// 
			this.groupBox2.AccessibleDescription = resources.GetString("groupBox2.AccessibleDescription");
			this.groupBox2.AccessibleName = resources.GetString("groupBox2.AccessibleName");
			this.groupBox2.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox2.Anchor"));
			this.groupBox2.BackgroundImage = (System.Drawing.Image)(resources.GetObject("groupBox2.BackgroundImage"));
			this.groupBox2.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("groupBox2.Dock"));
			this.groupBox2.Enabled = (System.Boolean)(resources.GetObject("groupBox2.Enabled"));
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Font = (System.Drawing.Font)(resources.GetObject("groupBox2.Font"));
			this.groupBox2.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("groupBox2.ImeMode"));
			this.groupBox2.Location = (System.Drawing.Point)(resources.GetObject("groupBox2.Location"));
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox2.RightToLeft"));
			this.groupBox2.Size = (System.Drawing.Size)(resources.GetObject("groupBox2.Size"));
			this.groupBox2.TabIndex = (Int32)(resources.GetObject("groupBox2.TabIndex"));
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = resources.GetString("groupBox2.Text");
			this.groupBox2.Visible = (System.Boolean)(resources.GetObject("groupBox2.Visible"));
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor"));
			this.label1.AutoSize = (System.Boolean)(resources.GetObject("label1.AutoSize"));
			this.label1.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock"));
			this.label1.Enabled = (System.Boolean)(resources.GetObject("label1.Enabled"));
			this.label1.Font = (System.Drawing.Font)(resources.GetObject("label1.Font"));
			this.label1.Image = (System.Drawing.Image)(resources.GetObject("label1.Image"));
			this.label1.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign"));
			this.label1.ImageIndex = (Int32)(resources.GetObject("label1.ImageIndex"));
			this.label1.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode"));
			this.label1.Location = (System.Drawing.Point)(resources.GetObject("label1.Location"));
			this.label1.Name = "label1";
			this.label1.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft"));
			this.label1.Size = (System.Drawing.Size)(resources.GetObject("label1.Size"));
			this.label1.TabIndex = (Int32)(resources.GetObject("label1.TabIndex"));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign"));
			this.label1.Visible = (System.Boolean)(resources.GetObject("label1.Visible"));
			// 
			// label9
			// 
			this.label9.AccessibleDescription = resources.GetString("label9.AccessibleDescription");
			this.label9.AccessibleName = resources.GetString("label9.AccessibleName");
			this.label9.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label9.Anchor"));
			this.label9.AutoSize = (System.Boolean)(resources.GetObject("label9.AutoSize"));
			this.label9.BackColor = System.Drawing.SystemColors.Window;
			this.label9.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label9.Dock"));
			this.label9.Enabled = (System.Boolean)(resources.GetObject("label9.Enabled"));
			this.label9.Font = (System.Drawing.Font)(resources.GetObject("label9.Font"));
			this.label9.Image = (System.Drawing.Image)(resources.GetObject("label9.Image"));
			this.label9.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label9.ImageAlign"));
			this.label9.ImageIndex = (Int32)(resources.GetObject("label9.ImageIndex"));
			this.label9.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label9.ImeMode"));
			this.label9.Location = (System.Drawing.Point)(resources.GetObject("label9.Location"));
			this.label9.Name = "label9";
			this.label9.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label9.RightToLeft"));
			this.label9.Size = (System.Drawing.Size)(resources.GetObject("label9.Size"));
			this.label9.TabIndex = (Int32)(resources.GetObject("label9.TabIndex"));
			this.label9.Text = resources.GetString("label9.Text");
			this.label9.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label9.TextAlign"));
			this.label9.Visible = (System.Boolean)(resources.GetObject("label9.Visible"));
			// 
			// label13
			// 
			this.label13.AccessibleDescription = resources.GetString("label13.AccessibleDescription");
			this.label13.AccessibleName = resources.GetString("label13.AccessibleName");
			this.label13.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label13.Anchor"));
			this.label13.AutoSize = (System.Boolean)(resources.GetObject("label13.AutoSize"));
			this.label13.BackColor = System.Drawing.SystemColors.Window;
			this.label13.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label13.Dock"));
			this.label13.Enabled = (System.Boolean)(resources.GetObject("label13.Enabled"));
			this.label13.Font = (System.Drawing.Font)(resources.GetObject("label13.Font"));
			this.label13.Image = (System.Drawing.Image)(resources.GetObject("label13.Image"));
			this.label13.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label13.ImageAlign"));
			this.label13.ImageIndex = (Int32)(resources.GetObject("label13.ImageIndex"));
			this.label13.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label13.ImeMode"));
			this.label13.Location = (System.Drawing.Point)(resources.GetObject("label13.Location"));
			this.label13.Name = "label13";
			this.label13.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label13.RightToLeft"));
			this.label13.Size = (System.Drawing.Size)(resources.GetObject("label13.Size"));
			this.label13.TabIndex = (Int32)(resources.GetObject("label13.TabIndex"));
			this.label13.Text = resources.GetString("label13.Text");
			this.label13.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label13.TextAlign"));
			this.label13.Visible = (System.Boolean)(resources.GetObject("label13.Visible"));
			// 
			// label14
			// 
			this.label14.AccessibleDescription = resources.GetString("label14.AccessibleDescription");
			this.label14.AccessibleName = resources.GetString("label14.AccessibleName");
			this.label14.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label14.Anchor"));
			this.label14.AutoSize = (System.Boolean)(resources.GetObject("label14.AutoSize"));
			this.label14.BackColor = System.Drawing.SystemColors.Window;
			this.label14.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label14.Dock"));
			this.label14.Enabled = (System.Boolean)(resources.GetObject("label14.Enabled"));
			this.label14.Font = (System.Drawing.Font)(resources.GetObject("label14.Font"));
			this.label14.Image = (System.Drawing.Image)(resources.GetObject("label14.Image"));
			this.label14.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label14.ImageAlign"));
			this.label14.ImageIndex = (Int32)(resources.GetObject("label14.ImageIndex"));
			this.label14.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label14.ImeMode"));
			this.label14.Location = (System.Drawing.Point)(resources.GetObject("label14.Location"));
			this.label14.Name = "label14";
			this.label14.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label14.RightToLeft"));
			this.label14.Size = (System.Drawing.Size)(resources.GetObject("label14.Size"));
			this.label14.TabIndex = (Int32)(resources.GetObject("label14.TabIndex"));
			this.label14.Text = resources.GetString("label14.Text");
			this.label14.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label14.TextAlign"));
			this.label14.Visible = (System.Boolean)(resources.GetObject("label14.Visible"));
			// 
			// label15
			// 
			this.label15.AccessibleDescription = resources.GetString("label15.AccessibleDescription");
			this.label15.AccessibleName = resources.GetString("label15.AccessibleName");
			this.label15.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label15.Anchor"));
			this.label15.AutoSize = (System.Boolean)(resources.GetObject("label15.AutoSize"));
			this.label15.BackColor = System.Drawing.SystemColors.Window;
			this.label15.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label15.Dock"));
			this.label15.Enabled = (System.Boolean)(resources.GetObject("label15.Enabled"));
			this.label15.Font = (System.Drawing.Font)(resources.GetObject("label15.Font"));
			this.label15.Image = (System.Drawing.Image)(resources.GetObject("label15.Image"));
			this.label15.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label15.ImageAlign"));
			this.label15.ImageIndex = (Int32)(resources.GetObject("label15.ImageIndex"));
			this.label15.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label15.ImeMode"));
			this.label15.Location = (System.Drawing.Point)(resources.GetObject("label15.Location"));
			this.label15.Name = "label15";
			this.label15.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label15.RightToLeft"));
			this.label15.Size = (System.Drawing.Size)(resources.GetObject("label15.Size"));
			this.label15.TabIndex = (Int32)(resources.GetObject("label15.TabIndex"));
			this.label15.Text = resources.GetString("label15.Text");
			this.label15.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label15.TextAlign"));
			this.label15.Visible = (System.Boolean)(resources.GetObject("label15.Visible"));
			// 
			// label16
			// 
			this.label16.AccessibleDescription = resources.GetString("label16.AccessibleDescription");
			this.label16.AccessibleName = resources.GetString("label16.AccessibleName");
			this.label16.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label16.Anchor"));
			this.label16.AutoSize = (System.Boolean)(resources.GetObject("label16.AutoSize"));
			this.label16.BackColor = System.Drawing.SystemColors.Window;
			this.label16.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label16.Dock"));
			this.label16.Enabled = (System.Boolean)(resources.GetObject("label16.Enabled"));
			this.label16.Font = (System.Drawing.Font)(resources.GetObject("label16.Font"));
			this.label16.Image = (System.Drawing.Image)(resources.GetObject("label16.Image"));
			this.label16.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label16.ImageAlign"));
			this.label16.ImageIndex = (Int32)(resources.GetObject("label16.ImageIndex"));
			this.label16.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label16.ImeMode"));
			this.label16.Location = (System.Drawing.Point)(resources.GetObject("label16.Location"));
			this.label16.Name = "label16";
			this.label16.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label16.RightToLeft"));
			this.label16.Size = (System.Drawing.Size)(resources.GetObject("label16.Size"));
			this.label16.TabIndex = (Int32)(resources.GetObject("label16.TabIndex"));
			this.label16.Text = resources.GetString("label16.Text");
			this.label16.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label16.TextAlign"));
			this.label16.Visible = (System.Boolean)(resources.GetObject("label16.Visible"));
			// 
			// label17
			// 
			this.label17.AccessibleDescription = resources.GetString("label17.AccessibleDescription");
			this.label17.AccessibleName = resources.GetString("label17.AccessibleName");
			this.label17.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label17.Anchor"));
			this.label17.AutoSize = (System.Boolean)(resources.GetObject("label17.AutoSize"));
			this.label17.BackColor = System.Drawing.SystemColors.Window;
			this.label17.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label17.Dock"));
			this.label17.Enabled = (System.Boolean)(resources.GetObject("label17.Enabled"));
			this.label17.Font = (System.Drawing.Font)(resources.GetObject("label17.Font"));
			this.label17.Image = (System.Drawing.Image)(resources.GetObject("label17.Image"));
			this.label17.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label17.ImageAlign"));
			this.label17.ImageIndex = (Int32)(resources.GetObject("label17.ImageIndex"));
			this.label17.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label17.ImeMode"));
			this.label17.Location = (System.Drawing.Point)(resources.GetObject("label17.Location"));
			this.label17.Name = "label17";
			this.label17.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label17.RightToLeft"));
			this.label17.Size = (System.Drawing.Size)(resources.GetObject("label17.Size"));
			this.label17.TabIndex = (Int32)(resources.GetObject("label17.TabIndex"));
			this.label17.Text = resources.GetString("label17.Text");
			this.label17.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label17.TextAlign"));
			this.label17.Visible = (System.Boolean)(resources.GetObject("label17.Visible"));
			// 
			// Shortcut_NewCL
			// 
			this.AcceptButton = this.buttonOK;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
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
			this.Enabled = (System.Boolean)(resources.GetObject("$this.Enabled"));
			this.Font = (System.Drawing.Font)(resources.GetObject("$this.Font"));
			((System.Windows.Forms.Form)(this)).Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
			this.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode"));
			((System.Windows.Forms.Form)(this)).Location = (System.Drawing.Point)(resources.GetObject("$this.Location"));
			((System.Windows.Forms.Form)(this)).MaximizeBox = false;
			((System.Windows.Forms.Form)(this)).MaximumSize = (System.Drawing.Size)(resources.GetObject("$this.MaximumSize"));
			((System.Windows.Forms.Form)(this)).MinimizeBox = false;
			((System.Windows.Forms.Form)(this)).MinimumSize = (System.Drawing.Size)(resources.GetObject("$this.MinimumSize"));
			this.Name = "Shortcut_NewCL";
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
			// The picker receives the owning form and the key "ProgramMenuFolder".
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
			// Setting None keeps this form open when it is shown modally, because any other result
			// would close it.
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
					// The preview always loads image index 0. A load failure is swallowed, but
					// iconFileName is still kept and is used by OK.
					pictureBox2.Image = T_Icon.GetImageFromFile(iconFileName, 0);
				}
				catch
				{}
			}
			this.DialogResult = DialogResult.None;
		}
		
		private void buttonOK_Click(System.Object sender, System.EventArgs e)
		{
			// The checks run in order: name, then target file, then destination. The first failure
			// shows a message and returns, so the dialog stays open and no row is added.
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
			// Still null here when the typed path matches no Directory entry.
			if (destinationDirKey == null)
			{
				System.Windows.Forms.MessageBox.Show("Please select a valid distination directory.");
				return ;
			}

			T_Shortcut shortcutTable = (T_Shortcut) thisForm.getTable("Shortcut");
			T_Component componentTable = (T_Component) thisForm.getTable("Component");
			T_Property propertyTable = (T_Property) thisForm.getTable("Property");
			newRow = shortcutTable.NewRow();
			// The row key is derived from the shortcut name through CreateKeyValue.
			newRow["Shortcut"] = shortcutTable.CreateKeyValue(textBoxName.Text);
			newRow["Directory_"] = destinationDirKey;
			newRow["Name"] = textBoxName.Text;
			// The target text goes into a new Property row. Target stores that key in brackets, so
			// if CreateKeyValue returned "SHORTCUT1", Target would be "[SHORTCUT1]".
			System.String targetKey = propertyTable.CreateKeyValue("SHORTCUT");
			{
				propertyTable.Rows.Add(new System.Object[] { targetKey, textBoxTargetFile.Text });
			}
			
			newRow["Target"] = "[" + targetKey + "]";
			// The destination key is passed both as the component's directory and as its second
			// argument.
			newRow["Component_"] = componentTable.CreateNewComponent(thisForm, destinationDirKey, destinationDirKey, null, T_Component.CompKeyValue.fileKey, null);

			if (textBoxArguments != null)
				newRow["Arguments"] = textBoxArguments.Text;
			if (textBoxDescription != null)
				newRow["Description"] = textBoxDescription.Text;

			// The Icon_ and IconIndex columns are set only when an icon file was chosen, and
			// IconIndex is then written as DBNull.
			if (!System.String.IsNullOrEmpty(iconFileName))
			{
				T_Icon iconTable = (T_Icon) thisForm.getTable("Icon");
				System.String iconKey = iconTable.CreateNewIcon(iconFileName);
				newRow["Icon_"] = iconKey;
				newRow["IconIndex"] = System.DBNull.Value;
			}

			// Maps the list position to ShowCmd: 0 gives 1, 1 gives 3 and 2 gives 7. No selection
			// (-1) or any other index falls back to 1.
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

			// Only the browse button sets workingDirKey, so a folder typed into the box alone
			// leaves WkDir unset.
			if (workingDirKey != null)
				newRow["WkDir"] = workingDirKey;

			// The row is added only after every column has been filled in.
			shortcutTable.Rows.Add(newRow);

			// Callers check for OK before they read GetNewRow.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		
		/// <summary>
		/// Public method to retrieve the new row
		/// </summary>
		/// <returns>The new DataRow created from the dialog box</returns>
		public System.Data.DataRow GetNewRow()
		{
			// Stays null until OK has passed every check, so it is still null after Cancel.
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
		/// <summary>
		/// Supplies every table through getTable and is owner of the child dialogs; it is set only
		/// by the constructor.
		/// </summary>
		private Form1 thisForm;
		
		public Shortcut_NewCL(Form1 form1)
		{
			// The controls must exist before the combo box selection below is set.
			this.InitializeComponent();
			
			thisForm = form1;
			
			// Starts on the first window mode, so ShowCmd defaults to case 0 unless the user
			// changes it.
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
