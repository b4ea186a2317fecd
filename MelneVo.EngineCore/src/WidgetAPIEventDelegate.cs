/*
 * Declares the callback signature that receives browser-open requests.
 */
namespace MelneVo.EngineCore
{
    public delegate void OpenWebBrowserHandler(OpenWebBrowserArgs e);
}
