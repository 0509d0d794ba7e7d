namespace MyQuickStart
{
    partial class FrmMain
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lvQuickStart = new Gui.DoubleBufferListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colPath = new System.Windows.Forms.ColumnHeader();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiVolume = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShutDown = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRestart = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLogOff = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAutoRun = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timerPointTime = new System.Windows.Forms.Timer(this.components);
            this.cmsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvQuickStart
            // 
            this.lvQuickStart.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colPath});
            this.lvQuickStart.ContextMenuStrip = this.cmsMain;
            this.lvQuickStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvQuickStart.Location = new System.Drawing.Point(0, 0);
            this.lvQuickStart.MultiSelect = false;
            this.lvQuickStart.Name = "lvQuickStart";
            this.lvQuickStart.Size = new System.Drawing.Size(384, 361);
            this.lvQuickStart.TabIndex = 0;
            this.lvQuickStart.UseCompatibleStateImageBehavior = false;
            this.lvQuickStart.View = System.Windows.Forms.View.Details;
            this.lvQuickStart.DoubleClick += new System.EventHandler(this.lvQuickStart_DoubleClick);
            this.lvQuickStart.SizeChanged += new System.EventHandler(this.lvQuickStart_SizeChanged);
            // 
            // colName
            // 
            this.colName.Text = "名称";
            this.colName.Width = 120;
            // 
            // colPath
            // 
            this.colPath.Text = "路径";
            this.colPath.Width = 240;
            // 
            // cmsMain
            // 
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAdd,
            this.tsmiDelete,
            this.toolStripSeparator1,
            this.tsmiVolume,
            this.tsmiShutDown,
            this.tsmiRestart,
            this.tsmiLogOff,
            this.toolStripSeparator2,
            this.tsmiAutoRun,
            this.tsmiExit});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(125, 208);
            // 
            // tsmiAdd
            // 
            this.tsmiAdd.Name = "tsmiAdd";
            this.tsmiAdd.Size = new System.Drawing.Size(124, 22);
            this.tsmiAdd.Text = "添加";
            this.tsmiAdd.Click += new System.EventHandler(this.tsmiAdd_Click);
            // 
            // tsmiDelete
            // 
            this.tsmiDelete.Name = "tsmiDelete";
            this.tsmiDelete.Size = new System.Drawing.Size(124, 22);
            this.tsmiDelete.Text = "删除";
            this.tsmiDelete.Click += new System.EventHandler(this.tsmiDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(121, 6);
            // 
            // tsmiVolume
            // 
            this.tsmiVolume.Name = "tsmiVolume";
            this.tsmiVolume.Size = new System.Drawing.Size(124, 22);
            this.tsmiVolume.Text = "音量";
            this.tsmiVolume.Click += new System.EventHandler(this.tsmiVolume_Click);
            // 
            // tsmiShutDown
            // 
            this.tsmiShutDown.Name = "tsmiShutDown";
            this.tsmiShutDown.Size = new System.Drawing.Size(124, 22);
            this.tsmiShutDown.Text = "关机";
            this.tsmiShutDown.Click += new System.EventHandler(this.tsmiPower_Click);
            // 
            // tsmiRestart
            // 
            this.tsmiRestart.Name = "tsmiRestart";
            this.tsmiRestart.Size = new System.Drawing.Size(124, 22);
            this.tsmiRestart.Text = "重启";
            this.tsmiRestart.Click += new System.EventHandler(this.tsmiPower_Click);
            // 
            // tsmiLogOff
            // 
            this.tsmiLogOff.Name = "tsmiLogOff";
            this.tsmiLogOff.Size = new System.Drawing.Size(124, 22);
            this.tsmiLogOff.Text = "注销";
            this.tsmiLogOff.Click += new System.EventHandler(this.tsmiPower_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(121, 6);
            // 
            // tsmiAutoRun
            // 
            this.tsmiAutoRun.Name = "tsmiAutoRun";
            this.tsmiAutoRun.Size = new System.Drawing.Size(124, 22);
            this.tsmiAutoRun.Text = "开机启动";
            this.tsmiAutoRun.Click += new System.EventHandler(this.tsmiAutoRun_Click);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(124, 22);
            this.tsmiExit.Text = "退出";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Title = "添加程序或文件";
            // 
            // timerPointTime
            // 
            this.timerPointTime.Enabled = true;
            this.timerPointTime.Interval = 1000;
            this.timerPointTime.Tick += new System.EventHandler(this.timerPointTime_Tick);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 361);
            this.Controls.Add(this.lvQuickStart);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "快速启动";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.cmsMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Gui.DoubleBufferListView lvQuickStart;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colPath;
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmiDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiVolume;
        private System.Windows.Forms.ToolStripMenuItem tsmiShutDown;
        private System.Windows.Forms.ToolStripMenuItem tsmiRestart;
        private System.Windows.Forms.ToolStripMenuItem tsmiLogOff;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiAutoRun;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Timer timerPointTime;
    }
}
