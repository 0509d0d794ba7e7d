/* 替身（stand-in）：代替 Windows 本身的 user32、winmm 和 kernel32 中本程序调用的函数。
   编译成一个库，按 Mono 查找的名字复制为 libuser32.so、libUser32.so、libwinmm.so 和 "libkernel32.dll .so"。 */
#include <stdio.h>
#include <string.h>

/* user32：热键总能注册；这里没有系统菜单；窗口效果什么也不做，只报告成功 */
int RegisterHotKey(void *hWnd, int id, int fsModifiers, int vk) { return 1; }
int UnregisterHotKey(void *hWnd, int id) { return 1; }
void *GetSystemMenu(void *hWnd, int bRevert) { return 0; }
int DeleteMenu(void *hMenu, unsigned uPosition, unsigned uFlags) { return 1; }
int EnableMenuItem(void *hMenu, unsigned uIDEnableItem, unsigned uEnable) { return 1; }
int AnimateWindow(void *hWnd, int dwTime, int dwFlags) { return 1; }
unsigned GetWindowLong(void *hWnd, int nIndex) { return 0; }
unsigned SetWindowLong(void *hWnd, int nIndex, unsigned dwNewLong) { return 0; }
int SetLayeredWindowAttributes(void *hWnd, int crKey, int bAlpha, int dwFlags) { return 1; }
int SetWindowPos(void *hWnd, void *hWndInsertAfter, int x, int y, int cx, int cy, int nFlags) { return 1; }

/* winmm：不发声，把每条 MCI 命令写到标准错误 */
int mciSendString(const char *command, char *returnString, int returnLength, int hwndCallback)
{
    fprintf(stderr, "mciSendString: %s\n", command);
    fflush(stderr);
    return 0;
}

/* kernel32：这里没有短文件名，放得下就原样复制并返回长度，否则返回所需大小 */
int GetShortPathName(const char *path, char *shortPath, int shortPathLength)
{
    int length = (int)strlen(path);
    if (length >= shortPathLength)
        return length + 1;
    memcpy(shortPath, path, length + 1);
    return length;
}
