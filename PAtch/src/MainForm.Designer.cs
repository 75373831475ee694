using ExtendedHelpProvider;

namespace PAtch
{
	partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Label label2;
			System.Windows.Forms.Label label3;
			System.Windows.Forms.GroupBox groupBox1;
			System.Windows.Forms.Label label1;
			System.Windows.Forms.Label label4;
			System.Windows.Forms.Label label5;
			System.Windows.Forms.ToolTip toolTip_index;
			System.Windows.Forms.Button Help_button1;
			System.Windows.Forms.Button Help_button2;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.subFolders_option = new System.Windows.Forms.CheckBox();
			this.folder_mode = new System.Windows.Forms.RadioButton();
			this.singleFile_mode = new System.Windows.Forms.RadioButton();
			this.Source_label = new System.Windows.Forms.Label();
			this.File2Patch_name = new System.Windows.Forms.TextBox();
			this.File2Patch_button = new System.Windows.Forms.Button();
			this.openFileDialog_files = new System.Windows.Forms.OpenFileDialog();
			this.Data2Find_button = new System.Windows.Forms.Button();
			this.Replacement_name = new System.Windows.Forms.TextBox();
			this.Replacement_button = new System.Windows.Forms.Button();
			this.Data2Find_name = new System.Windows.Forms.TextBox();
			this.ChosenFolder = new System.Windows.Forms.TextBox();
			this.Folder_button = new System.Windows.Forms.Button();
			this.currentFile_number = new System.Windows.Forms.Label();
			this.Occurrence_display = new System.Windows.Forms.Label();
			this.folderBrowserDialog_source = new System.Windows.Forms.FolderBrowserDialog();
			this.Run_button = new System.Windows.Forms.Button();
			this.patchJob = new System.ComponentModel.BackgroundWorker();
			this.Stop_button = new System.Windows.Forms.Button();
			this.patch_progressBar = new System.Windows.Forms.ProgressBar();
			this.localhelpProvider = new ExtendedHelpProvider.HelpProvider2();
			label2 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			groupBox1 = new System.Windows.Forms.GroupBox();
			label1 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			toolTip_index = new System.Windows.Forms.ToolTip(this.components);
			Help_button1 = new System.Windows.Forms.Button();
			Help_button2 = new System.Windows.Forms.Button();
			groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(13, 141);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(83, 13);
			label2.TabIndex = 3;
			label2.Text = "Data to replace:";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(13, 170);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(97, 13);
			label3.TabIndex = 6;
			label3.Text = "Replacement data:";
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(this.subFolders_option);
			groupBox1.Controls.Add(this.folder_mode);
			groupBox1.Controls.Add(this.singleFile_mode);
			this.localhelpProvider.SetHelpKeyword(groupBox1, "Program_Mode_options.html");
			this.localhelpProvider.SetHelpNavigator(groupBox1, System.Windows.Forms.HelpNavigator.Topic);
			this.localhelpProvider.SetHelpString(groupBox1, "");
			groupBox1.Location = new System.Drawing.Point(13, 13);
			groupBox1.Name = "groupBox1";
			this.localhelpProvider.SetShowHelp(groupBox1, true);
			groupBox1.Size = new System.Drawing.Size(365, 49);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "Mode";
			// 
			// subFolders_option
			// 
			this.subFolders_option.AutoSize = true;
			this.subFolders_option.Enabled = false;
			this.localhelpProvider.SetHelpKeyword(this.subFolders_option, "");
			this.localhelpProvider.SetHelpString(this.subFolders_option, "");
			this.subFolders_option.Location = new System.Drawing.Point(213, 21);
			this.subFolders_option.Name = "subFolders_option";
			this.localhelpProvider.SetShowHelp(this.subFolders_option, false);
			this.subFolders_option.Size = new System.Drawing.Size(137, 17);
			this.subFolders_option.TabIndex = 2;
			this.subFolders_option.Text = "patch also in subfolders";
			this.subFolders_option.UseVisualStyleBackColor = true;
			this.subFolders_option.CheckedChanged += new System.EventHandler(this.subFolders_option_CheckedChanged);
			// 
			// folder_mode
			// 
			this.folder_mode.AutoSize = true;
			this.localhelpProvider.SetHelpString(this.folder_mode, "");
			this.folder_mode.Location = new System.Drawing.Point(84, 20);
			this.folder_mode.Name = "folder_mode";
			this.localhelpProvider.SetShowHelp(this.folder_mode, false);
			this.folder_mode.Size = new System.Drawing.Size(51, 17);
			this.folder_mode.TabIndex = 1;
			this.folder_mode.Text = "folder";
			this.folder_mode.UseVisualStyleBackColor = true;
			// 
			// singleFile_mode
			// 
			this.singleFile_mode.AutoSize = true;
			this.singleFile_mode.Checked = true;
			this.localhelpProvider.SetHelpString(this.singleFile_mode, "");
			this.singleFile_mode.Location = new System.Drawing.Point(9, 20);
			this.singleFile_mode.Name = "singleFile_mode";
			this.localhelpProvider.SetShowHelp(this.singleFile_mode, false);
			this.singleFile_mode.Size = new System.Drawing.Size(68, 17);
			this.singleFile_mode.TabIndex = 0;
			this.singleFile_mode.TabStop = true;
			this.singleFile_mode.Text = "single file";
			this.singleFile_mode.UseVisualStyleBackColor = true;
			this.singleFile_mode.CheckedChanged += new System.EventHandler(this.singleFile_mode_CheckedChanged);
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(13, 81);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(39, 13);
			label1.TabIndex = 10;
			label1.Text = "Folder:";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(13, 211);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(26, 13);
			label4.TabIndex = 14;
			label4.Text = "File:";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(113, 211);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(66, 13);
			label5.TabIndex = 16;
			label5.Text = "Occurrence:";
			// 
			// Help_button1
			// 
			Help_button1.Image = global::PAtch.Properties.Resources.hlpBtn;
			Help_button1.Location = new System.Drawing.Point(391, 27);
			Help_button1.Name = "Help_button1";
			this.localhelpProvider.SetShowHelp(Help_button1, true);
			Help_button1.Size = new System.Drawing.Size(32, 28);
			Help_button1.TabIndex = 11;
			toolTip_index.SetToolTip(Help_button1, "help index");
			Help_button1.UseVisualStyleBackColor = true;
			Help_button1.Click += new System.EventHandler(this.Help_button1_Click);
			// 
			// Help_button2
			// 
			Help_button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			Help_button2.Image = global::PAtch.Properties.Resources.ctxHlpBtn;
			Help_button2.Location = new System.Drawing.Point(423, 27);
			Help_button2.Name = "Help_button2";
			Help_button2.Size = new System.Drawing.Size(32, 28);
			Help_button2.TabIndex = 12;
			toolTip_index.SetToolTip(Help_button2, "switch to context sensitive help mode");
			Help_button2.UseVisualStyleBackColor = true;
			Help_button2.Click += new System.EventHandler(this.Help_button2_Click);
			// 
			// Source_label
			// 
			this.Source_label.AutoSize = true;
			this.Source_label.Location = new System.Drawing.Point(13, 111);
			this.Source_label.Name = "Source_label";
			this.Source_label.Size = new System.Drawing.Size(68, 13);
			this.Source_label.TabIndex = 1;
			this.Source_label.Text = "File to patch:";
			// 
			// File2Patch_name
			// 
			this.File2Patch_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.localhelpProvider.SetHelpKeyword(this.File2Patch_name, "File_to_patch_text_box.html");
			this.localhelpProvider.SetHelpNavigator(this.File2Patch_name, System.Windows.Forms.HelpNavigator.Topic);
			this.File2Patch_name.Location = new System.Drawing.Point(113, 108);
			this.File2Patch_name.Name = "File2Patch_name";
			this.File2Patch_name.ReadOnly = true;
			this.localhelpProvider.SetShowHelp(this.File2Patch_name, true);
			this.File2Patch_name.Size = new System.Drawing.Size(265, 20);
			this.File2Patch_name.TabIndex = 3;
			// 
			// File2Patch_button
			// 
			this.localhelpProvider.SetHelpString(this.File2Patch_button, "choose the file to patch");
			this.File2Patch_button.Location = new System.Drawing.Point(384, 105);
			this.File2Patch_button.Name = "File2Patch_button";
			this.localhelpProvider.SetShowHelp(this.File2Patch_button, true);
			this.File2Patch_button.Size = new System.Drawing.Size(75, 23);
			this.File2Patch_button.TabIndex = 4;
			this.File2Patch_button.Text = "Choose...";
			this.File2Patch_button.UseVisualStyleBackColor = true;
			this.File2Patch_button.Click += new System.EventHandler(this.File2Patch_button_Click);
			// 
			// Data2Find_button
			// 
			this.localhelpProvider.SetHelpString(this.Data2Find_button, "choose the file holding the data to find and replace");
			this.Data2Find_button.Location = new System.Drawing.Point(384, 136);
			this.Data2Find_button.Name = "Data2Find_button";
			this.localhelpProvider.SetShowHelp(this.Data2Find_button, true);
			this.Data2Find_button.Size = new System.Drawing.Size(75, 23);
			this.Data2Find_button.TabIndex = 6;
			this.Data2Find_button.Text = "Choose...";
			this.Data2Find_button.UseVisualStyleBackColor = true;
			this.Data2Find_button.Click += new System.EventHandler(this.Data2Find_button_Click);
			// 
			// Replacement_name
			// 
			this.Replacement_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.localhelpProvider.SetHelpString(this.Replacement_name, "file holding the replacement data");
			this.Replacement_name.Location = new System.Drawing.Point(113, 168);
			this.Replacement_name.Name = "Replacement_name";
			this.Replacement_name.ReadOnly = true;
			this.localhelpProvider.SetShowHelp(this.Replacement_name, true);
			this.Replacement_name.Size = new System.Drawing.Size(265, 20);
			this.Replacement_name.TabIndex = 7;
			// 
			// Replacement_button
			// 
			this.localhelpProvider.SetHelpString(this.Replacement_button, "choose the file holding the replacement data");
			this.Replacement_button.Location = new System.Drawing.Point(384, 165);
			this.Replacement_button.Name = "Replacement_button";
			this.localhelpProvider.SetShowHelp(this.Replacement_button, true);
			this.Replacement_button.Size = new System.Drawing.Size(75, 23);
			this.Replacement_button.TabIndex = 8;
			this.Replacement_button.Text = "Choose...";
			this.Replacement_button.UseVisualStyleBackColor = true;
			this.Replacement_button.Click += new System.EventHandler(this.Replacement_button_Click);
			// 
			// Data2Find_name
			// 
			this.Data2Find_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.localhelpProvider.SetHelpString(this.Data2Find_name, "file holding the data to find and replace");
			this.Data2Find_name.Location = new System.Drawing.Point(113, 138);
			this.Data2Find_name.Name = "Data2Find_name";
			this.Data2Find_name.ReadOnly = true;
			this.localhelpProvider.SetShowHelp(this.Data2Find_name, true);
			this.Data2Find_name.Size = new System.Drawing.Size(265, 20);
			this.Data2Find_name.TabIndex = 5;
			// 
			// ChosenFolder
			// 
			this.ChosenFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.localhelpProvider.SetHelpKeyword(this.ChosenFolder, "");
			this.localhelpProvider.SetHelpString(this.ChosenFolder, "folder holding the file(s) to patch");
			this.ChosenFolder.Location = new System.Drawing.Point(113, 78);
			this.ChosenFolder.Name = "ChosenFolder";
			this.ChosenFolder.ReadOnly = true;
			this.localhelpProvider.SetShowHelp(this.ChosenFolder, true);
			this.ChosenFolder.Size = new System.Drawing.Size(265, 20);
			this.ChosenFolder.TabIndex = 1;
			// 
			// Folder_button
			// 
			this.Folder_button.Enabled = false;
			this.localhelpProvider.SetHelpString(this.Folder_button, "choose the folder where to look for the files to patch");
			this.Folder_button.Location = new System.Drawing.Point(384, 75);
			this.Folder_button.Name = "Folder_button";
			this.localhelpProvider.SetShowHelp(this.Folder_button, true);
			this.Folder_button.Size = new System.Drawing.Size(75, 23);
			this.Folder_button.TabIndex = 2;
			this.Folder_button.Text = "Choose...";
			this.Folder_button.UseVisualStyleBackColor = true;
			this.Folder_button.Click += new System.EventHandler(this.Folder_button_Click);
			// 
			// currentFile_number
			// 
			this.currentFile_number.AutoSize = true;
			this.currentFile_number.ForeColor = System.Drawing.Color.Blue;
			this.localhelpProvider.SetHelpString(this.currentFile_number, "number of processed files ");
			this.currentFile_number.Location = new System.Drawing.Point(48, 211);
			this.currentFile_number.MinimumSize = new System.Drawing.Size(40, 13);
			this.currentFile_number.Name = "currentFile_number";
			this.localhelpProvider.SetShowHelp(this.currentFile_number, true);
			this.currentFile_number.Size = new System.Drawing.Size(40, 13);
			this.currentFile_number.TabIndex = 15;
			this.currentFile_number.Text = "1";
			// 
			// Occurrence_display
			// 
			this.Occurrence_display.AutoSize = true;
			this.Occurrence_display.ForeColor = System.Drawing.Color.Blue;
			this.localhelpProvider.SetHelpKeyword(this.Occurrence_display, "Occurrences.html");
			this.localhelpProvider.SetHelpNavigator(this.Occurrence_display, System.Windows.Forms.HelpNavigator.Topic);
			this.Occurrence_display.Location = new System.Drawing.Point(185, 211);
			this.Occurrence_display.MinimumSize = new System.Drawing.Size(100, 13);
			this.Occurrence_display.Name = "Occurrence_display";
			this.localhelpProvider.SetShowHelp(this.Occurrence_display, true);
			this.Occurrence_display.Size = new System.Drawing.Size(100, 13);
			this.Occurrence_display.TabIndex = 17;
			this.Occurrence_display.Text = "0";
			// 
			// folderBrowserDialog_source
			// 
			this.folderBrowserDialog_source.Description = "Source folder";
			this.folderBrowserDialog_source.ShowNewFolderButton = false;
			// 
			// Run_button
			// 
			this.Run_button.Enabled = false;
			this.localhelpProvider.SetHelpString(this.Run_button, "start patching");
			this.Run_button.Location = new System.Drawing.Point(384, 206);
			this.Run_button.Name = "Run_button";
			this.localhelpProvider.SetShowHelp(this.Run_button, true);
			this.Run_button.Size = new System.Drawing.Size(75, 23);
			this.Run_button.TabIndex = 9;
			this.Run_button.Text = "Run";
			this.Run_button.UseVisualStyleBackColor = true;
			this.Run_button.Click += new System.EventHandler(this.Run_button_Click);
			// 
			// patchJob
			// 
			this.patchJob.WorkerReportsProgress = true;
			this.patchJob.WorkerSupportsCancellation = true;
			this.patchJob.DoWork += new System.ComponentModel.DoWorkEventHandler(this.patchJob_DoWork);
			this.patchJob.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.patchJob_RunWorkerCompleted);
			this.patchJob.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.patchJob_ProgressChanged);
			// 
			// Stop_button
			// 
			this.Stop_button.Enabled = false;
			this.localhelpProvider.SetHelpString(this.Stop_button, "stop the patching operation in progress");
			this.Stop_button.Location = new System.Drawing.Point(384, 236);
			this.Stop_button.Name = "Stop_button";
			this.localhelpProvider.SetShowHelp(this.Stop_button, true);
			this.Stop_button.Size = new System.Drawing.Size(75, 23);
			this.Stop_button.TabIndex = 10;
			this.Stop_button.Text = "Stop";
			this.Stop_button.UseVisualStyleBackColor = true;
			this.Stop_button.Click += new System.EventHandler(this.Stop_button_Click);
			// 
			// patch_progressBar
			// 
			this.patch_progressBar.Location = new System.Drawing.Point(16, 235);
			this.patch_progressBar.Name = "patch_progressBar";
			this.patch_progressBar.Size = new System.Drawing.Size(362, 23);
			this.patch_progressBar.TabIndex = 20;
			// 
			// localhelpProvider
			// 
			this.localhelpProvider.HelpNamespace = "PAtch.chm";
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(474, 270);
			this.Controls.Add(Help_button1);
			this.Controls.Add(Help_button2);
			this.Controls.Add(this.patch_progressBar);
			this.Controls.Add(this.Stop_button);
			this.Controls.Add(this.Run_button);
			this.Controls.Add(this.Occurrence_display);
			this.Controls.Add(label5);
			this.Controls.Add(this.currentFile_number);
			this.Controls.Add(label4);
			this.Controls.Add(this.Folder_button);
			this.Controls.Add(this.ChosenFolder);
			this.Controls.Add(this.Data2Find_name);
			this.Controls.Add(label1);
			this.Controls.Add(groupBox1);
			this.Controls.Add(this.Replacement_button);
			this.Controls.Add(this.Replacement_name);
			this.Controls.Add(label3);
			this.Controls.Add(this.Data2Find_button);
			this.Controls.Add(label2);
			this.Controls.Add(this.File2Patch_button);
			this.Controls.Add(this.Source_label);
			this.Controls.Add(this.File2Patch_name);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.Text = "PAtch";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TextBox File2Patch_name;
		private System.Windows.Forms.Button File2Patch_button;
		private System.Windows.Forms.OpenFileDialog openFileDialog_files;
		private System.Windows.Forms.Button Data2Find_button;
		private System.Windows.Forms.TextBox Replacement_name;
		private System.Windows.Forms.Button Replacement_button;
		private System.Windows.Forms.RadioButton folder_mode;
		private System.Windows.Forms.RadioButton singleFile_mode;
		private System.Windows.Forms.Label Source_label;
		private System.Windows.Forms.CheckBox subFolders_option;
		private System.Windows.Forms.TextBox Data2Find_name;
		private System.Windows.Forms.TextBox ChosenFolder;
		private System.Windows.Forms.Button Folder_button;
		private System.Windows.Forms.Label currentFile_number;
		private System.Windows.Forms.Label Occurrence_display;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog_source;
		private System.Windows.Forms.Button Run_button;
		private System.ComponentModel.BackgroundWorker patchJob;
		private System.Windows.Forms.Button Stop_button;
		private System.Windows.Forms.ProgressBar patch_progressBar;
		private ExtendedHelpProvider.HelpProvider2 localhelpProvider;
	}
}
