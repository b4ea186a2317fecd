/*
 * Keeps a small, nearly transparent borderless top-most window that the user drags around the
 * screen, with a visible frmDesktopDock form riding on top of it at the same location. The
 * constructor creates and shows that dock form as an owned window. The mouse handlers move this
 * window and clamp it to the working area, and the location-change handler then copies the new
 * position to the dock form. On load it checks the screen resolution, shows and registers the
 * channel container, and places the window near the top of the screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelneVo.Helpers;
using MelneVo.CustomWebBrowser;
namespace MelneVo
{
    public class frmDesktopDockChild : Form
    {


        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmDesktopDockChild
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = global::MelneVo.Resources.DesktopDock.DesktopDock.Dock_background_h;
            this.ClientSize = new System.Drawing.Size(270, 29);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmDesktopDockChild";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "frmDesktopDockChild";
            this.TransparencyKey = System.Drawing.Color.Black;
            this.Load += new System.EventHandler(this.frmDesktopDockChild_Load);
            this.Enter += new System.EventHandler(this.frmDesktopDockChild_Enter);
            this.Leave += new System.EventHandler(this.frmDesktopDockChild_Leave);
            this.ResumeLayout(false);
        }

        private frmDesktopDock childForm;

        public frmDesktopDockChild()
        {
            InitializeComponent();
            this.Resize += new System.EventHandler(this.HalfTransparentForm_Resize);
            this.LocationChanged += new System.EventHandler(this.HalfTransparentForm_LocationChanged);
            this.MouseLeave += new System.EventHandler(this.HalfTransparentForm_MouseLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HalfTransparentForm_MouseUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HalfTransparentForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HalfTransparentForm_MouseMove);
            this.MouseEnter += new System.EventHandler(this.HalfTransparentForm_MouseEnter);
            // An opacity of 0.01 keeps this form almost invisible, so only the dock form shows at
            // the same spot.
            this.Opacity = 0.01;
            childForm = new frmDesktopDock();
            childForm.Owner = this;
            childForm.Dock = DockStyle.Fill;
            childForm.Show();
            childForm.BringToFront();
            this.FormBorderStyle = FormBorderStyle.None;
            this.TopMost = true;
        }
        public frmDesktopDockChild(string channeltype)
            : this()
        {
        }
        /// <summary>
        /// Set by a left-button press and cleared on release or when the cursor leaves; while it is
        /// false, MouseMove does nothing.
        /// </summary>
        private bool m_IsMouseDown = false;
        /// <summary>
        /// Negated client-area press point, so adding it to the screen cursor position gives the
        /// window's new top-left corner.
        /// </summary>
        private Point m_MouseOffset;

        private void HalfTransparentForm_MouseEnter(object sender, EventArgs e)
        {
        }
        private void HalfTransparentForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_IsMouseDown)
            {
                Point pt = Control.MousePosition;
                // For example, pressing at client point (10,5) and moving to screen point
                // (500,300) gives a location of (490,295), which keeps the grabbed point under the
                // cursor.
                pt.Offset(m_MouseOffset.X, m_MouseOffset.Y);
                if (pt.X < 0)
                {
                    pt.X = 0;
                }
                // This stops the right edge from passing the working area; with a width of 1920
                // and a window width of 270, X is capped at 1650.
                if (pt.X + this.Width > GlobalValue.WorkingAreaWidth)
                {
                    pt.X = GlobalValue.WorkingAreaWidth - this.Width;
                }
                if (pt.Y < 0)
                {
                    pt.Y = 0;
                }
                if (pt.Y + this.Height > GlobalValue.WorkingAreaHeight)
                {
                    pt.Y = GlobalValue.WorkingAreaHeight - this.Height;
                }

                this.Location = pt;
            }
        }
        private void HalfTransparentForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_MouseOffset = new Point(-e.X, -e.Y);
                m_IsMouseDown = true;
            }
        }

        private void HalfTransparentForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_IsMouseDown = false;
            }
        }

        public void HalfTransparentForm_MouseLeave(object sender, EventArgs e)
        {
            // Ending the drag here means a button released outside the form cannot leave the
            // window stuck following the cursor.
            m_IsMouseDown = false;
        }
        private void HalfTransparentForm_Resize(object sender, EventArgs e)
        {
        }

        void HalfTransparentForm_LocationChanged(object sender, EventArgs e)
        {
            if (childForm != null)
            {
                // Every move of this window, by dragging or in Load, is copied to the dock form so
                // the two stay aligned.
                childForm.Location = this.Location;
            }
        }

        private void frmDesktopDockChild_Load(object sender, EventArgs e)
        {
            this.Owner = ChannelManager.Instance.ChannelContainer;
            // On a screen that is too small it shows a message box and exits before the container
            // is shown or the window is placed.
            if (ResolutionDPIHelper.IsSmallThanMinResolution())
            {
                EngineCore.MelneVoMessageBox.Show("提示", "分辨率小于正常显示最小分辨率,请退出重置。", EngineCore.Buttons.OK, EngineCore.Icons.Information);
                Application.Exit();
                return;
            }
            ChannelManager.Instance.ChannelContainer.IsShowBackground = true;
            // Setting the container's transparency key to its own back color makes the pixels in
            // that color see-through.
            ChannelManager.Instance.ChannelContainer.TransparencyKey = ChannelManager.Instance.ChannelContainer.BackColor;
            ChannelManager.Instance.ChannelContainer.Show();
            CustomWebBrowser.WebBrowserManager.Instance.ChannelForm = ChannelManager.Instance.ChannelContainer;
            Owner = ChannelManager.Instance.ChannelContainer;
            this.Size = new Size(270, 29);
            // With a working-area width of 1920 this gives x = (1920 - 322) / 2 = 799, and y stays
            // 5 pixels from the top.
            int x = (GlobalValue.WorkingAreaWidth - 322) / 2;
            this.Location = new Point(x, 5);
            GlobalValue.SizePercent = GlobalValue.GetSizePercent();
        }

        private void frmDesktopDockChild_Enter(object sender, EventArgs e)
        {
        }

        private void frmDesktopDockChild_Leave(object sender, EventArgs e)
        {
            // The window goes back to near-invisible only when focus leaves while the cursor is
            // still inside its bounds.
            if (this.Bounds.Contains(Cursor.Position))
            {
                this.Opacity = 0.01;
            }
        }
    }
}
