/*
 * Shows a small borderless, click-through clock in the bottom-right corner of the primary screen
 * each time it loads. When it loads on the hour, it also plays an hourly chime or a spoken hour,
 * as chosen by settings in config.ini. OnLoad drives the sequence: it makes the window layered and
 * transparent to the mouse, then calls TimePlayer, which uses TimeSection to decide whether the
 * hour falls in a quiet period and otherwise picks a sound file in PlayTimeSound and hands it to
 * playSound. The form then slides in, and a background thread waits fifteen seconds before fading
 * it out and closing it on the UI thread. OnPaint draws the current HH:mm with a one-pixel outline
 * whenever the window repaints.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace MyQuickStart
{
	/// <summary>
	/// 整点报时窗口。
	/// </summary>
	public class FrmPointTime : Form
	{
        #region DllImport

        /// <summary>
        /// Flags for AnimateWindow; each is a single distinct bit, so OnLoad can combine them with
        /// + as well as with |.
        /// </summary>
        private const int AW_HOR_POSITIVE = 1;
        private const int AW_HOR_NEGATIVE = 2;
        private const int AW_VER_POSITIVE = 4;
        private const int AW_VER_NEGATIVE = 8;
        private const int AW_CENTER = 16;
        private const int AW_HIDE = 65536;
        private const int AW_ACTIVE = 131072;
        private const int AW_SLIDE = 262144;
        private const int AW_BLEND = 524288;
        public const int WS_EX_WINDOWEDGE = 256;
        public const int WS_EX_CLIENTEDGE = 512;
        public const int WS_EX_TOOLWINDOW = 128;
        public const int WS_EX_TOPMOST = 8;
        public const int WS_EX_OVERLAPPEDWINDOW = 768;
        public const int WS_EX_PALETTEWINDOW = 392;
        public const int WS_EX_DLGMODALFRAME = 1;
        public const int WS_EX_NOPARENTNOTIFY = 4;
        public const int WS_EX_TRANSPARENT = 32;
        public const int WS_EX_MDICHILD = 64;
        public const int WS_EX_CONTEXTHELP = 1024;
        public const int WS_EX_RIGHT = 4096;
        public const int WS_EX_RTLREADING = 8192;
        public const int WS_EX_LEFTSCROLLBAR = 16384;
        public const int WS_EX_CONTROLPARENT = 65536;
        public const int WS_EX_STATICEDGE = 131072;
        public const int WS_EX_APPWINDOW = 262144;
        public const int WS_EX_LAYERED = 524288;
        public const int WS_EX_NOINHERITLAYOUT = 1048576;
        public const int WS_EX_LAYOUTRTL = 4194304;
        public const int WS_EX_NOACTIVATE = 134217728;
        public const int WS_EX_LEFT = 0;
        public const int WS_EX_LTRREADING = 0;
        public const int WS_EX_RIGHTSCROLLBAR = 0;
        public const int WS_EX_ACCEPTFILES = 16;
        public const int WS_EX_COMPOSITED = 33554432;
        private const int GWL_STYLE = -16;
        private const int GWL_EXSTYLE = -20;
        private const int LWA_ALPHA = 0x00000002;


        [DllImport("user32")]
        private static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);
        [DllImport("user32")]
        static extern uint SetWindowLong(IntPtr hwnd, int nIndex, uint dwNewLong);
        [DllImport("user32")]
        static extern uint GetWindowLong(IntPtr hwnd, int nIndex);
        [DllImport("user32")]
        static extern int SetLayeredWindowAttributes(IntPtr hwnd, int crKey, int bAlpha, int dwFlags);
        [DllImport("kernel32.dll ", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] string path, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath, int shortPathLength);
        #endregion

        #region 鼠标穿透

        /// <summary>
        /// Makes the clock topmost and sets WS_EX_LAYERED and WS_EX_TRANSPARENT, so mouse clicks
        /// pass through the window to whatever lies beneath it; SetWindowLong writes these two bits
        /// as the whole extended style.
        /// </summary>
        public void SetPenetrate()
        {
            TopMost = true; //将窗口置顶
            GetWindowLong(Handle, GWL_EXSTYLE);
            SetWindowLong(Handle, GWL_EXSTYLE, WS_EX_LAYERED | WS_EX_TRANSPARENT);
            // Alpha 100 out of 255 applies to the whole layered window, so the clock shows partly
            // see-through. Opacity sets the same alpha again together with the white colour key.
            SetLayeredWindowAttributes(Handle, 0, 100, LWA_ALPHA);
            Opacity = 100 / 255d;
        }
        #endregion



        /// <summary>
        /// Every setting is read from the TimePoint section of config.ini in the program folder,
        /// with an empty default and a 500-character limit; check-box flags are compared against
        /// the text "True".
        /// </summary>
        readonly readWriteIni.IniFiles wIniFiles = new readWriteIni.IniFiles(Application.StartupPath + @"\config.ini");

        private System.ComponentModel.IContainer components = null;
    
        public FrmPointTime()
		{
			this.InitializeComponent();
            // White is both the background and the transparency key, so only the painted text
            // remains visible; the window also has no border and no taskbar button, and paints
            // double-buffered.
            BackColor = Color.White;//窗体颜色为白色
            TransparencyKey = Color.White;//窗体的透明色设置为白色
			ShowInTaskbar = false;
			FormBorderStyle = FormBorderStyle.None;
			this.DoubleBuffered = true;
		}

        private void playSound(string path)
        {
            StringBuilder sFilename = new StringBuilder(80);
            // Ask for the short form of the path in a buffer of at most 80 characters. The audio
            // player is given this form; if it fails or does not fit, the long path, which the
            // player quotes.
            int re = GetShortPathName(path, sFilename, sFilename.Capacity);
            string filepath = re > 0 && re < sFilename.Capacity ? sFilename.ToString() : path;
            //判断是否需要播放声音
            if (wIniFiles.ReadString("TimePoint", "checkBoxTimeSound", "", 500) != "True"
                && wIniFiles.ReadString("TimePoint", "checkBoxTimeHumanSound", "", 500) != "True")
                return;

            // Reached only when checkBoxTimeSound or checkBoxTimeHumanSound reads "True"; with
            // both off the method has already returned without playing anything.
            MP3Player mP3Player = new MP3Player
            {
                FilePath = filepath
            };
            mP3Player.Play();
        }

        /// <summary>
        /// Acts only when the current minute is 0, so a load at 14:00 chimes and one at 14:01 stays
        /// silent. The hour is formatted as two digits, such as "09", which both names the sound
        /// file and is compared in TimeSection. With checkBoxTimeUnSound set, hours inside the
        /// configured quiet range are skipped.
        /// </summary>
        private void TimePlayer()
        {
            DateTime now = DateTime.Now;
            if (now.Minute == 0)
            {
                string str = now.ToString("HH");


                if (wIniFiles.ReadString("TimePoint", "checkBoxTimeUnSound", "", 500) != "True")
                {
                    //说出时间
                    PlayTimeSound(str);
                }
                else
                {
                    //检查时间段
                    if (TimeSection(wIniFiles.ReadString("TimePoint", "comboBoxTimeUnSoundStart", "", 500), wIniFiles.ReadString("TimePoint", "comboBoxTimeUnSoundEnd", "", 500), str))
                    {
                        
                        return;
                    }

                    PlayTimeSound(str);
                }
            }
        }

        /// <summary>
        /// 检查是否在时间段内
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="timeNow">当前时间</param>
        /// <returns>bool</returns>
        public static bool TimeSection(string startTime, string endTime, string timeNow)
        {
            // Convert.ToInt32 throws FormatException for non-numeric text, so malformed range
            // settings in config.ini fail here.
            int nStarttime = Convert.ToInt32(startTime);
            int nEndtime = Convert.ToInt32(endTime);
            int nTimeNow = Convert.ToInt32(timeNow);
            // A start below the end is a plain range, inclusive at both ends: with 9 to 17, hour
            // 12 gives true and hour 18 gives false.
            if (nStarttime < nEndtime)
            {
                return (nStarttime <= nTimeNow) && (nTimeNow <= nEndtime);
            }
            else
            {
                // Otherwise the range wraps past midnight: 22 to 6 matches 23 and 3 but not 12.
                // Equal start and end, for example 5 and 5, also take this branch and match every
                // hour.
                return (nTimeNow >= nStarttime) || (nTimeNow <= nEndtime);
            }

        }

        /// <summary>  
        /// 播放整点报时声音  
        /// </summary>  
        /// <param name="str">小时</param>  
        private void PlayTimeSound(string str)
        {
            // The human voice uses one file per hour under Background\TimeBar, such as 08.mp3;
            // otherwise a single Ring file is used. The .mp3 is tried first, and if it is missing,
            // the .wav of the same name is passed on without checking that it exists.
            string filepath;
            if (wIniFiles.ReadString("TimePoint", "checkBoxTimeHumanSound", "", 500) == "True")
            {
                filepath = Application.StartupPath + "\\Background\\TimeBar\\" + str + ".mp3";
                //判断文件是否存在，如果不存在则播放默认声音
                if (File.Exists(filepath))
                {
                    playSound(Application.StartupPath + "\\Background\\TimeBar\\" + str + ".mp3");
                }
                else
                {
                    playSound(Application.StartupPath + "\\Background\\TimeBar\\" + str + ".wav");
                }
            }
            else
            {
                filepath = Application.StartupPath + "\\Background\\Ring.mp3";
                //判断文件是否存在，如果不存在则播放默认声音
                if (File.Exists(filepath))
                {
                    playSound(Application.StartupPath + "\\Background\\Ring.mp3");
                }
                else
                {
                    playSound(Application.StartupPath + "\\Background\\Ring.wav");
                }
            }
           
        }

        protected override void OnLoad(EventArgs e)
        {
			SetPenetrate();
			TimePlayer();
            // Places the form so its bottom-right corner meets that of the primary screen's
            // working area, which excludes the taskbar.
            var x = (Screen.PrimaryScreen.WorkingArea.Right - Width);//小窗显示位置：工作区的右下角 
            var y = (Screen.PrimaryScreen.WorkingArea.Bottom - Height); 
            Location = new Point(x, y);
            // Slides the window in over 1000 ms, moving from the bottom edge upward
            // (AW_VER_NEGATIVE), and activates it.
            AnimateWindow(Handle, 1000, AW_SLIDE + AW_ACTIVE + AW_VER_NEGATIVE);//进入功能
            // The worker thread must not touch the form directly, so after 15 seconds BeginInvoke
            // queues the fade-out and Close onto the UI thread.
            var th = new Thread(() =>
            {
                Thread.Sleep(15000);
                BeginInvoke(new MethodInvoker(() =>
                    {
                        AnimateWindow(Handle, 1000, AW_BLEND + AW_HIDE); //关闭功能
                        Close();
                    }
                ));
            });
            // A background thread does not keep the program alive after it exits.
            th.IsBackground = true;
            th.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DateTime now = DateTime.Now;
            // Falls back to Georgia when FontName is empty; when it is set, the setting is read
            // twice.
            string name = wIniFiles.ReadString("TimePoint", "FontName", "", 500) == string.Empty ? "Georgia" : wIniFiles.ReadString("TimePoint", "FontName", "", 500);

            var font = new Font(name, 40); //sets the font and size of the clock
            var fontBrush = new SolidBrush(Color.DarkViolet); //sets the color of the font
            var fontBrush1 = new SolidBrush(Color.FloralWhite); //sets the color of the border for the font

            string time = now.ToString("HH:mm");



            // The measured text size centres the time in the client area; for example, a width of
            // 156 and a measured width of 130 give x = 78 - 65 = 13.
            Size size = TextRenderer.MeasureText(time, font);

            Point point = new Point(Width / 2 - size.Width / 2, Height / 2 - size.Height / 2);
            // Four FloralWhite copies are drawn one pixel left, right, up and down from the centre
            // point: offset (-1,0), then +2 to (1,0), then (0,-1), then (0,1), and the last offset
            // returns to (0,0) for the violet text. FloralWhite is not pure white, so the outline
            // survives the white transparency key.
            point.Offset(-1, 0);
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.DrawString(time, font, fontBrush1, point); //fake border rendering
            point.Offset(2, 0);
            e.Graphics.DrawString(time, font, fontBrush1, point); //fake border rendering
            point.Offset(-1, -1);
            e.Graphics.DrawString(time, font, fontBrush1, point); //fake border rendering
            point.Offset(0, 2);
            e.Graphics.DrawString(time, font, fontBrush1, point); //fake border rendering
            point.Offset(0, -1);

            e.Graphics.DrawString(time, font, fontBrush, point); //draws the actual clock
            font.Dispose();
            fontBrush.Dispose();
            fontBrush1.Dispose();


            base.OnPaint(e);
        }


        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
            this.SuspendLayout();
            // 
            // FrmPointTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(156, 143);
            this.Name = "FrmPointTime";
            this.Text = "FrmPointTime";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
