using System.Drawing;
using System.Windows.Forms;

namespace ViewSign_Console
{
    /// <summary>
    /// Finds the main screen, the pen display and the screen that holds a point.
    /// </summary>
    internal static class ScreenUtil
    {
        public static void GetMainScreenInfo(ref Rectangle rect)
        {
            rect = Screen.PrimaryScreen.Bounds;
        }

        /// <summary>
        /// The pen display is the first screen that is not the primary one. With a single screen
        /// the primary one is returned.
        /// </summary>
        public static void GetPenDispScreenInfo(ref Rectangle rect)
        {
            rect = Screen.PrimaryScreen.Bounds;
            foreach (Screen screen in Screen.AllScreens)
            {
                if (!screen.Primary)
                {
                    rect = screen.Bounds;
                    break;
                }
            }
        }

        /// <summary>
        /// The offsets become pos less the top-left corner of the screen that holds it. Where no
        /// screen holds pos they keep the caller's values.
        /// </summary>
        public static void GetWindowOffset(Point pos, ref int offset_x, ref int offset_y)
        {
            Screen screen = FindScreen(pos);
            if (screen != null)
            {
                offset_x = pos.X - screen.Bounds.X;
                offset_y = pos.Y - screen.Bounds.Y;
            }
        }

        public static bool IsOutOfScreenRange(Point pos)
        {
            return (FindScreen(pos) == null);
        }

        private static Screen FindScreen(Point pos)
        {
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.Bounds.Contains(pos))
                {
                    return screen;
                }
            }
            return null;
        }
    }
}
