/*
 * A borderless full-screen form that holds four picture boxes, exposed through properties, and
 * paints its background only when IsShowBackground is set. Activating the form registers Alt+X as
 * a global hotkey with id 102, and Leave unregisters it. WndProc matches WM_HOTKEY messages with
 * that id and flips the form's visibility.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using MelneVo.Helpers;

namespace MelneVo
{
    public partial class frmChannel : MelneVoChannelForm
    {
        /// <summary>
        /// Starts as false, so the background stays unpainted until a caller sets IsShowBackground.
        /// </summary>
        private bool m_IsShowBackground = false;

        /// <summary>
        /// The flag values are the modifier bits RegisterHotKey expects, and they can be combined;
        /// for example, Alt | Ctrl gives 3.
        /// </summary>
        [Flags]
        public enum KeyModifiers
        {
            None = 0,
            Alt = 1,
            Ctrl = 2,
            Shift = 4,
            WindowsKey = 8
        }
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(
            IntPtr hWnd, int id, KeyModifiers fsModifiers, Keys vk);
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);


        public frmChannel()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new System.Drawing.Point(0, 0);
            // Size, MinimumSize and MaximumSize all take the same value, which pins the form to
            // the full-screen size.
            this.Size = ResolutionDPIHelper.GetFullScreenSize();
            this.MinimumSize = ResolutionDPIHelper.GetFullScreenSize();
            this.MaximumSize = ResolutionDPIHelper.GetFullScreenSize();
            this.SizeChanged += new EventHandler(frmChannel_SizeChanged);
        }

        /// <summary>
        /// 限縮表單的大小
        /// </summary>
        void frmChannel_SizeChanged(object sender, EventArgs e)
        {
            // A minimize is turned into a maximize, so the form stays on screen.
            if (this.WindowState == FormWindowState.Maximized || this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }

        public PictureBox PbxDefault
        {
            get { return this.pbxDefault; }
        }

        public PictureBox PbxCurShapShot
        {
            get { return this.pbxCurShapShot; }
        }

        public PictureBox DeskPageContainerOne
        {
            get { return this.pbxSlideIn; }
        }

        public PictureBox DeskPageContainerTwo
        {
            get { return this.pbxSlideOut; }
        }



        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Returning early skips the base erase, so the form paints no background.
            if (!IsShowBackground)
            {
                return;
            }

            base.OnPaintBackground(e);
        }

        public bool IsShowBackground
        {
            get
            {
                return m_IsShowBackground;
            }

            set
            {
                m_IsShowBackground = value;
            }
        }
        protected override void OnActivated(EventArgs e)
        {
            // This runs on every activation with the same id 102, and WndProc matches that id.
            RegisterHotKey(this.Handle, 102, KeyModifiers.Alt, Keys.X);
            base.OnActivated(e);
        }
        protected override void OnLeave(EventArgs e)
        {
            UnregisterHotKey(this.Handle, 102);
            base.OnLeave(e);
        }
        protected override void WndProc(ref Message m)
        {
            const int WM_HOTKEY = 0x0312;
            switch (m.Msg)
            {
                case WM_HOTKEY:
                    IntPtr ptr = m.WParam;
                    // For WM_HOTKEY, WParam carries the id that was passed to RegisterHotKey.
                    int id = ptr.ToInt32();
                    switch (id)
                    {
                        case 102:
                            this.Visible = !this.Visible;
                            break;
                    }
                    break;
            }
            // The base handler still runs for every message, including hotkeys.
            base.WndProc(ref m);
        }
    }
}
