/*
 * Converts sizes, positions and font sizes laid out for 1366x768 at 96 DPI into values for the
 * current screen. Each transform first calls the private Init. Init loads the DPI ratio, size
 * ratio and zoom flag, or the font ratio, only when a caller has set IsNeedInit or IsNeedInitFont,
 * and then clears that flag. When the screen is below the standard resolution, results are
 * multiplied by m_SizePercent, and most transforms also divide by a DPI ratio.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MelneVo.Helpers;

namespace MelneVo.Helpers
{
    public class ResolutionDPIHelper
    {
        private static bool m_IsNeedZoom;
        private static float m_DpiPercent;
        private static double m_SizePercent;
        private static float m_FontDpiPercent;

        private static void Init()
        {
            // Copies GlobalValue.SizePercent as it stands, so that field must be assigned before
            // IsNeedInit is set.
            if (IsNeedInit)
            {
                Init(GlobalValue.GetDpi() / GlobalValue.StdDpi, GlobalValue.SizePercent, IsNeedZoom());
                IsNeedInit = false;
            }

            // Above 96 DPI the font ratio is the DPI ratio times 4/3, so 120 DPI gives 1.25 *
            // 1.3333 = 1.6667; at or below 96 DPI it is 1.
            if (IsNeedInitFont)
            {
                float dpi;
                if (GlobalValue.GetDpi() > GlobalValue.StdDpi)
                {
                    dpi = (GlobalValue.GetDpi() / GlobalValue.StdDpi) * 1.3333333333333333f;
                }
                else
                {
                    dpi = 1.0f;
                }
                InitFont(dpi);
                IsNeedInitFont = false;
            }

        }

        public static bool IsNeedZoom()
        {
            // True when either dimension is below 1366x768, for example 1280x1024 because its
            // width is short.
            if (GlobalValue.ScreenWidth < GlobalValue.StdScreenWidth || GlobalValue.ScreenHeight < GlobalValue.StdScreenHeight)
            {
                return true;
            }
            return false;
        }

        public static void Init(float dpipercent,double sizepercent,bool isneedzoom)
        {
            m_IsNeedZoom = isneedzoom;
            m_DpiPercent = dpipercent;
            m_SizePercent = sizepercent;
        }

        /// <summary>
        /// Defaults to false, so until a caller sets it, the transforms use whatever Init(float,
        /// double, bool) last stored.
        /// </summary>
        public static bool IsNeedInit;

        public static bool IsNeedInitFont;

        public static void InitFont(float fontDpiPercent)
        {
            m_FontDpiPercent = fontDpiPercent;
        }

        /// <summary>
        /// Example with DPI scaling on at 120 DPI (ratio 1.25): 500x400 becomes 400x320 without
        /// zoom, and 360x288 with a size ratio of 0.9. With scaling off, only the size ratio
        /// applies.
        /// </summary>
        public static Size GetTransSize(int width, int height)
        {
            Init();
            if (IsUseDpiScaling())
            {
                if (!m_IsNeedZoom)
                {
                    return new Size(Convert.ToInt32(width / m_DpiPercent), Convert.ToInt32(height / m_DpiPercent));
                }
                else
                {
                    return new Size(Convert.ToInt32((width * m_SizePercent) / m_DpiPercent), Convert.ToInt32((height * m_SizePercent) / m_DpiPercent));
                }
            }
            else
            {
                if (!m_IsNeedZoom)
                {
                    return new Size(width, height);
                }
                else
                {
                    return new Size(Convert.ToInt32(width * m_SizePercent), Convert.ToInt32(height * m_SizePercent));
                }
            }
            
        }

        /// <summary>
        /// Unlike GetTransSize, this divides by the DPI ratio without consulting IsUseDpiScaling.
        /// </summary>
        public static Point GetTransPoint(int x, int y)
        {
            Init();
            if (!m_IsNeedZoom)
            {
                return new Point(Convert.ToInt32(x / m_DpiPercent), Convert.ToInt32(y / m_DpiPercent));
            }
            else
            {
                return new Point(Convert.ToInt32((x * m_SizePercent) / m_DpiPercent), Convert.ToInt32((y * m_SizePercent) / m_DpiPercent));
            }
        }

        /// <summary>
        /// Each call creates a new Microsoft YaHei font in points with GDI character set 134, and
        /// the caller must dispose it. The zoom branch rounds the size with Convert.ToInt32, so 12
        /// * 0.9 / 1 = 10.8 becomes 11; the other branch keeps fractions.
        /// </summary>
        public static Font GetTransFont(float fontsize)
        {

            Init();
            if (!m_IsNeedZoom)
            {
                return new Font("Microsoft YaHei", fontsize / m_FontDpiPercent, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            }
            else
            {
                return new Font("Microsoft YaHei", Convert.ToInt32(fontsize * m_SizePercent / m_FontDpiPercent), FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            }
        }

        public static Point GetCenterScreenPoint(int width, int height)
        {
            Init();
            int x;
            int y;
            // With DPI scaling, the screen size is divided by the DPI ratio first: width 1920 at
            // 1.5 gives 1280, so an 800-wide window gets x = 240. A window larger than the screen
            // gets a negative value.
            if (IsUseDpiScaling())
            {
                x = (Convert.ToInt32((GlobalValue.ScreenWidth / GlobalValue.GetDpiPercent())) - width) / 2;
                y = (Convert.ToInt32((GlobalValue.ScreenHeight / GlobalValue.GetDpiPercent())) - height) / 2;
            }
            else
            {
                x = (GlobalValue.ScreenWidth - width) / 2;
                y = (GlobalValue.ScreenHeight - height) / 2;
            }
            return new Point(x, y);
        }

        public static Point GetCenterParent(int width, int height,Control parent)
        {
            Init();
            int x = (parent.Width - width) / 2;
            int y = (parent.Height - height) / 2;
            return new Point(x, y);
        }

        public static Point GetCenterScreenX(int width, int height)
        {
            Init();
            int x;
            if (IsUseDpiScaling())
            {
                x = (Convert.ToInt32((GlobalValue.ScreenWidth / GlobalValue.GetDpiPercent())) - width) / 2;
            }
            else
            {
                x = (GlobalValue.ScreenWidth - width) / 2;
            }
            // Only x is centred; y is the passed height plus TaskBarHelper.TopDockHeight.
            return new Point(x, height + TaskBarHelper.TopDockHeight);
        }

        public static bool IsSmallThanMinResolution()
        {
            // Either dimension below 1024x600 counts as too small.
            if (GlobalValue.ScreenWidth < 1024 || GlobalValue.ScreenHeight < 600)
            {
                return true;
            }
            return false;

        }

        public static Size GetFullScreenSize()
        {
            // Uses the working area cached by GlobalValue's static constructor, whereas
            // GetWorkingArea queries the primary screen again.
            return new Size(GlobalValue.WorkingAreaWidth, GlobalValue.WorkingAreaHeight);
        }

        public static Size GetWorkingArea()
        {
            return new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
        }

        public static Size GetSystemBounds()
        {
            return new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
        }

        public static bool IsUseDpiScaling()
        {
            // Reads the registry on every call. A missing value converts to 0, and non-numeric
            // text throws and is swallowed, so both give false.
            bool isUseDpi = false;
            string useDpiStr = RegistryKeyHelper.GetCurrentUserRegistryKeyFromRoot("Software\\Microsoft\\Windows\\DWM", "UseDpiScaling");
            try
            {
                isUseDpi = (Convert.ToInt32(useDpiStr) == 1);
            }
            catch
            {
            }

            return isUseDpi;
        }

    }
}
