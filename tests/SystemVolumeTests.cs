/*
 * Runs the main window on its own STA thread and checks the system volume popup against the
 * default playback device. Test code moves every form access onto that thread through OnUi, polls
 * with WaitFor, and changes the device level directly. The test covers slider sync in both
 * directions, opacity returning during fade-out, the main loop surviving the popup's close, and
 * the closed popup leaving the notification list.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CoreAudioApi;
using Gui;
using Xunit;

namespace MyQuickStart.Tests
{
    public class SystemVolumeTests : ProgramFolder
    {
        FrmMain main;

        T OnUi<T>(Func<T> func)
        {
            // Invoke runs func synchronously on the thread that owns main's handle and returns its
            // result as object, hence the cast.
            return (T)main.Invoke(func);
        }

        static void WaitFor(Func<bool> condition, int seconds)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed.TotalSeconds < seconds)
                Thread.Sleep(50);
            // Checks once more after the loop, so a timeout fails the test instead of returning
            // silently.
            Assert.True(condition());
        }

        static AudioEndpointVolume Device()
        {
            return new MMDeviceEnumerator().GetDefaultAudioEndpoint(EDataFlow.eRender, ERole.eMultimedia).AudioEndpointVolume;
        }

        FrmSystemVolume OpenFromMenu()
        {
            return OnUi(() =>
            {
                main.Controls.OfType<DoubleBufferListView>().Single().ContextMenuStrip.Items["tsmiVolume"].PerformClick();
                return Application.OpenForms.OfType<FrmSystemVolume>().Single();
            });
        }

        [Fact]
        public void Popup_FollowsDevice_SetsLevel_FadesWithoutEndingMainLoop()
        {
            Device().MasterVolumeLevelScalar = 0.25f;
            var ui = new Thread(() =>
            {
                main = new FrmMain();
                Application.Run(main);
            });
            // WinForms windows need a single-threaded apartment; Application.Run keeps this
            // thread's message loop going until main closes.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // 主窗口的句柄建好、属于界面线程之后，OnUi 才会转到界面线程
            WaitFor(() => main != null && main.InvokeRequired, 10);

            FrmSystemVolume popup = OpenFromMenu();
            var slider = (TrackBar)OnUi(() => popup.Controls.Find("tbMaster", false)[0]);
            // The device scalar 0.25 set above shows as slider position 25, that is scalar times
            // 100.
            Assert.Equal(25, OnUi(() => slider.Value));

            OnUi(() =>
            {
                slider.Value = 40;
                // Setting Value alone does not raise Scroll, so the protected OnScroll is called
                // by reflection to act like a user drag.
                typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(slider, new object[] { EventArgs.Empty });
                return 0;
            });
            Assert.Equal(0.4f, Device().MasterVolumeLevelScalar);

            Device().MasterVolumeLevelScalar = 0.75f;
            WaitFor(() => OnUi(() => slider.Value) == 75, 5);

            // 淡出中再改变音量：窗口马上恢复不透明
            WaitFor(() => OnUi(() => popup.Opacity) < 1, 10);
            Device().MasterVolumeLevelScalar = 0.6f;
            WaitFor(() => OnUi(() => slider.Value == 60 && popup.Opacity == 1), 2);

            // 最后一次改变 5 秒后淡出，约 4.75 秒后关闭，主窗口的消息循环仍在
            WaitFor(() => OnUi(() => popup.Opacity) < 1, 10);
            var fading = Stopwatch.StartNew();
            WaitFor(() => popup.IsDisposed, 20);
            // The fade must take a few seconds rather than close the popup at once.
            Assert.True(fading.Elapsed.TotalSeconds > 3);
            Thread.Sleep(500);
            // A live thread shows that closing the popup did not end Application.Run on main.
            Assert.True(ui.IsAlive);

            // 关闭的窗口不再接收设备的音量通知
            var handlers = (Delegate)typeof(AudioEndpointVolume).GetField("notification", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.DoesNotContain(popup, (handlers == null ? new Delegate[0] : handlers.GetInvocationList()).Select(h => h.Target));
            FrmSystemVolume again = OpenFromMenu();
            Assert.NotSame(popup, again);

            // Closing main ends Application.Run, which lets Join return.
            OnUi(() => { again.Close(); main.Close(); return 0; });
            ui.Join();
        }
    }
}
