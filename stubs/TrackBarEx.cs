// 替身（stand-in）：代替外部控件 CSharpWin.TrackBarEx，即带 ColorTable 属性的普通 TrackBar。
using System.Windows.Forms;

namespace CSharpWin
{
    public class TrackBarColorTable
    {
    }

    public class TrackBarEx : TrackBar
    {
        public TrackBarColorTable ColorTable { get; set; }
    }
}
