/*
 * Carries a BrowserCommands flag set to handlers. MainForm tests each bit to enable or disable the
 * matching navigation button.
 */
using System;

namespace MelneVo.CustomWebBrowser
{
    public class CommandStateEventArgs : EventArgs
    {
        private BrowserCommands _commands;

        public CommandStateEventArgs(BrowserCommands commands)
        {
            _commands = commands;
        }

        public BrowserCommands BrowserCommands
        {
            get { return _commands; }
        }
    }
}
