// 替身（stand-in）：代替外部控件 ColorBar.ColorBar，只含本程序用到的成员。
// 把 Value 在 Minimum..Maximum 之间的比例画成从左开始的色条，ColorList 多于一色时画渐变。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ColorBar
{
    public class ColorBar : UserControl
    {
        public enum BarStyle { Solid, Block }
        public enum enumOrientation { Horizontal }

        private int _value;

        public List<Color> ColorList { get; set; }
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Smoothness { get; set; }
        public BarStyle Style { get; set; }
        public enumOrientation Orientation { get; set; }
        public float HeightThickness { get; set; }
        public float WidthThickness { get; set; }
        public bool Reversed { get; set; }

        public int Value
        {
            get { return _value; }
            set { _value = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ColorList == null || ColorList.Count == 0 || Maximum <= Minimum)
                return;
            double ratio = Math.Max(0, Math.Min(1, (double)(_value - Minimum) / (Maximum - Minimum)));
            int width = (int)(ClientSize.Width * ratio);
            if (width <= 0 || ClientSize.Height <= 0)
                return;
            Rectangle full = ClientRectangle;
            if (ColorList.Count == 1)
            {
                using (var brush = new SolidBrush(ColorList[0]))
                    e.Graphics.FillRectangle(brush, 0, 0, width, full.Height);
                return;
            }
            using (var brush = new LinearGradientBrush(full, ColorList[0], ColorList[ColorList.Count - 1], LinearGradientMode.Horizontal))
            {
                var blend = new ColorBlend(ColorList.Count);
                for (int i = 0; i < ColorList.Count; i++)
                {
                    blend.Colors[i] = ColorList[i];
                    blend.Positions[i] = (float)i / (ColorList.Count - 1);
                }
                brush.InterpolationColors = blend;
                e.Graphics.FillRectangle(brush, 0, 0, width, full.Height);
            }
        }
    }
}
