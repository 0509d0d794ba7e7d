/*
 * Counts down 30 seconds before shutting down, restarting or logging off, with the action named by
 * the mode string passed to the constructor. The Load handler starts a worker thread that pushes
 * each second's progress and label text to the UI through Invoke and calls DoNow at the end. The
 * Do Now button calls DoNow at once, and Cancel interrupts the worker, waits for it and closes the
 * form.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace MyQuickStart
{
    public class FrmPowerOff : Form
    {
        #region DllImport

        private const uint SC_MOVE = 0xF010;
        private const uint SC_CLOSE = 0xF060;
        private const uint MF_BYCOMMAND = 0x00000000;
        private const uint MF_GRAYED = 0x00000001;
        private const uint MF_DISABLED = 0x00000002;

        [DllImport("user32.dll")]
        
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool bRevert);

        [DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint uPosition, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);


        
        #endregion
        /// <summary>
        /// Removing Move from the window menu and greying out Close stops the dialog from being
        /// moved or closed through that menu.
        /// </summary>
        public FrmPowerOff(string mode)
        {
            InitializeComponent();
            mode_ = mode;
            IntPtr hmenu = GetSystemMenu(Handle, false);
            if (hmenu != IntPtr.Zero)
            {
                DeleteMenu(hmenu, SC_MOVE, MF_BYCOMMAND);
                EnableMenuItem(hmenu, SC_CLOSE, MF_GRAYED | MF_DISABLED);
            }
        }
        RunCmd.Cmd cmd = new RunCmd.Cmd();
        string mode_;
        CountdownDeleGate countdownDele; //定义倒计时委托对象
        Thread thTime;//定义执行倒计时线程对象
        void FrmPowerOff_Load(object sender, EventArgs e)
        {
            prgCountDown.Maximum = 30;

            thTime = new Thread(() =>
            {
                try
                {
                    // Runs 31 steps, with i from 0 to 30, so the label goes from 30 seconds left
                    // down to 0 and the bar, whose Maximum is 30, fills exactly; DoNow fires on
                    // the last step, after that step's update.
                    for (int i = 0; i <= 30; i++)
                    {
                        countdownDele += () =>
                        {
                            prgCountDown.Value = i;//进度条值
                            lblCountDown.Text = string.Format("剩余{0}秒，系统将会[{1}]", 30 - i, mode_);
                            Text = lblCountDown.Text;
                        };
                        // Invoke runs the UI update on the form's thread and blocks the worker
                        // until it finishes.
                        Invoke(countdownDele);//调用委托
                        if (i == 30)
                        {
                            DoNow();
                        }
                        Thread.Sleep(1000);//毫秒，1秒钟
                    }
                }
                catch (Exception ex)
                {
                    // Interrupting the worker from Cancel makes Thread.Sleep throw
                    // ThreadInterruptedException, which lands here and ends the loop.
                    Debug.Print(ex.Message);
                }
            });
            thTime.Start();
        }

        /// <summary>
        /// 强行注销、关机
        /// </summary>
        private void DoNow()
        {
            // The mode strings 关机, 重启 and 注销 map to ShutDown, Restart and LogOff; any other mode
            // does nothing.
            switch (mode_)
            {
                case "关机":
                    ShutDown();
                    break;
                case "重启":
                    Restart();
                    break;
                case "注销":
                    LogOff();
                    break;
            }
        }
        void ShutDown()
        {

            // Both commands go to cmd.RunCmd with the program folder. In the first, -s shuts down,
            // -f forces open programs closed, -t 00 removes the delay and -hybrid prepares fast
            // startup; a plain shutdown request follows it.
            cmd.RunCmd("Shutdown -s -f -t 00 -hybrid", Application.StartupPath);
            cmd.RunCmd("Shutdown -s -t 00", Application.StartupPath);
        }
        void Restart()
        {
            // -r restarts the system instead of shutting it down.
            cmd.RunCmd("Shutdown -r -f -t 00", Application.StartupPath);
        }
        void LogOff()
        {
            cmd.RunCmd("LogOff", Application.StartupPath);
        }
      
        /// <summary>
        /// Acts at once without stopping the countdown thread.
        /// </summary>
        private void btnDoNow_Click(object sender, EventArgs e)
        {
              DoNow();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            
            if (null != thTime && thTime.IsAlive)
            {
                thTime.Interrupt();//中断线程
                thTime.Join();
                GC.Collect();//强制垃圾回收
            }
            this.Close();
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ProgressBar prgCountDown;
        private System.Windows.Forms.Label lblCountDown;
        private System.Windows.Forms.Button btnDoNow;
        private System.Windows.Forms.Button btnCancel;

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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPowerOff));
            this.prgCountDown = new System.Windows.Forms.ProgressBar();
            this.lblCountDown = new System.Windows.Forms.Label();
            this.btnDoNow = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // prgCountDown
            // 
            this.prgCountDown.Location = new System.Drawing.Point(13, 20);
            this.prgCountDown.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.prgCountDown.Name = "prgCountDown";
            this.prgCountDown.Size = new System.Drawing.Size(540, 31);
            this.prgCountDown.TabIndex = 0;
            // 
            // lblCountDown
            // 
            this.lblCountDown.AutoSize = true;
            this.lblCountDown.Location = new System.Drawing.Point(13, 56);
            this.lblCountDown.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCountDown.Name = "lblCountDown";
            this.lblCountDown.Size = new System.Drawing.Size(65, 20);
            this.lblCountDown.TabIndex = 1;
            this.lblCountDown.Text = "剩余时间";
            // 
            // btnDoNow
            // 
            this.btnDoNow.Location = new System.Drawing.Point(115, 95);
            this.btnDoNow.Name = "btnDoNow";
            this.btnDoNow.Size = new System.Drawing.Size(117, 33);
            this.btnDoNow.TabIndex = 2;
            this.btnDoNow.Text = "立即执行";
            this.btnDoNow.UseVisualStyleBackColor = true;
            this.btnDoNow.Click += new System.EventHandler(this.btnDoNow_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(318, 95);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(117, 33);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmPowerOff
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(566, 140);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDoNow);
            this.Controls.Add(this.lblCountDown);
            this.Controls.Add(this.prgCountDown);
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.Name = "FrmPowerOff";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmPowerOff";
            this.Load += new System.EventHandler(this.FrmPowerOff_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private delegate void CountdownDeleGate();//声明倒计时委托类型
        #endregion
    }
}
