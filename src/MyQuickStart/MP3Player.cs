/*
 * Plays one audio file through the Windows MCI string interface. Play opens FilePath under the
 * alias "media" and starts it. Pause, Resume, Stop and the length query all address that alias, so
 * they only act on a file after Play has opened one.
 */
using System;
using System.Runtime.InteropServices;

namespace MyQuickStart
{
    public class MP3Player
    {
        public string FilePath;
        [DllImport("winmm.dll", EntryPoint = "mciSendString", CharSet = CharSet.Auto)]  //可以指名导入哪个dll。  
        private static extern int mciSendString(
            string lpstrCommand,   //这个就是我们播放的指令，指令的具体格式我们后面再详细解释。  
            string lpstrReturnString,    //我们的返回信息会写在这个缓冲区。  
            int uReturnLength,    //缓冲区的长度。  
            int hwndCallback      //默认为0  
        );

        /// <summary>
        /// 播放
        /// </summary>
        public void Play()
        {
            string strReturn = "";
            strReturn = strReturn.PadLeft(128, ' ');
            // Closing every MCI device first frees the "media" alias so the open below can reuse
            // it.
            mciSendString("close all", "", 0, 0);
            // The path is wrapped in quotes so a path with spaces stays one argument of the
            // command.
            mciSendString("open \"" + FilePath + "\" alias media", strReturn, strReturn.Length, 0);
            mciSendString("play media", "", 0, 0);
        }
        
        /// <summary>
        /// 暂停
        /// </summary>
        public void Pause()
        {
            mciSendString("pause media", "", 0, 0);
        }

        /// <summary>
        /// 关闭当前媒体
        /// </summary>
        public void Stop()
        {
            mciSendString("close media", "", 0, 0);
        }

        public void Resume()
        {
            string strReturn = "";
            strReturn = strReturn.PadLeft(128, ' ');
            mciSendString("resume media", strReturn, strReturn.Length, 0);
        }

        /// <summary>
        /// 获取歌曲时长
        /// </summary>
        public int GetMusicLength{
            get
            {
                string strReturn = "";
                strReturn = strReturn.PadLeft(128, ' ');
                mciSendString("status media length", strReturn, strReturn.Length, 0);
                strReturn = strReturn.Trim();
                // A blank or single null-character reply yields 0. Otherwise the text is parsed as
                // a double and truncated, so "1234.7" gives 1234.
                if (strReturn == "" || strReturn=="\0")
                    return 0;
                else
                    return (int)Convert.ToDouble(strReturn); 
            }
        }
    }
}
