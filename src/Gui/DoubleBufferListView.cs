/*
 * Lets the user reorder ListView rows by dragging, with double-buffered painting so the live
 * reordering does not flicker. ItemDrag records the dragged item and turns drag mode on. Each
 * MouseMove while dragging moves that item to the row under the pointer. MouseUp clears the shared
 * drag state and restores the cursor.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Gui
{    /// <summary>
    /// 自定义双缓冲ListView，用拖曳来改变ListView项位置(Designer里把ListView改成DoubleBufferListView）
    /// </summary>
    class DoubleBufferListView:ListView
    {
        /// <summary>
        /// Set by ItemDrag and cleared on MouseUp; it stays the same ListViewItem object as it
        /// moves, so its Index follows the reordering.
        /// </summary>
        private ListViewItem draggingItem = null;//拖曳项
        private ListViewItem hoverItem = null;//当前鼠标位置项

        private bool isDrag = false;

        public DoubleBufferListView()
        {
            //ListView重绘时双缓冲，防止高频率重绘（draging）时闪烁
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();

            this.ItemDrag += DoubleBufferListView_ItemDrag;
            this.MouseUp += DoubleBufferListView_MouseUp;
            this.MouseMove += DoubleBufferListView_MouseMove;
        }

        private void DoubleBufferListView_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDrag)
            {
                hoverItem = null;
                for (var i = 0; i < Items.Count; i++)
                {
                    // Only vertical position counts. A Y exactly on a row edge matches no row, and
                    // then only the above-first and below-last fallbacks below can pick one.
                    if (e.Y > Items[i].Bounds.Top && e.Y < Items[i].Bounds.Bottom)
                    {
                        hoverItem = Items[i];
                        break;
                    }
                }
                if (hoverItem == null)
                {
                    if (e.Y < Items[0].Bounds.Top) hoverItem = Items[0];
                    else if (e.Y > Items[Items.Count - 1].Bounds.Bottom) hoverItem = Items[Items.Count - 1];
                }
                if (draggingItem != null && hoverItem != null)
                {
                    if (draggingItem.Index != hoverItem.Index)
                    {
                        //交换位置，交换的是 Item（ListViewItem）!!
                        //把拖曳项的和当前鼠标指向重新排个序就得了
                        var i = draggingItem.Index;
                        var j = hoverItem.Index;
                        Items.RemoveAt(i);
                        // Removing first shifts later rows up, so inserting at the hover index
                        // puts the dragged item where the hovered one was. Dragging row 1 onto row
                        // 3 leaves the hovered item at 2 and the dragged one at 3.
                        Items.Insert(j, draggingItem);
                    }
                }
            }
        }

        private void DoubleBufferListView_ItemDrag(object sender,ItemDragEventArgs e)
        {
            draggingItem = e.Item as ListViewItem;
            this.Cursor = Cursors.Hand;
            isDrag = true;
        }

        private void DoubleBufferListView_MouseUp(object sender,MouseEventArgs e)
        {
            isDrag = false;
            draggingItem = null;
            hoverItem = null;
            this.Cursor = Cursors.Default;
        }
    }
}
