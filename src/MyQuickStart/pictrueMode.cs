/*
 * Draws a source bitmap onto a target bitmap in one of four layouts: tiled, centered at natural
 * size, stretched to fill, or scaled down with the aspect ratio kept and then centered. Each
 * branch draws into the caller's target. Any exception is written to the console and swallowed, so
 * the target may be left partly drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MyQuickStart
{
    class pictrueMode
    {
        public enum FillMode
        {
            /// <summary> 平铺 </summary>
            Title = 0,
            /// <summary> 剧中 </summary>
            Center = 1,
            /// <summary> 拉伸 </summary>
            Struk = 2,
            /// <summary> 缩放 </summary>
            Zoom = 3
        }

        /// <summary>
        /// 填充图片  
        /// </summary>
        /// <param name="_FillMode">填充模式</param>
        public void Image_FillRect(Bitmap SourceBmp, Bitmap TargetBmp, FillMode _FillMode)
        {
            try
            {
                switch (_FillMode)
                {
                    case FillMode.Title:    //平铺
                        using (TextureBrush br = new TextureBrush(SourceBmp))
                        {
                            br.WrapMode = WrapMode.Tile;
                            using (Graphics g = Graphics.FromImage(TargetBmp))
                            {
                                // The brush repeats the source from the target's top-left corner
                                // across the whole rectangle.
                                g.FillRectangle(br, new Rectangle(0, 0, TargetBmp.Width, TargetBmp.Height));
                            }
                        }
                        break;
                    case FillMode.Center:    //剧中
                        using (Graphics g = Graphics.FromImage(TargetBmp))
                        {
                            // With a 200-wide target and a 100-wide source, x is 50. A larger
                            // source gives a negative offset, so it is cropped equally on both
                            // sides.
                            int x = (TargetBmp.Width - SourceBmp.Width) / 2;
                            int y = (TargetBmp.Height - SourceBmp.Height) / 2;
                            g.DrawImage(SourceBmp, new Rectangle(x, y, SourceBmp.Width, SourceBmp.Height), new Rectangle(0, 0, SourceBmp.Width, SourceBmp.Height), GraphicsUnit.Pixel);
                        }
                        break;
                    case FillMode.Struk:    //拉伸
                        using (Graphics g = Graphics.FromImage(TargetBmp))
                        {
                            // Both axes are scaled independently, so the aspect ratio is not kept.
                            g.DrawImage(SourceBmp, new Rectangle(0, 0, TargetBmp.Width, TargetBmp.Height), new Rectangle(0, 0, SourceBmp.Width, SourceBmp.Height), GraphicsUnit.Pixel);
                        }
                        break;
                    case FillMode.Zoom:    //缩放
                        #region 缩放着先拉伸再剧中
                        // Only shrinking happens: width is fitted first, then height is checked
                        // against the already shrunk size. A 400x300 source in a 200x200 target
                        // becomes 200x150 and is drawn at y=25. A 50x50 source stays 50x50 and is
                        // centered.
                        double Magnification = 0;
                        int Newwidth = SourceBmp.Width, Newheight = SourceBmp.Height;
                        //计算等比图宽高
                        if (Newwidth > TargetBmp.Width)
                        {
                            Magnification = (double)TargetBmp.Width / SourceBmp.Width;
                            Newwidth = (int)(Newwidth * Magnification);
                            Newheight = (int)(Newheight * Magnification);
                        }
                        if (Newheight > TargetBmp.Height)
                        {
                            // Dividing by Newheight rather than the source height keeps the
                            // scaling cumulative. A 100x400 source in a 200x200 target skips the
                            // width step, then a factor of 0.5 gives 50x200 drawn at x=75.
                            Magnification = (double)TargetBmp.Height / Newheight;
                            Newwidth = (int)(Newwidth * Magnification);
                            Newheight = (int)(Newheight * Magnification);
                        }
                        //如果原图大于目标大小,先拉伸再剧中
                        using (Bitmap bmp = new Bitmap(Newwidth, Newheight))
                        {
                            using (Graphics g = Graphics.FromImage(bmp))
                            {
                                g.DrawImage(SourceBmp, new Rectangle(0, 0, Newwidth, Newheight), new Rectangle(0, 0, SourceBmp.Width, SourceBmp.Height), GraphicsUnit.Pixel);
                                using (Graphics g2 = Graphics.FromImage(TargetBmp))
                                {
                                    int x = (TargetBmp.Width - Newwidth) / 2;
                                    int y = (TargetBmp.Height - Newheight) / 2;
                                    // The scaled copy is drawn 1:1, so only the centering offset
                                    // applies here.
                                    g2.DrawImage(bmp, new Rectangle(x, y, Newwidth, Newheight), new Rectangle(0, 0, Newwidth, Newheight), GraphicsUnit.Pixel);
                                }
                            }
                        }
                        #endregion
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
