/*
 * Tests the Monitor window: restoring and saving its bounds, the live preview of a screen, clicks
 * on the preview passed on to the pen display, the reverse switch, ratio-keeping resize,
 * borderless hit-testing, the title bar and buttons, and error logging. Each test writes
 * Properties.Settings before it builds a Monitor, and then checks the settings, bounds, private
 * controls or log file afterwards. MAIN and PEN describe a two-screen layout with the pen display
 * directly to the right of the main screen. Every form a test creates is put in m_Forms so that
 * Dispose can close it, even when an assertion fails partway through.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;
using static ViewSign_Console.Tests.UiTest;

namespace ViewSign_Console.Tests
{
    public class MonitorTests : IDisposable
    {
        /// <summary>
        /// Main screen, 1280x800 at the origin; the pen display starts where this screen's width
        /// ends.
        /// </summary>
        private static readonly Rectangle MAIN = new Rectangle(0, 0, 1280, 800);
        private static readonly Rectangle PEN = new Rectangle(1280, 0, 1920, 1080);

        private readonly List<Form> m_Forms = new List<Form>();

        /// <summary>
        /// Runs after each test. It disposes every form the test opened, then pumps for 100 ms so
        /// their closing messages are handled before the next test starts.
        /// </summary>
        public void Dispose()
        {
            foreach (Form form in m_Forms)
            {
                form.Dispose();
            }
            Pump(100);
        }

        /// <summary>
        /// Writes the bounds and reverse flag that Monitor reads at startup, clears any saved
        /// maximized state, then shows the window and pumps 300 ms so the first capture can finish.
        /// </summary>
        private Monitor Open(int x = 100, int y = 100, int width = 583, int height = 441, bool reverse = false)
        {
            Properties.Settings.Default.Wnd_Monitor_Maximized = false;
            Properties.Settings.Default.WndPos_Monitor_Maximized = Point.Empty;
            Properties.Settings.Default.WndPos_Monitor = new Point(x, y);
            Properties.Settings.Default.WndSize_Monitor = new Size(width, height);
            Properties.Settings.Default.MonitorReverseChecked = reverse;
            Monitor monitor = new Monitor();
            m_Forms.Add(monitor);
            monitor.Show();
            Pump(300);
            return monitor;
        }

        /// <summary>
        /// Shows a borderless window with a solid colour at exact screen bounds, so that a capture
        /// or a click has something known to land on.
        /// </summary>
        private Form Block(Rectangle bounds, Color color)
        {
            Form form = new Form();
            m_Forms.Add(form);
            form.FormBorderStyle = FormBorderStyle.None;
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = bounds;
            form.BackColor = color;
            form.Show();
            Pump(300);
            return form;
        }

        private static Bitmap Preview(Monitor monitor)
        {
            return (Bitmap)Field<PictureBox>(monitor, "pictureBox_Monitor").Image;
        }

        /// <summary>
        /// Size of the window minus the size of the preview box: the border and title area that are
        /// not part of the screen picture.
        /// </summary>
        private static Size Margin(Monitor monitor)
        {
            return monitor.Size - Field<PictureBox>(monitor, "pictureBox_Monitor").Size;
        }

        /// <summary>
        /// Window height at which the preview area has the screen's aspect ratio. Ignoring the
        /// margin, a 583-wide window on PEN gives 583*1080/1920 = 327 by integer division.
        /// </summary>
        private static int RatioHeight(Monitor monitor, int width, Rectangle screen)
        {
            return (width - Margin(monitor).Width) * screen.Height / screen.Width + Margin(monitor).Height;
        }

        [Fact]
        public void Job1_FirstOpeningSavesDesignerBoundsAndLaterOpeningsRestore()
        {
            // A zero size stands for a first run, so the designer size 583x441 must be written
            // back into the settings.
            Monitor first = Open(0, 0, 0, 0);
            Assert.Equal(new Size(583, 441), Properties.Settings.Default.WndSize_Monitor);
            Assert.Equal(first.Location, Properties.Settings.Default.WndPos_Monitor);
            // Each open window captures a whole screen every second, which under Mono takes
            // long enough that several at once keep the message loop from ever running dry.
            first.Dispose();

            Monitor later = Open(200, 150, 700, 500, true);
            Assert.Equal(new Point(200, 150), later.Location);
            Assert.Equal(700, later.Width);
            // With reverse on, the preview shows the main screen, so the height follows MAIN's
            // ratio.
            Assert.Equal(RatioHeight(later, 700, MAIN), later.Height);
            Assert.True(Field<CheckBox>(later, "checkBox_Reverse").Checked);
            later.Dispose();

            // When the maximized flag is set, the window opens at the saved maximized position and
            // ignores the normal one.
            Properties.Settings.Default.Wnd_Monitor_Maximized = true;
            Properties.Settings.Default.WndPos_Monitor_Maximized = new Point(1400, 50);
            Monitor maximized = new Monitor();
            m_Forms.Add(maximized);
            maximized.Show();
            Pump(300);
            Assert.Equal(new Point(1400, 50), maximized.Location);
        }

        [Fact]
        public void Job1_SavedPositionOnNoScreenIsMovedOntoTheMainScreen()
        {
            Monitor monitor = Open(5000, 5000);
            // 5000,5000 lies on neither screen; the window keeps its 100,100 offset but lands on
            // the main screen.
            Assert.Equal(new Point(MAIN.X + 100, MAIN.Y + 100), monitor.Location);
        }

        [Fact]
        public void Job2_PreviewCopiesThePenDisplayAtOnceAndEverySecond()
        {
            // The block spans PEN.X+300..500 across and 200..350 down, so preview pixel (350,250)
            // falls inside it.
            Form block = Block(new Rectangle(PEN.X + 300, 200, 200, 150), Color.Red);
            Monitor monitor = Open();
            Assert.Equal(PEN.Size, Preview(monitor).Size);
            Assert.Equal(Color.Red.ToArgb(), Preview(monitor).GetPixel(350, 250).ToArgb());

            Bitmap first = Preview(monitor);
            block.BackColor = Color.Blue;
            WaitUntil(() => Preview(monitor).GetPixel(350, 250).ToArgb() == Color.Blue.ToArgb(), 2500);
            // The replaced frame has been released.
            Assert.Throws<ArgumentException>(() => first.Width);
        }

        [Fact]
        public void Job3_PressOnPreviewClicksTheMappedPointAndPutsTheCursorBack()
        {
            Form target = Block(new Rectangle(PEN.X + 400, 300, 400, 300), Color.Green);
            List<Point> clicks = new List<Point>();
            target.MouseDown += (s, e) => clicks.Add(target.PointToScreen(e.Location));
            Monitor monitor = Open();
            PictureBox pic = Field<PictureBox>(monitor, "pictureBox_Monitor");
            Cursor.Position = new Point(640, 700);

            // Scales pen-display point (600,400) into preview coordinates. The expected point
            // further down maps back with the same integer division, so any rounding matches on
            // both sides.
            int x = 600 * pic.Width / PEN.Width;
            int y = 400 * pic.Height / PEN.Height;
            Press(pic, x, y);
            // A second press while the first is still being sent is dropped.
            Press(pic, x + 5, y + 5);
            // Waits until the click has been sent before checking which clicks arrived and where
            // the cursor is.
            WaitUntil(() => !Field<bool>(monitor, "m_bEventSending"));
            Pump(500);

            Point expected = new Point(PEN.X + x * PEN.Width / pic.Width, PEN.Y + y * PEN.Height / pic.Height);
            // Only one click arrives, at the mapped point, which lies inside the target block at
            // PEN.X+400..800, 300..600.
            Assert.Equal(new[] { expected }, clicks.ToArray());
            Assert.Equal(new Point(640, 700), Cursor.Position);
        }

        [Fact]
        public void Job4_ReverseShowsTheMainScreenAndMovesTheWindowToThePenDisplay()
        {
            Monitor monitor = Open(100, 120);
            CheckBox reverse = Field<CheckBox>(monitor, "checkBox_Reverse");

            // Turning reverse on shifts the window by PEN's offset, from 100,120 to 1380,120, and
            // resizes it to the main screen's ratio.
            reverse.Checked = true;
            Assert.Equal(new Point(PEN.X + 100, PEN.Y + 120), monitor.Location);
            Assert.Equal(RatioHeight(monitor, 583, MAIN), monitor.Height);
            WaitUntil(() => Preview(monitor).Size == MAIN.Size, 2500);

            // Turning reverse off moves the window back by the same offset and takes the pen ratio
            // again.
            reverse.Checked = false;
            Assert.Equal(new Point(100, 120), monitor.Location);
            Assert.Equal(RatioHeight(monitor, 583, PEN), monitor.Height);
            WaitUntil(() => Preview(monitor).Size == PEN.Size, 2500);
        }

        /// <summary>
        /// Sends WM_SIZING (0x0214) with edge as wParam and a Win32 RECT (four ints: left, top,
        /// right, bottom) in unmanaged memory as lParam. It then reads back the rectangle the
        /// handler wrote into that memory. The buffer is freed in finally, even if the handler
        /// throws.
        /// </summary>
        private static Rectangle Sizing(Monitor monitor, int edge, Rectangle rect)
        {
            IntPtr buffer = Marshal.AllocHGlobal(16);
            try
            {
                Marshal.Copy(new[] { rect.Left, rect.Top, rect.Right, rect.Bottom }, 0, buffer, 4);
                Call(monitor, "WndProc", Message.Create(monitor.Handle, 0x0214, (IntPtr)edge, buffer));
                int[] ltrb = new int[4];
                Marshal.Copy(buffer, ltrb, 0, 4);
                return Rectangle.FromLTRB(ltrb[0], ltrb[1], ltrb[2], ltrb[3]);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        [Fact]
        public void Job5_SizingKeepsTheRatioAndTheMinimum()
        {
            Monitor monitor = Open();

            // Top edge, too low: the bottom stays, the height goes up to 300 and the width follows.
            Rectangle top = Sizing(monitor, 3, Rectangle.FromLTRB(100, 400, 900, 500));
            // Width at which a window 300 high has the pen display's ratio in its preview area.
            int width = (300 - Margin(monitor).Height) * PEN.Width / PEN.Height + Margin(monitor).Width;
            Assert.Equal(Rectangle.FromLTRB(100, 200, 100 + width, 500), top);

            // Left edge, too narrow: the right edge stays. At 400 wide the ratio gives less than
            // 300 high, so the 300 minimum height leads, as on the top edge.
            Rectangle side = Sizing(monitor, 1, Rectangle.FromLTRB(500, 100, 700, 500));
            Assert.Equal(Rectangle.FromLTRB(700 - width, 100, 700, 400), side);

            // Top-left corner: the bottom-right corner stays and the width leads.
            Rectangle corner = Sizing(monitor, 4, Rectangle.FromLTRB(100, 100, 1100, 900));
            // 1000 wide sets the height, and the top moves so that the bottom stays at 900.
            Assert.Equal(Rectangle.FromLTRB(100, 900 - RatioHeight(monitor, 1000, PEN), 1100, 900), corner);
        }

        /// <summary>
        /// Places the real cursor on the given client point and sends WM_NCHITTEST (0x0084) with
        /// zero parameters. Call returns the message after WndProc has written to it, so Result
        /// holds the answer.
        /// </summary>
        private static int HitTest(Monitor monitor, int x, int y)
        {
            Cursor.Position = monitor.PointToScreen(new Point(x, y));
            Message message = (Message)Call(monitor, "WndProc", Message.Create(monitor.Handle, 0x0084, IntPtr.Zero, IntPtr.Zero));
            return (int)message.Result;
        }

        [Fact]
        public void Job5_BorderlessEdgesAnswerHitTestWithResizeCodes()
        {
            Monitor monitor = Open();
            // Win32 hit-test codes: 17 is bottom-right, 13 top-left, 10 left and 15 bottom. The
            // centre must not report 11, the right edge.
            Assert.Equal(17, HitTest(monitor, monitor.ClientSize.Width - 3, monitor.ClientSize.Height - 3));
            Assert.Equal(13, HitTest(monitor, 2, 2));
            Assert.Equal(10, HitTest(monitor, 3, monitor.ClientSize.Height / 2));
            Assert.Equal(15, HitTest(monitor, monitor.ClientSize.Width / 2, monitor.ClientSize.Height - 2));
            Assert.NotEqual(11, HitTest(monitor, monitor.ClientSize.Width / 2, monitor.ClientSize.Height / 2));
        }

        [Fact]
        public void Job6_TitleBarMovesAndDoubleClickMaximizesAndRestores()
        {
            Monitor monitor = Open(100, 100);
            PictureBox title = Field<PictureBox>(monitor, "pictureBox_Title");

            // Presses 40,10 inside the title bar and then moves the cursor. The window should move
            // so that the pressed point ends up under the cursor, with title.Left/Top added back
            // to go from title coordinates to form coordinates.
            Press(title, 40, 10);
            Cursor.Position = new Point(500, 300);
            Drag(title, 45, 12);
            Call(title, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 45, 12, 0));
            Assert.Equal(new Point(500 - 40 - title.Left, 300 - 10 - title.Top), monitor.Location);

            Rectangle normal = monitor.Bounds;
            Call(title, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 45, 12, 0));
            Assert.True(Properties.Settings.Default.Wnd_Monitor_Maximized);
            Assert.Equal(FormWindowState.Maximized, RequestedState(monitor));

            // Stands in for the maximized bounds that the window manager would apply. The second
            // double-click must then restore the bounds saved before maximizing.
            monitor.Bounds = MAIN;
            Call(title, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 45, 12, 0));
            Assert.False(Properties.Settings.Default.Wnd_Monitor_Maximized);
            Assert.Equal(FormWindowState.Normal, RequestedState(monitor));
            Assert.Equal(normal, monitor.Bounds);
        }

        [Fact]
        public void Job7_ButtonsMinimizeCloseAndSwapImagesOnHover()
        {
            Monitor monitor = Open();
            PictureBox maximize = Field<PictureBox>(monitor, "pictureBox_Maximize");
            Call(maximize, "OnMouseHover", EventArgs.Empty);
            // Images are compared by reference against the form's own hover and normal
            // dictionaries, keyed by the control.
            Assert.Same(Images(monitor, "DICT_PIC_HOVER")[maximize], maximize.Image);
            Call(maximize, "OnMouseLeave", EventArgs.Empty);
            Assert.Same(Images(monitor, "DICT_PIC_NORMAL")[maximize], maximize.Image);
            Assert.Equal("Maximize", Field<ToolTip>(monitor, "toolTip1").GetToolTip(maximize));

            Click(Field<PictureBox>(monitor, "pictureBox_Minimize"));
            Assert.Equal(FormWindowState.Minimized, RequestedState(monitor));

            Click(Field<PictureBox>(monitor, "pictureBox_Close"));
            // The close button disposes the form rather than only hiding it.
            Assert.True(monitor.IsDisposed);
        }

        [Fact]
        public void Job8_ClosingSavesPositionSizeAndReverse()
        {
            Monitor monitor = Open();
            Field<CheckBox>(monitor, "checkBox_Reverse").Checked = true;
            // Bounds set after the window opened must be saved when it closes.
            monitor.Bounds = new Rectangle(1500, 60, 640, 400);
            monitor.Close();
            Assert.Equal(new Point(1500, 60), Properties.Settings.Default.WndPos_Monitor);
            Assert.Equal(new Size(640, 400), Properties.Settings.Default.WndSize_Monitor);
            Assert.True(Properties.Settings.Default.MonitorReverseChecked);

            // While maximized only the maximized position is saved.
            Monitor maximized = Open(100, 100);
            Call(Field<PictureBox>(maximized, "pictureBox_Title"), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 45, 12, 0));
            // Moving a maximized window must change only WndPos_Monitor_Maximized. The normal
            // position and the pen-ratio size from opening are kept.
            maximized.Bounds = PEN;
            maximized.Close();
            Assert.Equal(PEN.Location, Properties.Settings.Default.WndPos_Monitor_Maximized);
            Assert.Equal(new Point(100, 100), Properties.Settings.Default.WndPos_Monitor);
            Assert.Equal(new Size(583, RatioHeight(maximized, 583, PEN)), Properties.Settings.Default.WndSize_Monitor);
        }

        [Fact]
        public void HandlerExceptionIsWrittenToTheLog()
        {
            Monitor monitor = Open();
            // Records the log length first so that only the text added by this call is checked.
            long before = File.Exists(WriteLog.LOG_FILE_PATH) ? new FileInfo(WriteLog.LOG_FILE_PATH).Length : 0;
            // Passes a new PictureBox that is not one of the form's controls, so that the handler
            // throws and the exception is logged.
            Call(monitor, "pictureBox_Buttons_MouseHover", new PictureBox(), EventArgs.Empty);
            string added = File.ReadAllText(WriteLog.LOG_FILE_PATH).Substring((int)before);
            Assert.Matches(@"^\d{4}/\d\d/\d\d \d\d:\d\d:\d\d\.\d{3}   !!! Exception in pictureBox_Buttons_MouseHover, ", added);
        }
    }
}
