namespace Intel.SoftwareManager.DataProvider.IRC.ProductActivation
{
    partial class ProductActivationForm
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
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelProductName = new System.Windows.Forms.Label();
            this.textBoxSerialNumber = new System.Windows.Forms.TextBox();
            this.linkLabelHowToFindSerialNumber = new Intel.SoftwareManager.DataProvider.IRC.Controls.LinkLabelEx();
            this.labelDescription = new System.Windows.Forms.Label();
            this.buttonMain = new Intel.SoftwareManager.DataProvider.IRC.Controls.ButtonEx();
            this.buttonCancel = new Intel.SoftwareManager.DataProvider.IRC.Controls.ButtonEx();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxIcon.TabIndex = 0;
            this.pictureBoxIcon.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(52, 12);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(380, 32);
            this.labelTitle.TabIndex = 1;
            // 
            // labelProductName
            // 
            this.labelProductName.Location = new System.Drawing.Point(12, 52);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new System.Drawing.Size(420, 20);
            this.labelProductName.TabIndex = 2;
            // 
            // textBoxSerialNumber
            // 
            this.textBoxSerialNumber.Location = new System.Drawing.Point(12, 76);
            this.textBoxSerialNumber.Name = "textBoxSerialNumber";
            this.textBoxSerialNumber.Size = new System.Drawing.Size(420, 20);
            this.textBoxSerialNumber.TabIndex = 3;
            // 
            // linkLabelHowToFindSerialNumber
            // 
            this.linkLabelHowToFindSerialNumber.AutoSize = true;
            this.linkLabelHowToFindSerialNumber.Location = new System.Drawing.Point(12, 100);
            this.linkLabelHowToFindSerialNumber.Name = "linkLabelHowToFindSerialNumber";
            this.linkLabelHowToFindSerialNumber.Size = new System.Drawing.Size(160, 13);
            this.linkLabelHowToFindSerialNumber.TabIndex = 4;
            this.linkLabelHowToFindSerialNumber.TabStop = true;
            this.linkLabelHowToFindSerialNumber.Text = "How to find my serial number?";
            this.linkLabelHowToFindSerialNumber.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelHowToFindSerialNumberLinkClicked);
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new System.Drawing.Point(12, 120);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(420, 48);
            this.labelDescription.TabIndex = 5;
            // 
            // buttonMain
            // 
            this.buttonMain.ActiveButton = true;
            this.buttonMain.Location = new System.Drawing.Point(252, 176);
            this.buttonMain.Name = "buttonMain";
            this.buttonMain.Size = new System.Drawing.Size(88, 26);
            this.buttonMain.TabIndex = 6;
            this.buttonMain.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonMain.Click += new System.EventHandler(this.ButtonMainClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(344, 176);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(88, 26);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancelClick);
            // 
            // ProductActivationForm
            // 
            this.AcceptButton = this.buttonMain;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Intel.SoftwareManager.DataProvider.IRC.Controls.Palette.BackgroundColor;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(444, 214);
            this.Controls.Add(this.pictureBoxIcon);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelProductName);
            this.Controls.Add(this.textBoxSerialNumber);
            this.Controls.Add(this.linkLabelHowToFindSerialNumber);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.buttonMain);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProductActivationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxIcon;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelProductName;
        private System.Windows.Forms.TextBox textBoxSerialNumber;
        private Intel.SoftwareManager.DataProvider.IRC.Controls.LinkLabelEx linkLabelHowToFindSerialNumber;
        private System.Windows.Forms.Label labelDescription;
        private Intel.SoftwareManager.DataProvider.IRC.Controls.ButtonEx buttonMain;
        private Intel.SoftwareManager.DataProvider.IRC.Controls.ButtonEx buttonCancel;
    }
}
