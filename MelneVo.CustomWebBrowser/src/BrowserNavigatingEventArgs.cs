/*
 * Carries the details of a navigation that has not happened yet: the target URL, the frame name, a
 * UrlContext and an automation object. Being a CancelEventArgs, it also carries a Cancel flag that
 * a handler can set for the raising code to read.
 */
using System;
using System.ComponentModel;

namespace MelneVo.CustomWebBrowser
{
    public class BrowserNavigatingEventArgs : CancelEventArgs
    {
        private Uri _Url;
        private string _Frame;
        private UrlContext navigationContext;
        private object _pDisp;


        public Uri Url
        {
            get { return this._Url; }
        }

        public string Frame
        {
            get { return this._Frame; }
        }

        /// <summary>
        /// Gets the <typeparamref name="UrlContext"/> object specifying context 
        /// for the navigating events.
        /// </summary>
        public UrlContext NavigationContext
        {
            get { return this.navigationContext; }
        }
        /// <summary>
        /// This is the only writable member. It holds the constructor's first argument until it is
        /// replaced.
        /// </summary>
        public object AutomationObject
        {
            get { return this._pDisp; }
            set { this._pDisp = value; }
        }
        /// <summary>
        /// Stores each argument as given, with no null checks.
        /// </summary>
        public BrowserNavigatingEventArgs(object automation, Uri url, string frame, UrlContext navigationContext)
        {
            this._Url = url;
            this._Frame = frame;
            this.navigationContext = navigationContext;
            this._pDisp = automation;
        }
    }
}
