using System.Windows.Forms;

namespace MelneVo.Controls
{
    /// <summary>
    /// The widget gallery window of a desk page, owned by the dimmed mask it is opened over.
    /// </summary>
    public class frmAddWidget : Form
    {
        public frmAddWidget(ucDeskPage page, Form maskForm)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new System.Drawing.Size(1012, 656);
            Owner = maskForm;
            Controls.Add(new ucWidgetManager(page));
        }
    }
}
