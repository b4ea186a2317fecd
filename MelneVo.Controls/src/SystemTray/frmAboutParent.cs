/*
 * A form with opacity 0 that hosts a child form, keeping the child's size and location equal to
 * its own and letting the user drag it with the mouse. The two-argument constructor builds the
 * child and wires the drag and sync handlers. Load then shows the child as a modal dialog centred
 * on screen. Drag state is shared between the mouse handlers through the button flag and the grab
 * point.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;

namespace MelneVo.Controls.SystemTray
{
    public class frmAboutParent : Form
    {

        /// <summary>
        /// Client-area point where the drag began; MouseMove measures its offsets from this point.
        /// </summary>
        private System.Drawing.Point m_MousePosition = new Point(0, 0);
        public frmAboutParent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only this constructor attaches the drag and sync handlers, so a form made with the
        /// parameterless constructor neither drags nor tracks a child.
        /// </summary>
        public frmAboutParent(string Showpath, System.Drawing.Image img_bg)
        {
            InitializeComponent();

            this.Resize += new System.EventHandler(this.HalfTransparentForm_Resize);
            this.LocationChanged += new System.EventHandler(this.HalfTransparentForm_LocationChanged);
            this.MouseLeave += new System.EventHandler(this.HalfTransparentForm_MouseLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HalfTransparentForm_MouseUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HalfTransparentForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HalfTransparentForm_MouseMove);

            // Opacity 0 makes the form itself invisible, so only the child is seen.
            this.Opacity = 0;

            childForm = new MelneVo.Controls.SystemTray.frmAboutChild(Showpath, img_bg);

            // The child is owned by this form, so it stays above it.
            childForm.Owner = this;
            childForm.Dock = DockStyle.Fill;
            childForm.Anchor = AnchorStyles.Top;
            childForm.ShowInTaskbar = false;

        }
        private void HalfTransparentForm_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves the form by the cursor's offset from the grab point. For example, a form at
            // (100,100) grabbed at (10,10) and then moved to (15,12) goes to (105,102). After the
            // move the cursor sits at (10,10) in client terms again, so the offsets do not pile
            // up.
            if (isLButtonDown)
            {
                this.Location = new System.Drawing.Point(this.Location.X + e.X - m_MousePosition.X, this.Location.Y + e.Y - m_MousePosition.Y);
            }

        }

        private void HalfTransparentForm_MouseDown(object sender, MouseEventArgs e)
        {
            isLButtonDown = true;
            m_MousePosition = e.Location;

        }

        private void HalfTransparentForm_MouseUp(object sender, MouseEventArgs e)
        {
            isLButtonDown = false;
        }

        /// <summary>
        /// Leaving the form ends the drag, so later moves without a press do nothing.
        /// </summary>
        private void HalfTransparentForm_MouseLeave(object sender, System.EventArgs e)
        {
            isLButtonDown = false;
        }

        private void HalfTransparentForm_Resize(object sender, System.EventArgs e)
        {
            // The null checks keep these handlers harmless when no child exists.
            if (childForm != null)
            {
                childForm.Size = this.Size;
            }
        }

        private void HalfTransparentForm_LocationChanged(object sender, System.EventArgs e)
        {
            if (childForm != null)
            {
                childForm.Location = this.Location;
            }
        }

        /// <summary>
        /// Only the two-argument constructor creates childForm; without it nothing is shown over
        /// this form.
        /// </summary>
        private void frmAboutParent_Load(object sender, EventArgs e)
        {
            if (childForm == null)
            {
                return;
            }
            childForm.StartPosition = FormStartPosition.CenterScreen;
            // ShowDialog blocks until the child closes, so the lines after it run only then.
            childForm.ShowDialog();
            childForm.BringToFront();
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.BackColor = Color.Black;
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HalfTransparentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(577, 375);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmAboutParent";
            this.Text = "HalfTransparentForm";
            this.Load += new System.EventHandler(this.frmAboutParent_Load);
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private bool isLButtonDown = false;
        private System.Drawing.Image img_bg = null;

        private frmAboutChild childForm;
    }
}
