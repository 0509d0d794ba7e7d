/*
 * Starts the main window when there are no arguments. Otherwise it treats "-AutoRun" or
 * "-UnAutoRun" as a one-shot command that adds or removes a value under the machine-wide Run key.
 * After the registry write, the value is read back to decide the outcome, the result is stored in
 * config.ini, and a message box reports it; this path never opens the main window. GetAdminset and
 * GetAdminunset do this directly when the process is an administrator. If it is not, they relaunch
 * the executable elevated with the given arguments, so the new instance goes through Main's switch
 * instead.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using readWriteIni;
using System.Security.Principal;
using System.Diagnostics;


namespace MyQuickStart
{
    static class Program
    {
       /// <summary>
       /// Created when the class is first used, pointing at config.ini beside the executable.
       /// SetReg and UnsetReg both write to it.
       /// </summary>
       static IniFiles wIniFiles = new IniFiles(Application.StartupPath + "\\config.ini");

        /// <summary>
        ///  应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length == 0)
            {
                Application.Run(new FrmMain());
            }
            else
            {
                // Only the first argument is read; any other value falls through and the process
                // exits with no window.
                switch (args[0])
                {
                    case "-AutoRun":
                        SetReg("MyQuickStart");
                        break;
                    case "-UnAutoRun":
                        UnsetReg("MyQuickStart");
                        break;
                    default:

                        break;

                }
            }
        }

        /// <summary>
        /// 开机自启动项
        /// </summary>
        /// <param name="started"></param>
        public static bool runWhenStart( bool started, string exeName, string path)
        {
            
               
            // Writing under HKEY_LOCAL_MACHINE needs administrator rights, which is why the
            // GetAdmin methods relaunch with elevation.
            RegistryKey HKLM = Registry.LocalMachine;//HKEY_LOCAL_MACHINE
            RegistryKey REG = HKLM.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run",true);  //打开注册表子项
            if (REG == null)
            {
                REG = HKLM.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
            } //异常处理
            
            if (started)
            {
                    try
                    {
                        REG.SetValue(exeName, path);//加入注册表
                    }
                    catch { return false; }
                    finally { REG.Close(); }

            }
            else
            {
                    try
                    {
                        // DeleteValue throws when the name is absent, so removing an entry that
                        // was never added returns false.
                        REG.DeleteValue(exeName);//删除注册表
                    }
                    catch { return false; }
                    finally { REG.Close(); }
            }
            return true;
        }

        //对应于runWhenStart，判断软件是否已加入开机启动项
        public static bool IsAutoRun(string keyName)
        {
            try
            {
                // Opened read-only. If the key is missing, key is null, and the resulting
                // exception is caught and returns false.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
                string[] strs = key.GetValueNames();//获取注册表所有值的键名到数组中
                key.Close();
                foreach (string str in strs)
                {
                    if (str == keyName) { return true; }
                }
                return false;
            }
            catch { return false; }
        }

        private static void SetReg(string name)
        {
            string path = Application.ExecutablePath;
            // The bool result is ignored; success is decided by reading the key back with
            // IsAutoRun.
            Program.runWhenStart(true, name, path);
            if (Program.IsAutoRun(name))
            {
                wIniFiles.WriteString("QuickStartSet", "AutoRun", "True");
                MessageBox.Show("成功设置开机启动。", "开机启动", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                wIniFiles.WriteString("QuickStartSet", "AutoRun", "False");
                MessageBox.Show("设置开机启动失败，请关闭杀软后再重新设置。", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private static void UnsetReg(string name)
        {
            string path = Application.ExecutablePath;
            Program.runWhenStart(false, name, path);
            // When the value is still present, neither the ini file nor any message is updated.
            if (!Program.IsAutoRun(name))
            {
                wIniFiles.WriteString("QuickStartSet", "AutoRun", "False");
                MessageBox.Show("成功取消开机启动。", "取消开机启动", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }

        public static void GetAdminset(string args)
        {
            WindowsIdentity current = WindowsIdentity.GetCurrent();
            WindowsPrincipal windowsPrincipal = new WindowsPrincipal(current);
           

            // An administrator updates the registry in this process with no relaunch.
            if (windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                SetReg("MyQuickStart");
            }
            else
            {
                var info = new ProcessStartInfo(Application.ExecutablePath, args);
                // "runas" asks for elevation. If the user declines the prompt, Process.Start
                // throws, and the message box shows its text.
                info.Verb = "runas";
                try
                {
                    Process.Start(info);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }


            }
        }

        public static void GetAdminunset(string args)
        {
            WindowsIdentity current = WindowsIdentity.GetCurrent();
            WindowsPrincipal windowsPrincipal = new WindowsPrincipal(current);

            if (windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                UnsetReg("MyQuickStart");
            }
            else
            {
                // The elevated copy receives args as its command line, and Main reads args[0] from
                // it to pick the action.
                var info = new ProcessStartInfo(Application.ExecutablePath, args);
                info.Verb = "runas";
                try
                {
                    Process.Start(info);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }


            }
        }

    }
}
