/*
 * Declares the enums used by the browser code. BrowserCommands and UrlContext are flag sets in
 * which each value is its own bit, so members combine with |; WindowManager.CheckCommandState
 * builds a BrowserCommands mask this way.
 */
using System;
using System.Windows.Forms;

namespace MelneVo.CustomWebBrowser
{
    public enum WidgetViewTypes
    {
        Normal,
        Flyout,
        Settings,
        Offline
    }

    [Flags]
    public enum BrowserCommands
    {
        None = 0x0,
        Home = 0x1,
        Search = 0x2,
        Back = 0x4,
        Forward = 0x8,
        Stop = 0x10,
        Reload = 0x20,
        Print = 0x40,
        PrintPreview = 0x80,
    }

    [Flags]
    public enum UrlContext
    {
        None = 0x00,
        Unloading = 0x01,
        UserInited = 0x02,
        UserFirstInited = 0x04,
        OverrideKey = 0x08,
        ShowHelp = 0x10,
        HtmlDialog = 0x20,
        FromProxy = 0x40,
    }
}
