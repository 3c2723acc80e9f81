namespace MainPage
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
            if (disposing && (components != null))
            {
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
            this.deviceList = new System.Windows.Forms.ListBox();
            this.refreshButton = new System.Windows.Forms.Button();
            this.fileLabel = new System.Windows.Forms.Label();
            this.fileTextBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.chipLabel = new System.Windows.Forms.Label();
            this.chipComboBox = new System.Windows.Forms.ComboBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordComboBox = new System.Windows.Forms.ComboBox();
            this.updateButton = new System.Windows.Forms.Button();
            this.updateProgressBar = new System.Windows.Forms.ProgressBar();
            this.statusLabel = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // deviceList
            // 
            this.deviceList.FormattingEnabled = true;
            this.deviceList.HorizontalScrollbar = true;
            this.deviceList.Location = new System.Drawing.Point(12, 12);
            this.deviceList.Name = "deviceList";
            this.deviceList.Size = new System.Drawing.Size(760, 160);
            this.deviceList.TabIndex = 0;
            // 
            // refreshButton
            // 
            this.refreshButton.Location = new System.Drawing.Point(12, 180);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(90, 25);
            this.refreshButton.TabIndex = 1;
            this.refreshButton.Text = "Refresh";
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // fileLabel
            // 
            this.fileLabel.Location = new System.Drawing.Point(12, 220);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Size = new System.Drawing.Size(90, 20);
            this.fileLabel.TabIndex = 2;
            this.fileLabel.Text = "Firmware file:";
            // 
            // fileTextBox
            // 
            this.fileTextBox.Location = new System.Drawing.Point(110, 217);
            this.fileTextBox.Name = "fileTextBox";
            this.fileTextBox.Size = new System.Drawing.Size(564, 20);
            this.fileTextBox.TabIndex = 3;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(682, 215);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(90, 25);
            this.browseButton.TabIndex = 4;
            this.browseButton.Text = "Browse...";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // chipLabel
            // 
            this.chipLabel.Location = new System.Drawing.Point(12, 253);
            this.chipLabel.Name = "chipLabel";
            this.chipLabel.Size = new System.Drawing.Size(90, 20);
            this.chipLabel.TabIndex = 5;
            this.chipLabel.Text = "Chip name:";
            // 
            // chipComboBox
            // 
            this.chipComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.chipComboBox.Location = new System.Drawing.Point(110, 250);
            this.chipComboBox.Name = "chipComboBox";
            this.chipComboBox.Size = new System.Drawing.Size(150, 21);
            this.chipComboBox.TabIndex = 6;
            // 
            // passwordLabel
            // 
            this.passwordLabel.Location = new System.Drawing.Point(280, 253);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(70, 20);
            this.passwordLabel.TabIndex = 7;
            this.passwordLabel.Text = "Password:";
            // 
            // passwordComboBox
            // 
            this.passwordComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.passwordComboBox.Location = new System.Drawing.Point(355, 250);
            this.passwordComboBox.Name = "passwordComboBox";
            this.passwordComboBox.Size = new System.Drawing.Size(150, 21);
            this.passwordComboBox.TabIndex = 8;
            // 
            // updateButton
            // 
            this.updateButton.Location = new System.Drawing.Point(12, 285);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(90, 25);
            this.updateButton.TabIndex = 9;
            this.updateButton.Text = "Update";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
            // 
            // updateProgressBar
            // 
            this.updateProgressBar.Location = new System.Drawing.Point(110, 286);
            this.updateProgressBar.Name = "updateProgressBar";
            this.updateProgressBar.Size = new System.Drawing.Size(662, 23);
            this.updateProgressBar.TabIndex = 10;
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(12, 325);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(760, 20);
            this.statusLabel.TabIndex = 11;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "SN8 files (*.sn8)|*.sn8|All files (*.*)|*.*";
            this.openFileDialog.Title = "Firmware file";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 355);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.updateProgressBar);
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.passwordComboBox);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.chipComboBox);
            this.Controls.Add(this.chipLabel);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.fileTextBox);
            this.Controls.Add(this.fileLabel);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.deviceList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "Mouse Firmware Update";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.ListBox deviceList;
        internal System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.Label fileLabel;
        internal System.Windows.Forms.TextBox fileTextBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.Label chipLabel;
        internal System.Windows.Forms.ComboBox chipComboBox;
        private System.Windows.Forms.Label passwordLabel;
        internal System.Windows.Forms.ComboBox passwordComboBox;
        internal System.Windows.Forms.Button updateButton;
        internal System.Windows.Forms.ProgressBar updateProgressBar;
        internal System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
