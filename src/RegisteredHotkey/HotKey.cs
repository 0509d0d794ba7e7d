/*
 * Registers system-wide hotkeys from text such as "Ctrl+Shift+A" and dispatches them to callbacks.
 * RegistFromStr parses the text, registers it with Windows under a fresh id, and stores the
 * callback under that id in a shared map. The window's messages must then be passed to
 * ProcessHotKey, which runs the callback for each WM_HOTKEY whose id is in the map. UnRegist
 * releases every id mapped to a given callback. All state is static, so ids and callbacks are
 * shared by every caller.
 */
using System;
using System.Collections.Generic;

using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RegisteredHotkey
{
    static class HotKey
    {
        /// <summary>
        /// The values match the RegisterHotKey modifier flags and the values returned by
        /// getkeycode.
        /// </summary>
        [Flags()]
        public enum HotkeyModifiers
        {
            None = 0,
            Alt = 1,
            Ctrl = 2,
            Shift = 4,
            /// <summary>
            /// Windows Key
            /// </summary>
            WindowsKey = 8
        }

        /// <summary>
        /// check if hotkey has already regiseter
        /// </summary>
        public static bool isRegHotkey = true;
        
        [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, Keys vk);

        [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Winapi)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);
        private const int WM_HOTKEY = 0x0312;
        /// <summary>
        /// Each registration takes the next id, starting at 10, so registering the same text twice
        /// creates two ids.
        /// </summary>
        private static int keyid = 10;

        public static void RegistFromStr(IntPtr hWnd, string hotkey, HotKey.HotKeyCallBackHanlder callBack)
        {
            int hotkey_id = keyid++;

            var arr = hotkey.Split('+');
            
            if (arr.Length > 0)
            {
                Keys key = Keys.None;
                int modifiers = 0;

                var converter = new KeysConverter();
                // Two parts are read as a modifier plus a key. Three parts combine two modifier
                // flags, so "Ctrl+Shift+A" gives 2|4=6 with key A, and "Ctrl+Ctrl+A" stays 2. Any
                // other count uses only the first part as the key.
                if (arr.Length == 2)
                {
                    modifiers = getkeycode(arr[0]);
                    // A key name that KeysConverter cannot read throws here, and nothing in this
                    // method catches it.
                    key = (Keys)converter.ConvertFromString(arr[1]);
                }
                else if (arr.Length == 3)
                {
                    int modifiers1 = getkeycode(arr[0]);
                    int modifiers2 = getkeycode(arr[1]);
                    modifiers = modifiers1 | modifiers2;
                    key = (Keys)converter.ConvertFromString(arr[2]);
                }
                else
                {
                    key = (Keys)converter.ConvertFromString(arr[0]);
                }

                removekey(hWnd, hotkey_id); //unresiterhotkey
                
                if(!RegisterHotKey(hWnd, hotkey_id, modifiers, key)){
                    // On failure the flag is cleared and the method returns before the callback is
                    // stored, so the failed id is never dispatched.
                    isRegHotkey = false;
                    MessageBox.Show("[" + hotkey + "]快捷键注册失败，可能已被其他程序占用，请更换或重试！");
                    return;
                }
                else
                    isRegHotkey = true;
            }
            else
                MessageBox.Show("没有设定快捷键或快捷键设定不正确！");
            // Stored only after a successful registration; ProcessHotKey looks the callback up by
            // this id.
            keymap[hotkey_id] = callBack;
        }

        private static bool removekey(IntPtr Handle, int id)
        {
            return UnregisterHotKey(Handle, id);
        }

        /// <summary>
        /// 获取修饰键键值
        /// </summary>
        /// <param name="key">键名</param>
        /// <returns>键值</returns>
        public static int getkeycode(string key)
        {
            int modifiers = 0;
            // Matching ignores case, so "ctrl", "CONTROL" and "ControlKey" all give 2. Any
            // unrecognised name, including a plain key like "A", gives 0, so "A+B" registers B
            // with no modifier.
            if (string.Equals(key, "Alt", StringComparison.OrdinalIgnoreCase))
            {
                modifiers = 0x1;
            }
            else if (string.Equals(key, "Menu", StringComparison.OrdinalIgnoreCase))
            {
                modifiers = 0x1;
            }
            else if (string.Equals(key, "Ctrl", StringComparison.OrdinalIgnoreCase))
            {
                modifiers = 0x2;
            }
            else if (string.Equals(key, "Control", StringComparison.OrdinalIgnoreCase))
            {
                modifiers = 0x2;
            }
            else if (string.Equals(key, "ControlKey", StringComparison.OrdinalIgnoreCase))
            {
                modifiers = 0x2;
            }
            else if (string.Equals(key, "Shift", StringComparison.OrdinalIgnoreCase))
            {
                modifiers = 0x4;
            }
            else if (string.Equals(key, "ShiftKey", StringComparison.OrdinalIgnoreCase))
            {
                modifiers = 0x4;
            }
            else if (string.Equals(key, "WindowsKey", StringComparison.OrdinalIgnoreCase))
            {
                modifiers = 0x8;
            }
            else if (string.Equals(key, "Windows", StringComparison.OrdinalIgnoreCase))
            {
                modifiers = 0x8;
            }
            else
            {
                modifiers = 0;
            }
            return modifiers;
        }

        public static void UnRegist(IntPtr hWnd, HotKey.HotKeyCallBackHanlder callBack)
        {
            foreach (KeyValuePair<int, HotKey.HotKeyCallBackHanlder> pair in keymap)
            {
                // Delegates compare by target and method, so every id registered with an equal
                // callback is released. The map entries are kept.
                if (pair.Value == callBack)
                    UnregisterHotKey(hWnd, pair.Key);
            }

        }

        /// <summary>
        /// 热键id与回调的映射
        /// </summary>
        private static Dictionary<int, HotKey.HotKeyCallBackHanlder> keymap = new Dictionary<int, HotKeyCallBackHanlder>();

        /// <summary>
        /// 获取热键消息
        /// </summary>
        /// <param name="m"></param>
        public static void ProcessHotKey(System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_HOTKEY)
            {
                //按快捷键 
                int id = m.WParam.ToInt32();
                HotKeyCallBackHanlder callBack;
                if (keymap.TryGetValue(id, out callBack))
                {
                    callBack();
                }

            }
        }

        public delegate void HotKeyCallBackHanlder();

    }
}
