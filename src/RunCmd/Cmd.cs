using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace RunCmd
{
    public class Cmd
    {
        /// <summary>
        /// 执行dos命令并返回结果
        /// </summary>
        /// <param name="command">dos命令</param>
        /// <param name="rootpath">操作路径</param>
        /// <returns>命令输出</returns>
        public string RunCmd(string command, string rootpath)
        {
            Process p = new Process();
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.Arguments = command;
            p.StartInfo.WorkingDirectory = rootpath;
            // Shell execute must be off for the standard streams to be redirected.
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.CreateNoWindow = true;
            try
            {
                p.Start();
                // Standard error is read and dropped in the background, so a full error pipe
                // cannot block cmd.
                p.BeginErrorReadLine();
                p.StandardInput.WriteLine(command);
                p.StandardInput.AutoFlush = true;
                // This waits at most one second, then sends exit. ReadToEnd returns only once cmd
                // closes its output.
                p.WaitForExit(1000);

                System.IO.StreamReader strm = p.StandardOutput;
                p.StandardInput.WriteLine("exit");
                string output = strm.ReadToEnd().Trim();
                // The output echoes the typed command and ends with the prompt plus "exit". The
                // result is the text after the first echo of the command, minus the last
                // rootpath.Length+5 characters; cmd runs in rootpath, so its prompt is rootpath.
                if (output.IndexOf(command) != -1)
                {
                    int s = output.IndexOf(command) + command.Length;
                    string tmp = rootpath + ">exit";
                    output = output.Substring(s, output.Length - s - tmp.Length).Trim();
                    return output;
                }
                else
                    return "";
            }
            catch (Exception e)
            {
                // The exception message is returned as the result, so callers cannot tell an error
                // from command output.
                MessageBox.Show(e.Message);
                return e.Message;
            }
            finally
            {
                p.Close();
            }
        }
    }
}
