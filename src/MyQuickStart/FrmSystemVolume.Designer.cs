namespace MyQuickStart
{
    partial class FrmSystemVolume
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            CSharpWin.TrackBarColorTable trackBarColorTable1 = new CSharpWin.TrackBarColorTable();
            this.tbMaster = new CSharpWin.TrackBarEx();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cBMaster = new ColorBar.ColorBar();
            this.cBLeft = new ColorBar.ColorBar();
            this.cBRight = new ColorBar.ColorBar();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.lblIsMute = new System.Windows.Forms.Label();
            this.lblMasterValue = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tbMaster)).BeginInit();
            this.SuspendLayout();
            // 
            // tbMaster
            // 
            this.tbMaster.ColorTable = trackBarColorTable1;
            this.tbMaster.Location = new System.Drawing.Point(42, 18);
            this.tbMaster.Maximum = 100;
            this.tbMaster.Name = "tbMaster";
            this.tbMaster.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tbMaster.Size = new System.Drawing.Size(45, 147);
            this.tbMaster.SmallChange = 2;
            this.tbMaster.TabIndex = 0;
            this.tbMaster.TickFrequency = 5;
            this.tbMaster.Scroll += new System.EventHandler(this.tbMaster_Scroll);
            this.tbMaster.ValueChanged += new System.EventHandler(this.tbMaster_ValueChanged);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label4.Location = new System.Drawing.Point(86, 111);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "Right Peak";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label3.Location = new System.Drawing.Point(86, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "Left Peak";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label2.Location = new System.Drawing.Point(86, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "Master Peak";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label1.Location = new System.Drawing.Point(21, 164);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "Master Volume";
            // 
            // cBMaster
            // 
            this.cBMaster.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cBMaster.ColorList = null;
            this.cBMaster.HeightThickness = 0.2F;
            this.cBMaster.Location = new System.Drawing.Point(162, 60);
            this.cBMaster.Maximum = 100;
            this.cBMaster.Minimum = 0;
            this.cBMaster.Name = "cBMaster";
            this.cBMaster.Orientation = ColorBar.ColorBar.enumOrientation.Horizontal;
            this.cBMaster.Reversed = false;
            this.cBMaster.Size = new System.Drawing.Size(160, 12);
            this.cBMaster.Smoothness = 0;
            this.cBMaster.Style = ColorBar.ColorBar.BarStyle.Block;
            this.cBMaster.TabIndex = 11;
            this.cBMaster.Value = 0;
            this.cBMaster.WidthThickness = 0.2F;
            // 
            // cBLeft
            // 
            this.cBLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cBLeft.ColorList = null;
            this.cBLeft.HeightThickness = 0.2F;
            this.cBLeft.Location = new System.Drawing.Point(162, 85);
            this.cBLeft.Maximum = 100;
            this.cBLeft.Minimum = 0;
            this.cBLeft.Name = "cBLeft";
            this.cBLeft.Orientation = ColorBar.ColorBar.enumOrientation.Horizontal;
            this.cBLeft.Reversed = false;
            this.cBLeft.Size = new System.Drawing.Size(160, 12);
            this.cBLeft.Smoothness = 0;
            this.cBLeft.Style = ColorBar.ColorBar.BarStyle.Block;
            this.cBLeft.TabIndex = 12;
            this.cBLeft.Value = 0;
            this.cBLeft.WidthThickness = 0.2F;
            // 
            // cBRight
            // 
            this.cBRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cBRight.ColorList = null;
            this.cBRight.HeightThickness = 0.2F;
            this.cBRight.Location = new System.Drawing.Point(162, 111);
            this.cBRight.Maximum = 100;
            this.cBRight.Minimum = 0;
            this.cBRight.Name = "cBRight";
            this.cBRight.Orientation = ColorBar.ColorBar.enumOrientation.Horizontal;
            this.cBRight.Reversed = false;
            this.cBRight.Size = new System.Drawing.Size(160, 12);
            this.cBRight.Smoothness = 0;
            this.cBRight.Style = ColorBar.ColorBar.BarStyle.Block;
            this.cBRight.TabIndex = 13;
            this.cBRight.Value = 0;
            this.cBRight.WidthThickness = 0.2F;
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // lblIsMute
            // 
            this.lblIsMute.AutoSize = true;
            this.lblIsMute.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIsMute.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblIsMute.Location = new System.Drawing.Point(159, 149);
            this.lblIsMute.Name = "lblIsMute";
            this.lblIsMute.Size = new System.Drawing.Size(62, 16);
            this.lblIsMute.TabIndex = 14;
            this.lblIsMute.Text = "label5";
            // 
            // lblMasterValue
            // 
            this.lblMasterValue.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMasterValue.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblMasterValue.Location = new System.Drawing.Point(34, 9);
            this.lblMasterValue.Name = "lblMasterValue";
            this.lblMasterValue.Size = new System.Drawing.Size(38, 14);
            this.lblMasterValue.TabIndex = 15;
            this.lblMasterValue.Text = "100";
            this.lblMasterValue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FrmSystemVolume
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(331, 182);
            this.Controls.Add(this.lblMasterValue);
            this.Controls.Add(this.lblIsMute);
            this.Controls.Add(this.cBRight);
            this.Controls.Add(this.cBLeft);
            this.Controls.Add(this.cBMaster);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbMaster);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSystemVolume";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmSystemVolume";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmSystemVolume_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.tbMaster)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CSharpWin.TrackBarEx tbMaster;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private ColorBar.ColorBar cBMaster;
        private ColorBar.ColorBar cBLeft;
        private ColorBar.ColorBar cBRight;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Label lblIsMute;
        private System.Windows.Forms.Label lblMasterValue;
    }
}
