using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using MelneVo.CustomWebBrowser;
using MelneVo.Helpers;

namespace MelneVo.Controls
{
    /// <summary>
    /// A desk page's search box: what is typed is searched on the search page of the page's
    /// channel (the SearchUrl setting, {0} the channel and {1} the words), in the browser window.
    /// </summary>
    public class ucSearchBar : UserControl
    {
        private readonly ChannelTypes m_ChannelType;
        private readonly TextBox txtSearch = new TextBox { BorderStyle = BorderStyle.None, Location = new Point(12, 8), Width = 200 };
        private readonly Label lbSearch = new Label { Text = "搜索", AutoSize = false, Location = new Point(220, 6), Size = new Size(40, 20), Cursor = Cursors.Hand };

        public ucSearchBar(ChannelTypes channelType)
        {
            m_ChannelType = channelType;
            Size = new Size(270, 32);
            txtSearch.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    Search();
                }
            };
            lbSearch.Click += (sender, e) => Search();
            Controls.Add(txtSearch);
            Controls.Add(lbSearch);
        }

        private void Search()
        {
            string searchUrl = ConfigurationManager.AppSettings["SearchUrl"];
            if (txtSearch.Text.Trim() == "" || string.IsNullOrEmpty(searchUrl))
            {
                return;
            }
            WebBrowserManager.Instance.ShowWebBrowser(string.Format(searchUrl, m_ChannelType, Uri.EscapeDataString(txtSearch.Text.Trim())), m_ChannelType);
        }
    }
}
