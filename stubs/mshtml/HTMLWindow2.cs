// Stand-in for Internet Explorer's DOM interop (mshtml): only the page window's execScript,
// which BrowserControl calls to inject the widget namespace. There is no page engine here.
namespace mshtml
{
    public interface HTMLWindow2
    {
        object execScript(string code, string language);
    }
}
