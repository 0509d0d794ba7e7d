/*
 * Drives FrmMain and pictrueMode from outside: list drags and reloading, the hotkey message, and
 * the image fill modes. Protected handlers and private fields are reached through reflection so no
 * real input is needed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Gui;
using Xunit;

namespace MyQuickStart.Tests
{
    public class FrmMainTests : ProgramFolder
    {
        static void Raise(Control control, string method, EventArgs e)
        {
            // The method is looked up on the base type of the list class, but reflection Invoke
            // still dispatches virtually, so any override in DoubleBufferListView runs.
            control.GetType().BaseType.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        [Fact]
        public void List_DraggedOrder_IsReadBackByNewWindow()
        {
            var frm = new FrmMain();
            frm.Show();
            frm.AddFiles(new[] { "/tmp/a.txt", "/tmp/b.sh", "/tmp/c" });
            var list = frm.Controls.OfType<DoubleBufferListView>().Single();
            Assert.Equal("a", list.Items[0].Text);

            // 把第一项拖到最后一项上
            Raise(list, "OnItemDrag", new ItemDragEventArgs(MouseButtons.Left, list.Items[0]));
            Rectangle last = list.Items[2].Bounds;
            Raise(list, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, last.X + 5, last.Y + last.Height / 2, 0));
            Raise(list, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, last.X + 5, last.Y + last.Height / 2, 0));
            // Close runs FormClosing, which saves the new order to config.ini.
            frm.Close();

            // A new window loads the list in its constructor, so it is not shown; the expected
            // order b, c, a means the dragged item ends up at the last position.
            var again = new FrmMain();
            var items = again.Controls.OfType<DoubleBufferListView>().Single().Items.Cast<ListViewItem>();
            Assert.Equal(new[] { "/tmp/b.sh", "/tmp/c", "/tmp/a.txt" }, items.Select(i => i.SubItems[1].Text));
            Assert.Equal(new[] { "b", "c", "a" }, items.Select(i => i.Text));
            again.Dispose();
        }

        [Fact]
        public void HotKeyMessage_HidesShownWindow()
        {
            var frm = new FrmMain();
            frm.Show();
            // The test takes keyid minus 1 as the id of the hotkey that Load registered when Show
            // ran.
            int id = (int)typeof(FrmMain).Assembly.GetType("RegisteredHotkey.HotKey")
                .GetField("keyid", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null) - 1;
            // 0x0312 is the Win32 WM_HOTKEY message, with the hotkey id in WParam.
            var args = new object[] { Message.Create(frm.Handle, 0x0312, new IntPtr(id), IntPtr.Zero) };
            // Invoking Form.WndProc dispatches to FrmMain's override, which passes the message to
            // HotKey, and ShowOrHide then hides the window that was shown.
            typeof(Form).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, args);
            Assert.False(frm.Visible);
            frm.Close();
        }

        [Fact]
        public void ImageFillRect_TitleFillsWholeTarget_ZoomKeepsRatioCentred()
        {
            var source = new Bitmap(3, 3);
            using (Graphics g = Graphics.FromImage(source)) g.Clear(Color.Red);
            var target = new Bitmap(10, 7);
            new pictrueMode().Image_FillRect(source, target, pictrueMode.FillMode.Title);
            // The bottom-right pixel of a 10x7 target is red, so a 3x3 source in Title mode covers
            // the whole target.
            Assert.Equal(Color.Red.ToArgb(), target.GetPixel(9, 6).ToArgb());

            source = new Bitmap(500, 1000);
            using (Graphics g = Graphics.FromImage(source)) g.Clear(Color.Red);
            target = new Bitmap(400, 400);
            // The scale is min(400/500, 400/1000) = 0.4, which gives 200x400 placed at x = (400 -
            // 200) / 2 = 100; pixels outside stay transparent in a new Bitmap, and alpha is
            // rounded at 128 so soft edges still count.
            new pictrueMode().Image_FillRect(source, target, pictrueMode.FillMode.Zoom);
            // 200x400，居中：x 从 100 到 299
            Assert.Equal(new[] { 0, 255, 255, 0 }, new[] { target.GetPixel(99, 200).A, target.GetPixel(100, 0).A,
                target.GetPixel(299, 399).A, target.GetPixel(300, 200).A }.Select(a => a > 128 ? 255 : 0));
        }
    }
}
