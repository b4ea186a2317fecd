/*
 * A TabControl that paints itself: a background strip, an image and caption for each tab, and a
 * close mark on the selected tab while more than one tab exists, all inside a rounded region. When
 * tabs overflow, the native control shows a child scroll window of class msctls_updown32.
 * FindUpDown looks for that window when the control is created and whenever a page is added or
 * removed, and subclasses it. The subclass's WM_PAINT is then answered by DrawIcons, which draws
 * left and right arrows in active or inactive form. DrawControl and UpdateUpDown touch scUpDown
 * only while bUpDown is set. Dispose unhooks and releases the subclass and disposes the arrow
 * image list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MelneVo.Helpers;
using MelneVo.WidgetModel;
using MelneVo.CustomWebBrowser.Properties;

namespace MelneVo.CustomWebBrowser
{
    // 从TabControl继承，自定义绘制控件
    public class ucCustomTabControl : TabControl
    {
        /// <summary>
        /// Side in pixels of the close mark drawn on the selected tab.
        /// </summary>
        private const int CLOSE_SIZE = 9;
        

        /// <summary>
        /// Gap in pixels that DrawControl adds to the page width and subtracts again for the clip
        /// width. With no scroll window the clip is exactly the page width; with one, the clip
        /// stops nMargin pixels left of it.
        /// </summary>
        private const int nMargin = 5;

        private System.ComponentModel.IContainer components;

        // 释放控件
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // When deleting the control, we need to set it's size 
            // to Empty rectangle, so we can kill the timer (if it's running)
            //删除控件时，我们需要将它设置为 空 矩形的大小，这样我们可以杀死计时器（如果它正在运行）
            this.Size = Size.Empty;

            if (this.leftRightImages != null)
            {
                this.leftRightImages.TransparentColor = System.Drawing.Color.Empty;
                this.leftRightImages.Dispose();
            }

            //如果改变了，处理
            if (scUpDown != null)
            {
                // The handler is removed before Release, so no further message from the scroll
                // window reaches this control. The field is then cleared so a repeated Dispose
                // skips this block.
                scUpDown.SubClassedWndProc -= new SubClass.SubClassWndProcEventHandler(scUpDown_SubClassedWndProc);
                scUpDown.Release();
                scUpDown.DestroyHandle();
                scUpDown = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the page add and remove events and the selection event, which redo the
        /// scroll-window search and redraw its arrows.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucCustomTabControl
            // 

            this.CausesValidation = false;
            this.Size = new System.Drawing.Size(512, 348);
            this.SelectedIndexChanged += new System.EventHandler(this.CustomTabControl_SelectedIndexChanged);
            this.SizeChanged += new System.EventHandler(this.CustomTabControl_SizeChanged);
            this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.CustomTabControl_ControlAdded);
            this.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.CustomTabControl_ControlRemoved);
            this.ResumeLayout(false);

        }   




        public ucCustomTabControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // bUpDown starts false, so the first FindUpDown call that finds the scroll window
            // subclasses it.
            bUpDown = false;
            InitImageList();
        }

        /// <summary>
        /// The order matters. DrawIcons reads indexes 0 and 1 as the active left and right arrows
        /// and 2 and 3 as the inactive ones, and it draws nothing unless exactly four images exist.
        /// </summary>
        private void InitImageList()
        {
            leftRightImages = new ImageList();
            leftRightImages.Images.Add(Resources.prev_active);
            leftRightImages.Images.Add(Resources.next_active);
            leftRightImages.Images.Add(Resources.prev);
            leftRightImages.Images.Add(Resources.next);
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            InitializeStyles();
            base.OnHandleCreated(e);
        }
        /// <summary>
        /// Turns on user painting so OnPaint draws the whole control, with double buffering to
        /// limit flicker.
        /// </summary>
        private void InitializeStyles()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
        }
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
         }

        protected override void OnPaint(PaintEventArgs e)
        {

            // The region is reset before each paint so the rounded shape follows the current size.
            // The base paint runs first and DrawControl draws over it.
            SetRegion();//设置区域
            base.OnPaint(e);//base关键字用于从派生类中访问基类的成员,先画一遍背影
            DrawControl(e.Graphics);//再开始重画自己的画面
        }

        private void DrawControl(Graphics g)
        {
           // An invisible control draws nothing.
           if (!this.Visible)
           { 
               return;
           }

            Rectangle recTab = ClientRectangle;
            Rectangle recPage = DisplayRectangle;

            // The background image is stretched over the whole client area.
            g.DrawImage(Resources.tabbarbg, recTab);

            Region saveRegion = g.Clip;//获取或设置 Graphics 对象的剪辑区域。 


            // Tabs are normally drawn up to the page width. When the scroll window exists and is
            // visible, the right limit becomes its left edge in client coordinates, so tabs are
            // not drawn under the arrows.
            int nDrawTabsRight = recPage.Width + nMargin;

            //计算绘制宽度
          
            if (bUpDown && Win32.IsWindowVisible(scUpDown.Handle))
            {
                Rectangle rect= new Rectangle(0,0,0,0);
                Win32.GetWindowRect(scUpDown.Handle, ref rect);
                nDrawTabsRight = this.RectangleToClient(rect).X;
            }

            {
                // The clip is nMargin narrower than the right limit. For example, a scroll window
                // at client X 400 gives a clip 395 pixels wide.
                Rectangle rcTab = new Rectangle(recPage.Left, recTab.Top, nDrawTabsRight - nMargin, recTab.Height);
                g.SetClip(rcTab);//将 Region 对象组合到当前剪辑区域中


                for (int i = 0; i < TabPages.Count; i++)
                {
                    DrawTabs(g, i);
                }

                // The saved clip is restored so later drawing on this Graphics is not confined to
                // the tab strip.
                g.Clip = saveRegion;//重新获取Graphics 对象的剪辑区域。 
            }

            
        }

        /// <summary>
        /// Draws one tab. The tab image is stretched to the tab rectangle grown by two pixels in
        /// height, and the caption is vertically centred in it.
        /// </summary>
        private void DrawTabs(Graphics g, int index)
        {
       
            StringFormat sf = new StringFormat();//StringFormat 类的变量对象是 DrawString 方法使用的 GDI+ 文本布局信息（如对齐、长度和格式）的封装。
            sf.LineAlignment = StringAlignment.Center;//垂直居中对齐
            Rectangle rect = GetTabRect(index);

            bool active = false;

            rect.Height += 2;
            // Black pixels of the tab image are made transparent, and the bitmap is disposed right
            // after it is drawn.
            if (index == SelectedIndex)
            { active = true; Bitmap bmp_on = Resources.title_active; bmp_on.MakeTransparent(Color.Black); g.DrawImage(bmp_on, rect); bmp_on.Dispose(); }
            else
            { Bitmap bmp_off = Resources.title; bmp_off.MakeTransparent(Color.Black); g.DrawImage(bmp_off, rect); bmp_off.Dispose(); }

            Brush br = SystemBrushes.ControlText;//前景色


            g.DrawString(TabPages[index].Text, this.Font, br, rect, sf);//用矩形区域定义文本位置

            if (active && this.TabCount > 1)
            {
                // The close mark sits 18 pixels left of the tab's right edge and 12 below its top.
                // For example, a 214-wide tab at (0, 0) gets a 9×9 mark at (196, 12); white pixels
                // are made transparent.
                rect.Offset(rect.Width - 18, 12);
                rect.Width = CLOSE_SIZE;
                rect.Height = CLOSE_SIZE;
                Bitmap bmp = Resources.tab_close;
                bmp.MakeTransparent(Color.White);
                g.DrawImage(bmp, rect);
                bmp.Dispose();
            }


            br = null;
            sf.Dispose();
        }

        protected override void OnCreateControl()
        {
            // Looks for the scroll window once the control is created, before the page add and
            // remove events have fired.
            FindUpDown();
            base.OnCreateControl();
        }
        
        protected override void OnSizeChanged(EventArgs e)
        {
            SetRegion();
            base.OnSizeChanged(e);
        }

        public void SetRegion()
        {
            Rectangle formRect = new Rectangle(-1, -1, this.Width + 1, this.Height + 1);
            // Uses the same oversized rectangle as the form's outline, with a radius argument of
            // 28.
            GraphicsPath path = DrawingHelper.GetRoundedRectPath4(formRect, 28);
            Region formRegion = new Region(path);
            this.Region = formRegion;
            path.Dispose();
        }

        /// <summary>
        /// Walks the direct child windows in Z order and reads each class name, at most 32
        /// characters into a 33-character buffer, stopping at the first msctls_updown32. A found
        /// window is subclassed only when none is subclassed yet. When no such child exists,
        /// bUpDown is cleared so drawing and redraw requests skip scUpDown.
        /// </summary>
        private void FindUpDown()
        {
            bool bFind = false;
      
            //枚举所有子窗口找到UpDown控件
            //Handle返回当前窗口句柄,GetWindow根据指定的关系（Z 序或所有者）检索窗口句柄
            for (IntPtr ptHwnd = Win32.GetWindow(this.Handle, Win32.GW_CHILD); ptHwnd != IntPtr.Zero;
                ptHwnd = Win32.GetWindow(ptHwnd, Win32.GW_HWNDNEXT))
            {
                char[] className = new char[33];
                int length = Win32.GetClassName(ptHwnd, className, 32);
                string szClassName = new string(className, 0, length);
                if (szClassName == "msctls_updown32")
                {
                    bFind = true;
                    if (bUpDown)
                    {
                        break;
                    }

                    scUpDown = new SubClass(ptHwnd, true);//true：系统创建 UpDown。使它为 UpDown 控件创建新的 SubClass 对象
                    scUpDown.SubClassed = true;

                    scUpDown.SubClassedWndProc +=
                        new SubClass.SubClassWndProcEventHandler(scUpDown_SubClassedWndProc);
                    this.bUpDown = true;

                    break;
                }
            }

            if (!bFind && bUpDown)
            {
                bUpDown = false;
            }
        }


        /// <summary>
        /// Stands in for the scroll window's painting. WM_PAINT draws the arrows through a window
        /// DC, releases the DC and validates the client area so Windows stops resending WM_PAINT,
        /// then returns 1. WM_LBUTTONDOWN invalidates the tab control so the shifted tabs are
        /// redrawn. Every other message returns 0.
        /// </summary>
        private int scUpDown_SubClassedWndProc(ref Message m)
        {
            
            switch (m.Msg)
            {

                //我们仅向最后的Tab的UpDown重画Tabs
                case 0x000F://WM_PAINT				//一些控件会在up down滚动时修改tabs
                    IntPtr hDC = Win32.GetWindowDC(scUpDown.Handle);
                    Graphics g = Graphics.FromHdc(hDC);
                    //取得客户区域
                    Rectangle crUpDown = new Rectangle(0, 0, 0, 0);
                    Win32.GetClientRect(scUpDown.Handle, ref crUpDown);
                    DrawIcons(g, hDC);
                    g.Dispose();
 
                    Win32.ReleaseDC(scUpDown.Handle, hDC);
                    m.Result = new IntPtr(0);

                    Rectangle rRectUpDown = new Rectangle(0, 0, 0, 0);
                    Win32.GetClientRect(scUpDown.Handle, ref rRectUpDown);
                    Win32.ValidateRect(scUpDown.Handle, ref rRectUpDown);
                  
                    return 1;
                    
                case 0x201://WM_LBUTTONDOWN 鼠标左键按下，重绘控件
                    this.Invalidate();
                    return 0;
                default:
                    return 0;
            }
        }

        internal void DrawIcons(Graphics g, IntPtr hDC)
        {


            // Requires the four arrow images built by InitImageList; anything else draws nothing.
            if (leftRightImages == null || leftRightImages.Images.Count != 4) 
             {
               
                return;
             }

            Rectangle ctlWhole = this.ClientRectangle;

                //计算更新的区域
            Rectangle UpDownRect = new Rectangle(0, 0, 0, 0);
            Win32.GetClientRect(scUpDown.Handle, ref UpDownRect);

                // The client area is first filled with a solid dark colour that the arrow images
                // are drawn over.
                Brush symBrs = new SolidBrush(Color.FromArgb(29, 31, 26));

                
                g.FillRectangle(symBrs, UpDownRect);
                symBrs.Dispose();

                //开始绘制图表
                // 如果能够滚动
                int nHalfWidth = UpDownRect.Width / 2;

                //先用一个矩形框出
                Rectangle rRectLeft = new Rectangle(0, 0, nHalfWidth, UpDownRect.Height);
                // The client area is split into two equal halves. For example, a width of 34 gives
                // two 17-pixel halves, and a width of 35 leaves the last column showing only the
                // fill.
                Rectangle rRectRight = new Rectangle(nHalfWidth , 0,
                                                     nHalfWidth , UpDownRect.Height);
                //从ImageList中取一个图片
                Image symbol = leftRightImages.Images[0];

                //draw <
                if (symbol != null)
                {
                    if (this.TabCount > 0)
                    {
                        Rectangle crTab1 = this.GetTabRect(0);
                        // The left arrow uses the active image 0 when the first tab starts left of
                        // the client area, meaning part of the strip is scrolled off to the left;
                        // otherwise it uses the inactive image 2.
                        if (crTab1.Left < ctlWhole.Left)
                            g.DrawImage(symbol, rRectLeft,
                                0, 0, rRectLeft.Width, rRectLeft.Height, GraphicsUnit.Pixel);
                        else
                        {
                            symbol = leftRightImages.Images[2];
                            if (symbol != null)
                                g.DrawImage(symbol, rRectLeft,
                                    0, 0, rRectLeft.Width, rRectLeft.Height, GraphicsUnit.Pixel);
                        }
                    }
                }
                //draw >
                symbol = leftRightImages.Images[1];
                if (symbol != null)
                {
                    if (this.TabCount > 0)
                    {
                        Rectangle crTabN = GetTabRect(this.TabCount - 1);
                        // The right arrow uses the active image 1 when the last tab ends past the
                        // area left of the scroll window; otherwise it uses image 3. For example,
                        // a 500-wide control with a 34-wide scroll window turns it active once the
                        // last tab's right edge exceeds 466.
                        if (crTabN.Right > ctlWhole.Width - UpDownRect.Width)
                            g.DrawImage(symbol, rRectRight,                 
                                0, 0, rRectRight.Width, rRectRight.Height, GraphicsUnit.Pixel);
                        else
                        {
                            symbol = leftRightImages.Images[3];
                            if (symbol != null)
                                g.DrawImage(symbol, rRectRight,
                                    0, 0, rRectRight.Width, rRectRight.Height, GraphicsUnit.Pixel);
                           
                        }
                    }
                }

           
        }
        /// <summary>
        /// Holds the four arrow images, disposed in Dispose.
        /// </summary>
        private ImageList leftRightImages;
        /// <summary>
        /// Wraps the subclassed scroll window; it is created by FindUpDown.
        /// </summary>
        private SubClass scUpDown;
        /// <summary>
        /// Set once the scroll window has been subclassed, and cleared when FindUpDown no longer
        /// finds it.
        /// </summary>
        private bool bUpDown;
        /// <summary>
        /// 刷新向上向下
        /// </summary>
        private void UpdateUpDown()
        {
            // Asks Windows to repaint the scroll window with its background erased, so the arrows
            // reflect the current scroll state. It does nothing without a visible scroll window.
            if (bUpDown && Win32.IsWindowVisible(scUpDown.Handle))
            {
                Rectangle rRectUpDown = new Rectangle(0,0,0,0);
                Win32.GetClientRect(scUpDown.Handle, ref rRectUpDown);

                Win32.InvalidateRect(scUpDown.Handle, ref rRectUpDown, true);
            }    
        }

        private void CustomTabControl_ControlAdded(object sender, ControlEventArgs e)
        {
            // Adding a page can make the scroll window appear, so it is searched for again before
            // its arrows are redrawn.
            FindUpDown();
            UpdateUpDown();
        }

        private void CustomTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateUpDown();
        }

        private void CustomTabControl_ControlRemoved(object sender, ControlEventArgs e)
        {
            // Removing a page can make the scroll window disappear, so the search runs again and
            // clears bUpDown if it is gone.
            FindUpDown();
            UpdateUpDown();
        }

        private void CustomTabControl_SizeChanged(object sender, EventArgs e)
        {

        }
    }
}
