/*
 * Shows a borderless, always-on-top volume window with a slider for the default playback device
 * and three peak-level bars. The device's volume notifications move the slider, and user scrolling
 * writes the slider back to the device. Every slider change restores full opacity and restarts a 5
 * s idle countdown in timer2. Once that countdown ends, timer1 starts a background thread that
 * lowers an opacity value, and timer1 applies it to the form until the window closes itself. On
 * close the form unsubscribes from notifications and reports false through SystemVolumeDelegate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using ColorBar;
using CSharpWin;
using CoreAudioApi;



namespace MyQuickStart
{
    /// <summary>
    /// 设置音量-窗口类
    /// </summary>
    public partial class FrmSystemVolume : Form
    {
        #region
        /// <summary>
        /// Called in the constructor with hWndInsertAfter = -1, which is the Win32 HWND_TOPMOST
        /// value, so the window stays above non-topmost windows.
        /// </summary>
        [DllImport("User32.dll", SetLastError = true)]
        public static extern Int32 SetWindowPos(IntPtr hWnd, IntPtr hWndWinInsertAfter, Int32 x, Int32 y, Int32 cx, Int32 cy, Int32 nFlags);

        /// <summary>
        /// Static, so the handle of the most recently constructed instance overwrites any earlier
        /// one.
        /// </summary>
        public static IntPtr hand = new IntPtr();    // 窗口句柄
        MMDevice device;
        bool bo = false;  // 用于是否直接关闭
        /// <summary>
        /// 用于记录窗口显示状态的委托。
        /// </summary>
        public FrmMain.SystemVolumeDelegate SystemVolumeDelegate;


        #endregion

        #region 设置属性
        public bool boMessage
        {
            get { return bo; }
            set { bo = value; }
        }
        #endregion

        /// <summary>
        /// 获取或设置，窗口关闭线程。
        /// </summary>
        Thread closeTh;

        /// <summary>
        /// 获取或设置，窗口透明度。
        /// </summary>
        double _OpacityTemp;

        /// <summary>
        /// 获取一个值，该值指示窗口是否关闭。
        /// </summary>
        bool closed = false;

        /// <summary>
        /// Shared between the UI thread and the fade thread: true keeps the window opaque and ends
        /// a running fade loop, false lets timer1 start a fade.
        /// </summary>
        bool isTBMasterValueChanged = false; //用于判定TBMaster值是否被二次改变

        #region ==== 构造方法 ====

        /// <summary>
        /// 初始化一个新的系统音量设置窗体。
        /// </summary>
        public FrmSystemVolume()
        {
            InitializeComponent();

            // Reading this.Handle here forces the native window to be created before the
            // constructor continues.
            SetWindowPos(this.Handle, new IntPtr(-1), 0, 0, 0, 0, 0x0001 | 0x0002);//0x0001不改变窗口大小，0x0002不改变窗口位置
            bo = boMessage;

            // 背景与底色指定为白色
            this.BackColor = Color.White;
            // The form's own background matches the transparency key, so only the controls are
            // drawn and the background is see-through.
            this.TransparencyKey = Color.White;

            // ColorBar控件样式初始化
            colorBarInitialization();

            // 获取系统音量控制器
            MMDeviceEnumerator devEnum = new MMDeviceEnumerator();
            // Binds the form to whichever device is the default multimedia render endpoint at
            // construction time.
            device = devEnum.GetDefaultAudioEndpoint(EDataFlow.eRender, ERole.eMultimedia);

            //设置Master的初始value
            tbMaster.Value = (int)(device.AudioEndpointVolume.MasterVolumeLevelScalar * 100);

            // 音量与静音变化后的响应函数
            device.AudioEndpointVolume.OnVolumeNotification += new AudioEndpointVolumeNotificationDelegate(AudioEndpointVolume_OnVolumeNotification);

            // timer1 has no Interval set in the designer, so it ticks at the WinForms default of
            // 100 ms.
            timer1.Enabled = true;  // ColorBar计时器
            timer2.Enabled = true;  // 计时器: 用以重置音量改变标志
            timer2.Interval = 5000; // 计时器: 隔5秒重置音量改变标志

            hand = this.Handle;//将这个窗体的句柄记录下来

            // Opacity is 1.0 at this point, so a fade starts from full opacity.
            _OpacityTemp = Opacity;

            lblIsMute.Text = "";

            TopMost = true;//窗口置顶
        }

        #endregion

        /// <summary>
        /// 音量响应函数
        /// </summary>
        /// <param name="data"></param>
        private void AudioEndpointVolume_OnVolumeNotification(AudioVolumeNotificationData data)
        {
            // Core Audio can raise the notification on a worker thread, and controls may only be
            // touched on the thread that created them.
            if (this.InvokeRequired)
            {
                // 通知来自非界面线程时，转交给界面线程处理
                this.Invoke(new AudioEndpointVolumeNotificationDelegate(AudioEndpointVolume_OnVolumeNotification), new object[] { data });
            }
            else
                tbMaster.Value = (int)(data.MasterVolume * 100);	// data.MasterVolume 是音量
        }

        /// <summary>
        /// 用于获取静音状态
        /// </summary>
        /// <returns></returns>
        private bool isMuted()
        {
            return device.AudioEndpointVolume.Mute;
        }

        // 设置音量
        private void tbMaster_Scroll(object sender, EventArgs e)
        {
            // Only user scrolling writes to the device, so setting Value from a notification does
            // not send the value back. For example, a slider value of 37 sets a scalar of 0.37.
            device.AudioEndpointVolume.MasterVolumeLevelScalar = tbMaster.Value / 100f;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            lblIsMute.Text = isMuted() ? "已静音" : "";
            // Pads to at least two digits: 5 shows as "05" and 100 shows as "100".
            lblMasterValue.Text = string.Format("{0:00}", tbMaster.Value);

            try
            {
                // Any exception from the meter reads, for example on a device with fewer than two
                // channels, leaves the bars at their last values.
                cBMaster.Value = (int)(device.AudioMeterInformation.MasterPeakValue * 100);
                cBLeft.Value = (int)(device.AudioMeterInformation.PeakValues[0] * 100);
                cBRight.Value = (int)(device.AudioMeterInformation.PeakValues[1] * 100);
            }
            catch (Exception)
            {

            }


            //当值未变化时，逐渐淡出并关闭窗口
            if (!isTBMasterValueChanged)
            {
                // One fade thread at a time takes 0.01 off _OpacityTemp every 50 ms. From 1.0 it
                // reaches 0.05 after about 95 steps, roughly 4.75 s, and stops when the value changes.
                if (closeTh == null || !closeTh.IsAlive)
                {
                    // The worker changes only fields, because Opacity and Close must run on the UI
                    // thread. It sets closed, and the next timer1 tick then applies it.
                    closeTh = new Thread(new ThreadStart(() =>
                    {

                        while (!isTBMasterValueChanged)
                        {
                            _OpacityTemp -= 0.01;
                            Thread.Sleep(50);
                            if (_OpacityTemp <= 0.05)
                            {
                                closed = true;
                                break;
                            }
                        }
                    }
                    ));
                    closeTh.Start();
                }

                // Runs on every tick while idle, which turns each decrement made by the thread
                // into a visible fade.
                Opacity = _OpacityTemp;

                if (closed)
                {
                    this.Close();
                }
            }
        }


        /// <summary>
        /// Replaces the designer's Block style and null color lists with three-color solid
        /// gradients on a 0–100 scale.
        /// </summary>
        private void colorBarInitialization()
        {
            //初始化colorbar的样式
            cBMaster.BorderStyle = BorderStyle.FixedSingle;
            cBLeft.BorderStyle = BorderStyle.FixedSingle;
            cBRight.BorderStyle = BorderStyle.FixedSingle;

            //create cBMaster Style
            List<Color> colorList1 = new List<Color>();
            colorList1.Add(Color.Aqua);
            colorList1.Add(Color.Gold);
            colorList1.Add(Color.Fuchsia);

            this.cBMaster.ColorList = colorList1;
            this.cBMaster.Minimum = 0;
            this.cBMaster.Maximum = 100;
            this.cBMaster.Value = 0;
            this.cBMaster.Smoothness = 7;
            this.cBMaster.Style = ColorBar.ColorBar.BarStyle.Solid;
            this.cBMaster.Orientation = ColorBar.ColorBar.enumOrientation.Horizontal;

            //create cBLeft and cBRight Style
            List<Color> colorList2 = new List<Color>();
            colorList2.Add(Color.PaleTurquoise);
            colorList2.Add(Color.Aquamarine);
            colorList2.Add(Color.Yellow);

            this.cBLeft.ColorList = colorList2;
            this.cBLeft.Minimum = 0;
            this.cBLeft.Maximum = 100;
            this.cBLeft.Value = 0;
            this.cBLeft.Smoothness = 7;
            this.cBLeft.Style = ColorBar.ColorBar.BarStyle.Solid;
            this.cBLeft.Orientation = ColorBar.ColorBar.enumOrientation.Horizontal;

            this.cBRight.ColorList = colorList2;
            this.cBRight.Minimum = 0;
            this.cBRight.Maximum = 100;
            this.cBRight.Value = 0;
            this.cBRight.Smoothness = 7;
            this.cBRight.Style = ColorBar.ColorBar.BarStyle.Solid;
            this.cBRight.Orientation = ColorBar.ColorBar.enumOrientation.Horizontal;




        }

        /// <summary>
        /// 调用通道，将子窗口的关闭状态传送给主窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSystemVolume_FormClosed(object sender, FormClosedEventArgs e)
        {
            // 窗口关闭后不再接收音量变化通知
            device.AudioEndpointVolume.OnVolumeNotification -= new AudioEndpointVolumeNotificationDelegate(AudioEndpointVolume_OnVolumeNotification);
            // Tells the main form that this window is no longer shown.
            SystemVolumeDelegate(false);
        }

        /// <summary>
        /// 当Master音量值被改变时，重置计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbMaster_ValueChanged(object sender, EventArgs e)
        {
            // Disabling and then enabling timer2 restarts its 5 s countdown, so the fade starts
            // only 5 s after the last change, again from full opacity.
            timer2.Enabled = false;
            // A running fade thread sees this on its next loop check and exits, so the old fade
            // cannot keep lowering opacity.
            isTBMasterValueChanged = true;
            Opacity = _OpacityTemp = 1;
            TopMost = true;
            timer2.Enabled = true;
        }

        /// <summary>
        /// 用于重置音量改变标志，使窗口重新开始淡出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // timer2 repeats, so it keeps setting false while idle. timer1's next tick then starts
            // a fade if no fade thread is alive.
            this.isTBMasterValueChanged = false;
        }
    }
}
