/*
 * Holds process-wide display values and flags. The static constructor runs on first use of the
 * class: it snapshots the primary screen's working area and bounds and reads HotNewsId from the
 * app settings. The helper methods derive DPI and scale ratios from the registry and from those
 * cached sizes. ResolutionDPIHelper reads these fields, and SizePercent stays zero until some
 * caller assigns it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Configuration;
using System.Text;

namespace MelneVo.Helpers
{
    public class GlobalValue
    {
        public const int StdScreenWidth = 1366;//标准 分辨率
        public const int StdScreenHeight = 768;//标准 分辨率
        public const float StdDpi = 96.0f;//标准 DPI
        public const string LocalServerPort = "8060";

        /// <summary>
        /// Runs only once, so the screen sizes are not refreshed and go stale after a display
        /// change unless they are reassigned.
        /// </summary>
        static GlobalValue()
        {
            WorkingAreaWidth = Screen.PrimaryScreen.WorkingArea.Width;
            WorkingAreaHeight = Screen.PrimaryScreen.WorkingArea.Height;
            ScreenWidth = Screen.PrimaryScreen.Bounds.Width;
            ScreenHeight = Screen.PrimaryScreen.Bounds.Height;
            EngineVersion = "Melnevo 2.5";
            IsFirstSwitchChannel = true;
            // Null when the app settings have no HotNewsId key.
            HotNewsId = ConfigurationManager.AppSettings["HotNewsId"];

        }

        public static int WorkingAreaWidth;//工作区域宽
        public static int WorkingAreaHeight;//工作区域高
        public static int ScreenWidth;//显示区域
        public static int ScreenHeight;//显示区域
        public static double SizePercent;//缩放比例
        public static string EngineVersion;
        public const int TileWidth = 130;
        public const int TileHeight = 150;
        public const int RowsCount = 4;
        public const int ColsCount = 8;
        /// <summary>
        /// Script line that binds the name System to window.external for hosted pages.
        /// </summary>
        public const string InjectNameSpace = "var System = window.external;";
        public const string ilWidth = "ilwidth";
        public const string ilHeight = "ilheight";
        public const int CustBrowserWidth = 911;
        public const int CustBrowserHeight = 580;

        public static bool IsOffLineMode;//是否离线
        public static bool IsNetWorkOK;//链接网络是否有效
        public static bool IsFirstSwitchChannel;//时首次切换频道

        /// <summary>
        /// Windows message sent after the display resolution changes.
        /// </summary>
        public const int WM_DISPLAYCHANGE = 0x007E;

        public static string HotNewsId;

        public static float GetDpi()
        {
            // An absent value comes back as null, which Convert.ToInt32 turns into 0, while
            // non-numeric text throws.
            string DpiStr = MelneVo.Helpers.RegistryKeyHelper.GetCurrentUserRegistryKeyFromRoot(@"Control Panel\Desktop\WindowMetrics", "AppliedDPI");
            return Convert.ToInt32(DpiStr);
        }

        public static float GetDpiPercent()
        {
            // Example: AppliedDPI 144 gives 144 / 96 = 1.5.
            return GetDpi() / GlobalValue.StdDpi;
        }

        public static double GetSizePercent()
        {
            // Returns the smaller of the width and height ratios to 1366x768, so scaled content
            // fits both axes. For example, 1280x1024 gives 0.937 from the width, and 1920x1080
            // gives 1.4056 because 1920/1366 is just under 1080/768.
            if (Convert.ToDouble(ScreenWidth) / Convert.ToDouble(GlobalValue.StdScreenWidth) >= Convert.ToDouble(ScreenHeight) / Convert.ToDouble(StdScreenHeight))
            {
                return Convert.ToDouble(ScreenHeight) / Convert.ToDouble(StdScreenHeight);
            }
            else
            {
                return Convert.ToDouble(ScreenWidth) / Convert.ToDouble(StdScreenWidth);
            }
        }

        [DllImportAttribute("midlib.dll", EntryPoint = "MID_GetPSN")]
        public static extern bool MID_GetPSN(StringBuilder psn);

        public static string GetPSN()
        {
            StringBuilder sb = new StringBuilder();
            // Returns an empty string when the native call reports failure, and otherwise whatever
            // text it wrote into the builder.
            if (!MID_GetPSN(sb))
            {
                return "";
            }
            return sb.ToString();
        }

        public static bool IsWindows7()
        {
            OperatingSystem os = Environment.OSVersion;
            int main = os.Version.Major;
            int sub = os.Version.Minor;
            // Windows 7 is 6.1; Vista is 6.0, and 8 and 8.1 are 6.2 and 6.3.
            if (main == 6 && sub == 1)
            {
                return true;
            }
            return false;
        }


        public const string DeskWindows = "Windows桌面";
        public const string DeskHot = "热点桌面";
        public const string DeskMusic = "影音桌面";
        public const string DeskGame = "游戏桌面";
        public const string DeskBook = "阅读桌面";
        public const string DeskLife = "生活桌面";
        public const string DeskCloud = "云应用桌面";

    }
}
