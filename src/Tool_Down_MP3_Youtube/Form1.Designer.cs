namespace DownloadMP3Youtube
{
    partial class frmMain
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.lblLinkYoutube = new DevComponents.DotNetBar.LabelX();
            this.txtLink = new System.Windows.Forms.TextBox();
            this.btnDownload = new DevComponents.DotNetBar.ButtonX();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.picQR = new System.Windows.Forms.PictureBox();
            this.chkThoiGian = new System.Windows.Forms.CheckBox();
            this.lblTu = new DevComponents.DotNetBar.LabelX();
            this.txtTu = new System.Windows.Forms.MaskedTextBox();
            this.txtDen = new System.Windows.Forms.MaskedTextBox();
            this.lblDen = new DevComponents.DotNetBar.LabelX();
            this.btnGet = new DevComponents.DotNetBar.ButtonX();
            this.lblTrangThai = new DevComponents.DotNetBar.LabelX();
            this.lblTrangThai1 = new DevComponents.DotNetBar.LabelX();
            this.timerConvert = new System.Windows.Forms.Timer(this.components);
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.rad128Kbps = new System.Windows.Forms.RadioButton();
            this.rad192Kbps = new System.Windows.Forms.RadioButton();
            this.rad320Kbps = new System.Windows.Forms.RadioButton();
            this.rad256Kbps = new System.Windows.Forms.RadioButton();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.pnTime = new System.Windows.Forms.Panel();
            this.progressBarLoading = new System.Windows.Forms.ProgressBar();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picQR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.pnTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLinkYoutube
            // 
            // 
            // 
            // 
            this.lblLinkYoutube.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLinkYoutube.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLinkYoutube.Location = new System.Drawing.Point(25, 26);
            this.lblLinkYoutube.Margin = new System.Windows.Forms.Padding(4);
            this.lblLinkYoutube.Name = "lblLinkYoutube";
            this.lblLinkYoutube.Size = new System.Drawing.Size(100, 28);
            this.lblLinkYoutube.TabIndex = 0;
            this.lblLinkYoutube.Text = "Link Youtube :";
            // 
            // txtLink
            // 
            this.txtLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLink.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.txtLink.Location = new System.Drawing.Point(132, 29);
            this.txtLink.Name = "txtLink";
            this.txtLink.Size = new System.Drawing.Size(376, 23);
            this.txtLink.TabIndex = 1;
            // 
            // btnDownload
            // 
            this.btnDownload.AccessibleRole = System.Windows.Forms.AccessibleRole.SplitButton;
            this.btnDownload.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDownload.Location = new System.Drawing.Point(262, 199);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
            this.btnDownload.Size = new System.Drawing.Size(138, 43);
            this.btnDownload.SplitButton = true;
            this.btnDownload.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDownload.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1});
            this.btnDownload.TabIndex = 3;
            this.btnDownload.Text = "Download";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // buttonItem1
            // 
            this.buttonItem1.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem1.Icon")));
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.Text = "Download Với IDM";
            this.buttonItem1.Click += new System.EventHandler(this.buttonItem1_Click);
            // 
            // picQR
            // 
            this.picQR.Location = new System.Drawing.Point(9, 166);
            this.picQR.Name = "picQR";
            this.picQR.Size = new System.Drawing.Size(115, 115);
            this.picQR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picQR.TabIndex = 4;
            this.picQR.TabStop = false;
            // 
            // chkThoiGian
            // 
            this.chkThoiGian.AutoSize = true;
            this.chkThoiGian.Location = new System.Drawing.Point(25, 72);
            this.chkThoiGian.Name = "chkThoiGian";
            this.chkThoiGian.Size = new System.Drawing.Size(86, 21);
            this.chkThoiGian.TabIndex = 5;
            this.chkThoiGian.Text = "Thời gian";
            this.chkThoiGian.UseVisualStyleBackColor = true;
            this.chkThoiGian.CheckedChanged += new System.EventHandler(this.chkThoiGian_CheckedChanged);
            // 
            // lblTu
            // 
            this.lblTu.AutoSize = true;
            // 
            // 
            // 
            this.lblTu.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTu.Location = new System.Drawing.Point(25, 14);
            this.lblTu.Name = "lblTu";
            this.lblTu.Size = new System.Drawing.Size(25, 18);
            this.lblTu.TabIndex = 6;
            this.lblTu.Text = "Từ :";
            // 
            // txtTu
            // 
            this.txtTu.Location = new System.Drawing.Point(56, 12);
            this.txtTu.Mask = "00:00:00";
            this.txtTu.Name = "txtTu";
            this.txtTu.Size = new System.Drawing.Size(100, 23);
            this.txtTu.TabIndex = 7;
            this.txtTu.Text = "000000";
            this.txtTu.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtDen
            // 
            this.txtDen.Location = new System.Drawing.Point(214, 12);
            this.txtDen.Mask = "00:00:00";
            this.txtDen.Name = "txtDen";
            this.txtDen.PromptChar = '-';
            this.txtDen.Size = new System.Drawing.Size(100, 23);
            this.txtDen.TabIndex = 8;
            this.txtDen.Text = "000000";
            this.txtDen.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblDen
            // 
            this.lblDen.AutoSize = true;
            // 
            // 
            // 
            this.lblDen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDen.Location = new System.Drawing.Point(174, 14);
            this.lblDen.Name = "lblDen";
            this.lblDen.Size = new System.Drawing.Size(34, 18);
            this.lblDen.TabIndex = 9;
            this.lblDen.Text = "Đến :";
            // 
            // btnGet
            // 
            this.btnGet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnGet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnGet.Location = new System.Drawing.Point(526, 29);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new System.Drawing.Size(64, 23);
            this.btnGet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnGet.TabIndex = 2;
            this.btnGet.Text = "Get";
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            // 
            // lblTrangThai
            // 
            // 
            // 
            // 
            this.lblTrangThai.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTrangThai.Location = new System.Drawing.Point(422, 253);
            this.lblTrangThai.Name = "lblTrangThai";
            this.lblTrangThai.Size = new System.Drawing.Size(75, 23);
            this.lblTrangThai.TabIndex = 11;
            this.lblTrangThai.Text = "Trạng Thái :";
            // 
            // lblTrangThai1
            // 
            // 
            // 
            // 
            this.lblTrangThai1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTrangThai1.Location = new System.Drawing.Point(491, 253);
            this.lblTrangThai1.Name = "lblTrangThai1";
            this.lblTrangThai1.Size = new System.Drawing.Size(109, 23);
            this.lblTrangThai1.TabIndex = 12;
            // 
            // timerConvert
            // 
            this.timerConvert.Interval = 1000;
            this.timerConvert.Tick += new System.EventHandler(this.timerConvert_Tick);
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(25, 114);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 14;
            this.labelX1.Text = "Chất lượng :";
            // 
            // rad128Kbps
            // 
            this.rad128Kbps.AutoSize = true;
            this.rad128Kbps.Checked = true;
            this.rad128Kbps.Location = new System.Drawing.Point(132, 114);
            this.rad128Kbps.Name = "rad128Kbps";
            this.rad128Kbps.Size = new System.Drawing.Size(86, 21);
            this.rad128Kbps.TabIndex = 15;
            this.rad128Kbps.TabStop = true;
            this.rad128Kbps.Text = "128 Kbps";
            this.rad128Kbps.UseVisualStyleBackColor = true;
            // 
            // rad192Kbps
            // 
            this.rad192Kbps.AutoSize = true;
            this.rad192Kbps.Location = new System.Drawing.Point(251, 114);
            this.rad192Kbps.Name = "rad192Kbps";
            this.rad192Kbps.Size = new System.Drawing.Size(86, 21);
            this.rad192Kbps.TabIndex = 15;
            this.rad192Kbps.Text = "192 Kbps";
            this.rad192Kbps.UseVisualStyleBackColor = true;
            // 
            // rad320Kbps
            // 
            this.rad320Kbps.AutoSize = true;
            this.rad320Kbps.Location = new System.Drawing.Point(489, 114);
            this.rad320Kbps.Name = "rad320Kbps";
            this.rad320Kbps.Size = new System.Drawing.Size(82, 21);
            this.rad320Kbps.TabIndex = 15;
            this.rad320Kbps.Text = "320Kbps";
            this.rad320Kbps.UseVisualStyleBackColor = true;
            // 
            // rad256Kbps
            // 
            this.rad256Kbps.AutoSize = true;
            this.rad256Kbps.Location = new System.Drawing.Point(370, 116);
            this.rad256Kbps.Name = "rad256Kbps";
            this.rad256Kbps.Size = new System.Drawing.Size(86, 21);
            this.rad256Kbps.TabIndex = 15;
            this.rad256Kbps.Text = "256 Kbps";
            this.rad256Kbps.UseVisualStyleBackColor = true;
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // pnTime
            // 
            this.pnTime.Controls.Add(this.txtDen);
            this.pnTime.Controls.Add(this.lblTu);
            this.pnTime.Controls.Add(this.txtTu);
            this.pnTime.Controls.Add(this.lblDen);
            this.pnTime.Location = new System.Drawing.Point(132, 58);
            this.pnTime.Name = "pnTime";
            this.pnTime.Size = new System.Drawing.Size(376, 50);
            this.pnTime.TabIndex = 17;
            // 
            // progressBarLoading
            // 
            this.progressBarLoading.Location = new System.Drawing.Point(262, 258);
            this.progressBarLoading.Name = "progressBarLoading";
            this.progressBarLoading.Size = new System.Drawing.Size(138, 18);
            this.progressBarLoading.Step = 1;
            this.progressBarLoading.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarLoading.TabIndex = 18;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 297);
            this.Controls.Add(this.progressBarLoading);
            this.Controls.Add(this.pnTime);
            this.Controls.Add(this.rad256Kbps);
            this.Controls.Add(this.rad320Kbps);
            this.Controls.Add(this.rad192Kbps);
            this.Controls.Add(this.rad128Kbps);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.lblTrangThai1);
            this.Controls.Add(this.lblTrangThai);
            this.Controls.Add(this.chkThoiGian);
            this.Controls.Add(this.picQR);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnGet);
            this.Controls.Add(this.txtLink);
            this.Controls.Add(this.lblLinkYoutube);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Get MP3 Youtube";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Click += new System.EventHandler(this.frmMain_Click);
            ((System.ComponentModel.ISupportInitialize)(this.picQR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.pnTime.ResumeLayout(false);
            this.pnTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.LabelX lblLinkYoutube;
        private System.Windows.Forms.TextBox txtLink;
        private DevComponents.DotNetBar.ButtonX btnDownload;
        private System.Windows.Forms.PictureBox picQR;
        private System.Windows.Forms.CheckBox chkThoiGian;
        private DevComponents.DotNetBar.LabelX lblTu;
        private System.Windows.Forms.MaskedTextBox txtTu;
        private System.Windows.Forms.MaskedTextBox txtDen;
        private DevComponents.DotNetBar.LabelX lblDen;
        private DevComponents.DotNetBar.ButtonX btnGet;
        private DevComponents.DotNetBar.LabelX lblTrangThai;
        private DevComponents.DotNetBar.LabelX lblTrangThai1;
        private System.Windows.Forms.Timer timerConvert;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.RadioButton rad128Kbps;
        private System.Windows.Forms.RadioButton rad192Kbps;
        private System.Windows.Forms.RadioButton rad320Kbps;
        private System.Windows.Forms.RadioButton rad256Kbps;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private System.Windows.Forms.Panel pnTime;
        private System.Windows.Forms.ProgressBar progressBarLoading;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
