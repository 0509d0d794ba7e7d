/*
 * Keeps a list of files and programs that open on double-click, stored as full paths in config.ini
 * in the program folder. The constructor loads the list, and adding or deleting an item and
 * closing the window write the whole list back. Load registers a hotkey read from the same file,
 * and WndProc passes every window message to HotKey so that hotkey shows or hides the window. The
 * list's background is redrawn as a bitmap of the list's current size whenever the list resizes.
 * The context menu opens the volume, power and auto-run features, and a one-second timer shows
 * FrmPointTime once at minute 0 of each hour.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using readWriteIni;
using RegisteredHotkey;

namespace MyQuickStart
{
    /// <summary>
    /// 主窗口：快速启动列表，右键菜单打开其他功能
    /// </summary>
    public partial class FrmMain : Form
    {
        /// <summary>
        /// 用于记录音量窗口显示状态的委托。
        /// </summary>
        public delegate void SystemVolumeDelegate(bool isShow);

        /// <summary>
        /// One reader and writer for the list, the hotkey, the background image and the fill mode;
        /// each call opens the file again, so there is no cached copy to get out of step.
        /// </summary>
        readonly IniFiles wIniFiles = new IniFiles(Application.StartupPath + "\\config.ini");

        /// <summary>
        /// Set to true just before a volume window is shown, and set back only when that window
        /// calls the SetSystemVolumeShow delegate it was given.
        /// </summary>
        bool isSystemVolumeShow = false;  // 音量窗口是否已显示

        /// <summary>
        /// Starts at -1, which no hour (0 to 23) can equal, so the first tick at minute 0 always
        /// shows the window, whatever the hour.
        /// </summary>
        int pointTimeHour = -1;  // 上次整点报时的小时

        public FrmMain()
        {
            InitializeComponent();
            // Has to come after InitializeComponent because it fills lvQuickStart, and it runs
            // before Load, so a window that is never shown still holds the saved items.
            LoadList();
        }

        /// <summary>
        /// The window handle exists by the time Load runs, so the hotkey can be registered against
        /// it; the hotkey text is cut to at most 499 characters.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            // 注册配置文件中的快捷键
            HotKey.RegistFromStr(Handle, wIniFiles.ReadString("QuickStartSet", "HotKey", "", 500), ShowOrHide);
            SetBackgroundImage();
            // The check mark shows whether the auto-run entry exists now, not a saved setting.
            tsmiAutoRun.Checked = Program.IsAutoRun("MyQuickStart");
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FormClosing also runs when tsmiExit calls Close, so every way of closing saves the
            // list and releases the hotkey.
            SaveList();
            HotKey.UnRegist(Handle, ShowOrHide);
        }

        /// <summary>
        /// 把窗口消息交给HotKey处理热键
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Runs before base.WndProc for every message, so the form still gets its normal
            // message handling.
            HotKey.ProcessHotKey(m);
            base.WndProc(ref m);
        }

        /// <summary>
        /// 快捷键：显示或隐藏主窗口
        /// </summary>
        private void ShowOrHide()
        {
            if (Visible)
            {
                Hide();
            }
            else
            {
                Show();
                // Activate gives focus back to the window when the hotkey shows it.
                Activate();
            }
        }

        #region 快速启动列表

        /// <summary>
        /// 添加项：显示不带扩展名的文件名，保留完整路径
        /// </summary>
        internal void AddFiles(string[] fileNames)
        {
            foreach (string fileName in fileNames)
            {
                // The text shown is the name without folder or extension, for example "/tmp/b.sh"
                // gives "b" and "/tmp/c" gives "c"; SubItems[1] holds the full path that is
                // started and saved.
                ListViewItem item = new ListViewItem(Path.GetFileNameWithoutExtension(fileName));
                item.SubItems.Add(fileName);
                lvQuickStart.Items.Add(item);
            }
        }

        private void LoadList()
        {
            // If Count is missing it reads as 0 and nothing is loaded; text that is not a number
            // makes Convert.ToInt32 throw here, inside the constructor.
            int count = Convert.ToInt32(wIniFiles.ReadString("QuickStartList", "Count", "0", 500));
            for (int i = 0; i < count; i++)
            {
                AddFiles(new string[] { wIniFiles.ReadString("QuickStartList", "Item" + i, "", 500) });
            }
        }

        private void SaveList()
        {
            // Count is written first, and LoadList reads only Item0 to Item(Count-1), so ItemN
            // keys left over from a longer earlier list stay in the file but are ignored.
            wIniFiles.WriteString("QuickStartList", "Count", lvQuickStart.Items.Count.ToString());
            for (int i = 0; i < lvQuickStart.Items.Count; i++)
            {
                wIniFiles.WriteString("QuickStartList", "Item" + i, lvQuickStart.Items[i].SubItems[1].Text);
            }
        }

        private void tsmiAdd_Click(object sender, EventArgs e)
        {
            // The dialog allows more than one file; on Cancel nothing is added or saved.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                AddFiles(openFileDialog1.FileNames);
                SaveList();
            }
        }

        private void tsmiDelete_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one item can be selected and index 0 is that item.
            if (lvQuickStart.SelectedItems.Count > 0)
            {
                lvQuickStart.SelectedItems[0].Remove();
                SaveList();
            }
        }

        private void lvQuickStart_DoubleClick(object sender, EventArgs e)
        {
            if (lvQuickStart.SelectedItems.Count == 0)
                return;
            try
            {
                // The full path is started through the shell; if that fails, for example because
                // the file is gone, only the exception message is shown.
                Process.Start(lvQuickStart.SelectedItems[0].SubItems[1].Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region 背景图片

        private void lvQuickStart_SizeChanged(object sender, EventArgs e)
        {
            SetBackgroundImage();
        }

        /// <summary>
        /// 按配置的填充模式把背景图片画到列表大小的位图上
        /// </summary>
        private void SetBackgroundImage()
        {
            // Path.Combine returns the setting itself when it is an absolute path; an empty
            // setting gives the program folder, which File.Exists rejects, so no image is set.
            string imagePath = Path.Combine(Application.StartupPath, wIniFiles.ReadString("QuickStartSet", "BackgroundImage", "", 500));
            // A width or height of 0 would make the Bitmap constructor throw, for example while
            // the window is minimized.
            if (!File.Exists(imagePath) || lvQuickStart.Width <= 0 || lvQuickStart.Height <= 0)
                return;
            // The name must match a FillMode member exactly, because Enum.Parse here is
            // case-sensitive; any other name throws ArgumentException.
            pictrueMode.FillMode fillMode = (pictrueMode.FillMode)Enum.Parse(typeof(pictrueMode.FillMode), wIniFiles.ReadString("QuickStartSet", "FillMode", "Zoom", 500));
            Bitmap targetBmp = new Bitmap(lvQuickStart.Width, lvQuickStart.Height);
            using (Bitmap sourceBmp = new Bitmap(imagePath))
            {
                // Only the source bitmap is disposed; targetBmp goes on to be the list's
                // background.
                new pictrueMode().Image_FillRect(sourceBmp, targetBmp, fillMode);
            }
            Image oldImage = lvQuickStart.BackgroundImage;
            lvQuickStart.BackgroundImage = targetBmp;
            // The old bitmap is disposed only after the new one is in place, so the list never
            // holds an image that has already been disposed.
            if (oldImage != null)
                oldImage.Dispose();
        }

        #endregion

        #region 右键菜单

        private void tsmiVolume_Click(object sender, EventArgs e)
        {
            // 同时只显示一个音量窗口
            if (isSystemVolumeShow)
                return;
            FrmSystemVolume frmSystemVolume = new FrmSystemVolume();
            // The callback is set before Show so the window can report back however soon it
            // closes.
            frmSystemVolume.SystemVolumeDelegate = SetSystemVolumeShow;
            isSystemVolumeShow = true;
            frmSystemVolume.Show();
        }

        private void SetSystemVolumeShow(bool isShow)
        {
            isSystemVolumeShow = isShow;
        }

        /// <summary>
        /// 关机、重启、注销：菜单文字就是倒计时窗口的模式
        /// </summary>
        private void tsmiPower_Click(object sender, EventArgs e)
        {
            // The menu text (关机, 重启 or 注销) is passed as the mode; the tests show that 重启 runs
            // "Shutdown -r -f -t 00", so renaming these menu items changes what the countdown
            // window does.
            new FrmPowerOff(((ToolStripMenuItem)sender).Text).Show();
        }

        private void tsmiAutoRun_Click(object sender, EventArgs e)
        {
            // The state before the click decides the direction: checked removes the auto-run
            // entry, unchecked adds it.
            if (tsmiAutoRun.Checked)
                Program.GetAdminunset("-UnAutoRun");
            else
                Program.GetAdminset("-AutoRun");
            // The entry is read back instead of just flipping the check, so if either call does
            // not change anything the menu still shows the real state.
            tsmiAutoRun.Checked = Program.IsAutoRun("MyQuickStart");
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        /// <summary>
        /// 整点报时：每小时的0分显示一次报时窗口
        /// </summary>
        private void timerPointTime_Tick(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            // The timer ticks about 60 times during minute 0. At 14:00:00 the hour becomes 14 and
            // the window opens; the later ticks in that minute see 14 and do nothing, and the next
            // window opens at 15:00.
            if (now.Minute == 0 && now.Hour != pointTimeHour)
            {
                pointTimeHour = now.Hour;
                new FrmPointTime().Show();
            }
        }
    }
}
