/*
 * Runs the power commands and the command runner against a logging cmd.exe, checking what ran,
 * that output comes back from another current directory and with a lot of standard error output,
 * and that Cancel stops the countdown before anything runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace MyQuickStart.Tests
{
    /// <summary>
    /// 关机、重启、注销：命令经 RunCmd.Cmd 交给 cmd.exe 替身，替身把命令记到 CMD_STUB_LOG。
    /// </summary>
    public class PowerOffTests : ProgramFolder
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with its own empty log
        /// file.
        /// </summary>
        readonly string log = Path.GetTempFileName();

        public PowerOffTests()
        {
            // Set for the whole process, so cmd.exe processes started from here inherit it.
            Environment.SetEnvironmentVariable("CMD_STUB_LOG", log);
        }

        static void Click(Form frm, string name)
        {
            ((Button)frm.Controls.Find(name, false)[0]).PerformClick();
        }

        [Fact]
        public void RunCmd_FromOtherWorkingDirectory_ReturnsCommandOutput()
        {
            string root = Path.Combine(Path.GetTempPath(), "runcmd");
            string other = Path.Combine(root, "other", "folder");
            Directory.CreateDirectory(other);
            string saved = Environment.CurrentDirectory;
            // The process is moved into a nested folder while root is passed to RunCmd, and it is
            // moved back in finally so later tests start from the old directory.
            Environment.CurrentDirectory = other;
            try
            {
                Assert.Equal("", new RunCmd.Cmd().RunCmd("Shutdown -r -f -t 00", root));
            }
            finally
            {
                Environment.CurrentDirectory = saved;
            }
        }

        [Fact]
        public async Task RunCmd_CommandWritingMuchToStandardError_Returns()
        {
            // 这个 cmd.exe 先向标准错误写 100000 字节，再照常做替身的事
            string path = Environment.GetEnvironmentVariable("PATH");
            // Finds the first cmd.exe on a ':'-separated PATH, which is the one this wrapper then
            // hands over to.
            string stub = path.Split(':').Select(d => Path.Combine(d, "cmd.exe")).First(File.Exists);
            string dir = Path.Combine(Path.GetTempPath(), "cmd-stderr");
            Directory.CreateDirectory(dir);
            // 100000 bytes is more than a pipe buffer usually holds, so the child can only finish
            // if its standard error is read while it runs.
            File.WriteAllText(Path.Combine(dir, "cmd.exe"), "#!/bin/sh\nhead -c 100000 /dev/zero >&2\nexec sh '" + stub + "'\n");
            Process.Start("chmod", "+x " + Path.Combine(dir, "cmd.exe")).WaitForExit();
            // The wrapper's folder goes first so it is found before the logging cmd.exe; finally
            // puts PATH back.
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                var run = Task.Run(() => new RunCmd.Cmd().RunCmd("Shutdown -r -f -t 00", dir));
                // Fails if the call is still running after 10 seconds.
                Assert.Same(run, await Task.WhenAny(run, Task.Delay(10000)));
                Assert.Equal("", await run);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void DoNow_RunsRestartCommandAtOnce()
        {
            var frm = new FrmPowerOff("重启");
            frm.Show();
            Click(frm, "btnDoNow");
            // Do Now writes exactly one command line to the log, with no countdown.
            Assert.Equal(new[] { "Shutdown -r -f -t 00" }, File.ReadAllLines(log));
            Click(frm, "btnCancel");
        }

        [Fact]
        public void Cancel_StopsCountdownBeforeZero()
        {
            var frm = new FrmPowerOff("关机");
            frm.Show();
            // Pumps messages for about 1.5 seconds so the countdown has started and ticked before
            // Cancel.
            for (int i = 0; i < 30; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            var countdown = (Thread)typeof(FrmPowerOff).GetField("thTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
            Click(frm, "btnCancel");
            Assert.False(countdown.IsAlive);
            Assert.True(frm.IsDisposed);
            // An empty log shows that no power command ran after Cancel.
            Assert.Empty(File.ReadAllLines(log));
        }
    }
}
