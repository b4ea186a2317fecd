using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Resources;
using MelneVo.Controls;
using MelneVo.Controls.Resources.CopyrightAndAboutUs;
using MelneVo.Helpers;
using MelneVo.Controls.Resources.HotToday;

namespace MelneVo.Controls.SystemTray
{
    public sealed partial class frmAboutChild : Form
    {
        /// <summary>
        /// dpi变化的倍数
        /// </summary>
        private float m_DpiChangePercent = GlobalValue.GetDpi() / GlobalValue.StdDpi;

        /// <summary>
        /// Page address passed to the two-argument constructor. It stays empty with the
        /// parameterless constructor, which navigates nowhere.
        /// </summary>
        private string UrlPath = string.Empty;
        public frmAboutChild()
        {
            this.InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.None;
        }
        protected override CreateParams CreateParams
        {
            get
            {
                // Read each time the window handle is created; the base parameters are kept and
                // only the bit 128 is added to the extended style.
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 128;
                return cp;
            }
        }

        public frmAboutChild(string Showpath, Image img_bg)
        {
            this.InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.None;
            this.UrlPath = Showpath;
            this.BackgroundImage = img_bg;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            // Loading happens after the constructor returns, so the page zoom and layout
            // adjustments run later in the DocumentCompleted handler, not here.
            this.webB_Copyright.Navigate(this.UrlPath);
            this.webB_Copyright.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webB_Copyright_DocumentCompleted);
            // Clips the window to its current size; OnResize repeats this whenever the size later
            // changes.
            this.ResetRegion();
        }

        private void webB_Copyright_DocumentCompleted(Object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // When the helper reports that DPI scaling is in use, the page and the controls are
            // left exactly as designed.
            if (ResolutionDPIHelper.IsUseDpiScaling())
            {
                return;
            }

            if (this.webB_Copyright.Document != null && this.webB_Copyright.Document.Body != null)
            {
                // Invariant culture keeps a dot as the decimal separator, so a ratio of 1.25 is
                // written as "zoom:1.25" under any system locale.
                this.webB_Copyright.Document.Body.Style = "zoom:" + m_DpiChangePercent.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            // Exact float match, so only a ratio of exactly 1.25 takes this branch. The panel,
            // both pictures and the form all shift or shrink by the same 30 pixels, which keeps
            // their right edges the same distance from the form's edge.
            if (this.m_DpiChangePercent == 1.25)
            {
                this.pal_textBG.Width = this.pal_textBG.Width - 30;
                this.pic_OkClick.Location = new Point(this.pic_OkClick.Location.X - 30, this.pic_OkClick.Location.Y);
                this.picClose.Location = new Point(this.picClose.Location.X - 30, this.picClose.Location.Y);

                // Changing Width raises OnResize, which rebuilds the clipping region for the
                // narrower form.
                this.Width -= 30;

            }
            if (this.m_DpiChangePercent == 1.5)
            {
                if (this.webB_Copyright.Document != null && this.webB_Copyright.Document.Body != null)
                {
                    // Replaces the zoom set above: the float ratio plus the double 0.05 gives
                    // 1.55, written as "zoom:1.55".
                    this.webB_Copyright.Document.Body.Style = "zoom:" + (this.m_DpiChangePercent + 0.05).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }

                // Mirrors the 1.25 case in the other direction: the panel, both pictures and the
                // form widen or move right by 10 pixels.
                this.pal_textBG.Width = this.pal_textBG.Width + 10;
                this.pic_OkClick.Location = new Point(this.pic_OkClick.Location.X + 10, this.pic_OkClick.Location.Y);
                this.picClose.Location = new Point(this.picClose.Location.X + 10, this.picClose.Location.Y);

                this.Width += 10;
            }
        }

        private void ResetRegion()
        {
            // The path covers the full current width and height, so it has to be rebuilt after
            // every size change; it is disposed once the Region has been built from it.
            System.Drawing.Drawing2D.GraphicsPath pa = DrawingHelper.GetRoundedRectPath4(new Rectangle(0, 0, this.Width, this.Height), 18);
            this.Region = new Region(pa);
            pa.Dispose();
        }

        protected override void OnResize(EventArgs e)
        {
            this.ResetRegion();
            base.OnResize(e);
        }

        /// <summary>
        /// The OK picture's event handlers are attached here rather than in the designer, so it
        /// responds only after the form has loaded. Its size of 73 by 31 replaces the designer's 86
        /// by 36, and the image is stretched to fit.
        /// </summary>
        private void HalfTransparentChildForm_Load(object sender, EventArgs e)
        {

            this.pal_textBG.BackgroundImage = CopyrightAndAboutUs.TextFontBG;
            this.pal_textBG.BackColor = Color.Transparent;
            this.lbl_Version.BackColor = Color.Transparent;
            this.lbl_Version.ForeColor = Color.White;
            this.lbl_VersionForm.BackColor = Color.Transparent;
            this.lbl_VersionForm.ForeColor = Color.White;
            this.lbl_Copyright.BackColor = Color.Transparent;
            this.lbl_Copyright.ForeColor = System.Drawing.Color.White;
            this.lbl_http.BackColor = System.Drawing.Color.Transparent;
            this.lbl_http.ForeColor = System.Drawing.Color.White;
            this.pic_OkClick.Image = CopyrightAndAboutUs.OKClick;
            this.pic_OkClick.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pic_OkClick.BackColor = Color.Transparent;
            this.pic_OkClick.Size = new Size(73, 31);
            this.pic_OkClick.Click += new System.EventHandler(this.pic_OkClick_Click);
            this.pic_OkClick.MouseHover += new System.EventHandler(this.pic_OkClick_MouseHover);
            this.pic_OkClick.MouseLeave += new System.EventHandler(this.pic_OkClick_MouseLeave);
            this.pic_OkClick.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_OkClick_MouseDown);

            // The click handler passes the link's data, not the label text, to the browser
            // process; the text is set to the same address so the shown and opened addresses
            // match.
            this.lbl_http.Links[0].LinkData = "http://melnevo.example";
            this.lbl_http.Text = "http://melnevo.example";
            string ver = MelneVoPathHelper.GetRegString(RegItem.PackageVer);
            if (!string.IsNullOrEmpty(ver))
            {
                // Appended straight onto the designer text. "melnevo" and "1.2" give
                // "melnevo1.2". A missing or empty registry value leaves the base text unchanged.
                this.lbl_Version.Text += ver;
            }
        }



        private void TitleClose_Click(object sender, System.EventArgs e)
        {
            // The pressed image goes into BackgroundImage, while the hover and leave handlers swap
            // Image; the form closes straight afterwards.
            this.picClose.BackgroundImage = HotToday.TodayClose_c;
            Close();
        }

        private void TitleClose_MouseHover(object sender, System.EventArgs e)
        {
            this.picClose.Image = HotToday.TodayClose_h;
        }
        private void TitleClose_MouseLeave(object sender, System.EventArgs e)
        {
            this.picClose.Image = HotToday.TodayClose_n;
        }

        /// <summary>
        /// The OK picture has three image states: normal on leave and on click, hover on hover, and
        /// pressed on mouse down. A click resets it to normal and closes the form.
        /// </summary>
        private void pic_OkClick_Click(object sender, System.EventArgs e)
        {
            this.pic_OkClick.Image = CopyrightAndAboutUs.OKClick;
            Close();
        }
        private void pic_OkClick_MouseHover(object sender, System.EventArgs e)
        {
            this.pic_OkClick.Image = CopyrightAndAboutUs.okClick_h;
        }
        private void pic_OkClick_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.pic_OkClick.Image = CopyrightAndAboutUs.okClick_c;
        }
        private void pic_OkClick_MouseLeave(object sender, System.EventArgs e)
        {
            this.pic_OkClick.Image = CopyrightAndAboutUs.OKClick;
        }

        private void lbl_http_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Starts iexplore.exe with the clicked link's LinkData as its argument.
            Process.Start("iexplore.exe", e.Link.LinkData.ToString());
        }
    }
}
