/*
 * Copies the built config.ini into the startup folder before each derived test and undoes that
 * afterward, so tests read the built settings without losing a file already there.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace MyQuickStart.Tests
{
    /// <summary>
    /// 测试宿主里 Application.StartupPath 是宿主程序的目录：每个测试前把构建出的 config.ini
    /// 放到那里，测试后还原。
    /// </summary>
    public abstract class ProgramFolder : IDisposable
    {
        static readonly string ConfigPath = Path.Combine(Application.StartupPath, "config.ini");
        static readonly string BuiltConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.ini");
        readonly string saved;

        protected ProgramFolder()
        {
            // A null here records that no file existed, which Dispose turns into a delete instead
            // of a restore.
            saved = File.Exists(ConfigPath) ? File.ReadAllText(ConfigPath) : null;
            File.WriteAllText(ConfigPath, File.ReadAllText(BuiltConfig));
        }

        public void Dispose()
        {
            if (saved == null)
                File.Delete(ConfigPath);
            else
                File.WriteAllText(ConfigPath, saved);
        }
    }
}
