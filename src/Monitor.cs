/*
 * Shows a copy of one screen region in a borderless, topmost window, kept to that region's ratio,
 * and turns clicks on that copy into real clicks on the screen. A one-second timer calls
 * UpdateScreen, which copies the area in m_rectPenDisp into pictureBox_Monitor. CheckWindowScreen
 * chooses that area and the screen the window sits on, and the Reverse box swaps the two. A
 * mouse-down on the picture stores the point and starts SendMouseEventThread, which maps it to
 * screen coordinates and clicks there; m_MouseLock keeps capture and click apart, and
 * m_bEventSending drops new clicks while one is pending. WndProc supplies edge resizing under the
 * ratio, and the title-bar handlers move, maximize, restore and close the window, keeping its
 * bounds in application settings.
 */
using AxWMPLib;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace ViewSign_Console
{
    public partial class Monitor : Form
    {
        /// <summary>
        /// Mirrors the Win32 RECT layout, four ints in left, top, right, bottom order, so Marshal
        /// can read and write the rectangle that WM_SIZING passes by pointer; being a class, it is
        /// copied out and written back rather than edited in place.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal class RECT
        {
            internal int left;
            internal int top;
            internal int right;
            internal int bottom;
        }

        private const int WM_SIZE = 0x0005;
        /// <summary>
        /// Windows message ids: WM_NCHITTEST asks which part of the window lies under the cursor,
        /// and WM_SIZING reports the drag rectangle while a resize is in progress.
        /// </summary>
        private const int WM_NCHITTEST = 0x0084;
        private const int WM_SIZING = 0x0214;
        /// <summary>
        /// Edge codes carried in the wParam of WM_SIZING, naming the edge or corner being dragged.
        /// </summary>
        private const int WMSZ_LEFT = 1;
        private const int WMSZ_RIGHT = 2;
        private const int WMSZ_TOP = 3;
        private const int WMSZ_TOPLEFT = 4;
        private const int WMSZ_TOPRIGHT = 5;
        private const int WMSZ_BOTTOM = 6;
        private const int WMSZ_BOTTOMLEFT = 7;
        private const int WMSZ_BOTTOMRIGHT = 8;
        /// <summary>
        /// Win32 hit-test results returned from WM_NCHITTEST, so that Windows treats the spot as a
        /// sizing border of the given side.
        /// </summary>
        private const int HT_LEFT = 10;
        private const int HT_RIGHT = 11;
        private const int HT_UP = 12;
        private const int HT_UP_LEFT = 13;
        private const int HT_UP_RIGHT = 14;
        private const int HT_DOWN = 15;
        private const int HT_DOWN_LEFT = 16;
        private const int HT_DOWN_RIGHT = 17;
        /// <summary>
        /// Width in pixels of the band inside each client edge that counts as a sizing border.
        /// </summary>
        private const int CHECK_MARGIN = 10;
        /// <summary>
        /// Floor applied to the drag rectangle in WM_SIZING before the ratio is enforced.
        /// </summary>
        private const int MIN_WINDOW_WIDTH = 400;
        private const int MIN_WINDOW_HEIGHT = 300;

        /// <summary>
        /// The hit bands are rebuilt from ClientSize on each access, so they follow the current
        /// size. Each corner square overlaps two edge strips, which is why WndProc tests the
        /// corners first.
        /// </summary>
        private Rectangle R_LEFT => new Rectangle(0, 0, CHECK_MARGIN, ClientSize.Height);
        private Rectangle R_RIGHT => new Rectangle(ClientSize.Width - CHECK_MARGIN, 0, CHECK_MARGIN, ClientSize.Height);
        private Rectangle R_UP => new Rectangle(0, 0, ClientSize.Width, CHECK_MARGIN);
        private Rectangle R_UP_LEFT => new Rectangle(0, 0, CHECK_MARGIN, CHECK_MARGIN);
        private Rectangle R_UP_RIGHT => new Rectangle(ClientSize.Width - CHECK_MARGIN, 0, CHECK_MARGIN, CHECK_MARGIN);
        private Rectangle R_DOWN => new Rectangle(0, ClientSize.Height - CHECK_MARGIN, ClientSize.Width, CHECK_MARGIN);
        private Rectangle R_DOWN_LEFT => new Rectangle(0, ClientSize.Height - CHECK_MARGIN, CHECK_MARGIN, CHECK_MARGIN);
        private Rectangle R_DOWN_RIGHT => new Rectangle(ClientSize.Width - CHECK_MARGIN, ClientSize.Height - CHECK_MARGIN, CHECK_MARGIN, CHECK_MARGIN);

        /// <summary>
        /// Screen rectangle that is captured and that clicks are mapped into; its Width and Height
        /// set the ratio that every resize keeps. It stays empty until CheckWindowScreen fills it.
        /// </summary>
        private Rectangle m_rectPenDisp = new Rectangle();
        /// <summary>
        /// Form size minus picture box size, which is the title bar and frame that take no part in
        /// the ratio; the designer layout gives 9 horizontally and 42 vertically.
        /// </summary>
        private int m_iMargin_X = 0;
        private int m_iMargin_Y = 0;

        /// <summary>
        /// When false, CheckWindowScreen keeps the current position unless
        /// ScreenUtil.IsOutOfScreenRange reports it. Monitor_Load holds this false while restoring
        /// settings and sets it true afterwards, so only later Reverse toggles move the window.
        /// </summary>
        private volatile bool m_bForceChangeWndPos = false;

        /// <summary>
        /// Number of entries in the input array that SendMouseEventThread sends in one SendInput
        /// call.
        /// </summary>
        private const int TOTAL_MOUSE_INPUT = 3;
        /// <summary>
        /// Click point in pictureBox_Monitor client coordinates; it is written on the UI thread
        /// before the worker starts and read by that worker.
        /// </summary>
        private Point m_ptClick = new Point();
        /// <summary>
        /// Taken by UpdateScreen on the UI thread and by SendMouseEventThread on its worker, so a
        /// capture waits until a synthetic click, pause included, has finished.
        /// </summary>
        private object m_MouseLock = new object();
        /// <summary>
        /// Set by a mouse-down on the picture and cleared by the worker when it is done; while it
        /// is set, further mouse-downs are ignored, so at most one click is in flight.
        /// </summary>
        private volatile bool m_bEventSending = false;

        /// <summary>
        /// 各アスペクト比に合わせたウィンドウサイズに調整する。
        /// </summary>
        /// <param name="adj_pos"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        private RECT AdjustSizeByRatio(int adj_pos, RECT rect)
        {
            RECT rectNew = new RECT();
            try
            {
                rectNew.left = rect.left;
                rectNew.top = rect.top;
                rectNew.right = rect.right;
                rectNew.bottom = rect.bottom;

                // The drag size goes to the Size overload, which derives one side from the other;
                // the switch below then decides which edges stay put.
                var sizeOrg = new Size(rect.right - rect.left, rect.bottom - rect.top);
                var sizeNew = AdjustSizeByRatio(adj_pos, sizeOrg);
                // The edge opposite the dragged one stays fixed. Left and bottom-left move the
                // left edge and grow down from the top; top and top-right keep the left and bottom
                // edges; top-left keeps the right and bottom edges; any other code, including an
                // unknown one, keeps the left and top edges.
                switch (adj_pos)
                {
                    case WMSZ_LEFT:
                    case WMSZ_BOTTOMLEFT:
                        rectNew.left = rectNew.right - sizeNew.Width;
                        rectNew.bottom = rectNew.top + sizeNew.Height;
                        break;
                    case WMSZ_TOP:
                    case WMSZ_TOPRIGHT:
                        rectNew.right = rectNew.left + sizeNew.Width;
                        rectNew.top = rectNew.bottom - sizeNew.Height;
                        break;
                    case WMSZ_TOPLEFT:
                        rectNew.left = rectNew.right - sizeNew.Width;
                        rectNew.top = rectNew.bottom - sizeNew.Height;
                        break;
                    case WMSZ_RIGHT:
                    case WMSZ_BOTTOMRIGHT:
                    case WMSZ_BOTTOM:
                    default:
                        rectNew.right = rectNew.left + sizeNew.Width;
                        rectNew.bottom = rectNew.top + sizeNew.Height;
                        break;
                }
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
            return rectNew;
        }

        /// <summary>
        /// Derives one side of a window size from the other so that the part inside the margins has
        /// the captured region's ratio. For top or bottom drags the height leads; for any other
        /// code the width leads. Example with a 1920x1080 region and margins 9 and 42: width 809
        /// gives height (809-9)*1080/1920+42 = 450+42 = 492. Integer division truncates. A zero
        /// region side throws, which is logged, and the size comes back unchanged.
        /// </summary>
        private Size AdjustSizeByRatio(int adj_pos, Size sz)
        {
            var szNew = new Size(sz.Width, sz.Height);
            try
            {
                if ((WMSZ_TOP == adj_pos) || (WMSZ_BOTTOM == adj_pos))
                {
                    szNew.Width = ((sz.Height - m_iMargin_Y) * m_rectPenDisp.Width / m_rectPenDisp.Height + m_iMargin_X);
                }
                else
                {
                    szNew.Height = ((sz.Width - m_iMargin_X) * m_rectPenDisp.Height / m_rectPenDisp.Width + m_iMargin_Y);
                }
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
            return szNew;
        }

        /// <summary>
        /// Gives the borderless form sizing: WM_SIZING rewrites the drag rectangle before Windows
        /// applies it, and WM_NCHITTEST marks the edge bands as sizing borders.
        /// </summary>
        protected override void WndProc(ref Message message)
        {
            if (WM_SIZING == message.Msg)
            {
                // LParam points at the proposed window rectangle in screen coordinates; changes
                // take effect only once they are written back at the end.
                RECT rc = (RECT)Marshal.PtrToStructure(message.LParam, typeof(RECT));

                // True keeps the left (or top) edge and extends toward the right (or bottom) when
                // clamping; false keeps the right (or bottom) edge. Codes not listed leave both
                // flags true.
                bool bResizeLeft = true;
                bool bResizeTop = true;

                switch ((int)message.WParam)
                {
                    case WMSZ_LEFT: bResizeLeft = false; break;
                    case WMSZ_RIGHT: bResizeLeft = true; break;
                    case WMSZ_TOP: bResizeTop = false; break;
                    case WMSZ_BOTTOM: bResizeTop = true; break;
                    case WMSZ_TOPLEFT: bResizeLeft = false; bResizeTop = false; break;
                    case WMSZ_TOPRIGHT: bResizeLeft = true; bResizeTop = false; break;
                    case WMSZ_BOTTOMLEFT: bResizeLeft = false; bResizeTop = true; break;
                    case WMSZ_BOTTOMRIGHT: bResizeLeft = true; bResizeTop = true; break;
                }
                // The minimum is applied first so the ratio works from a legal size; the clamp
                // moves the dragged edge and never the fixed one.
                if (rc.right - rc.left < MIN_WINDOW_WIDTH)
                {
                    if (bResizeLeft)
                    {
                        rc.right = rc.left + MIN_WINDOW_WIDTH;
                    }
                    else
                    {
                        rc.left = rc.right - MIN_WINDOW_WIDTH;
                    }
                }
                if (rc.bottom - rc.top < MIN_WINDOW_HEIGHT)
                {
                    if (bResizeTop)
                    {
                        rc.bottom = rc.top + MIN_WINDOW_HEIGHT;
                    }
                    else
                    {
                        rc.top = rc.bottom - MIN_WINDOW_HEIGHT;
                    }
                }

                rc = AdjustSizeByRatio((int)message.WParam, rc);
                // A drag led by the width can leave the height under the minimum on a wide display.
                // The minimum height then leads and the width follows the ratio.
                if (rc.bottom - rc.top < MIN_WINDOW_HEIGHT)
                {
                    // Width that matches the minimum height. With a 1920x1080 region and margins 9
                    // and 42 this is (300-42)*1920/1080+9 = 458+9 = 467, giving a 467x300 window.
                    var szMin = AdjustSizeByRatio(WMSZ_BOTTOM, new Size(0, MIN_WINDOW_HEIGHT));
                    // The same edges as before stay fixed, and the moving sides are placed from
                    // them.
                    rc.left = bResizeLeft ? rc.left : rc.right - szMin.Width;
                    rc.right = rc.left + szMin.Width;
                    rc.top = bResizeTop ? rc.top : rc.bottom - szMin.Height;
                    rc.bottom = rc.top + szMin.Height;
                }
                // Writes the adjusted rectangle back into the message buffer so that Windows sizes
                // the window to it.
                Marshal.StructureToPtr(rc, message.LParam, false);
            }

            // Default processing runs before the hit-test override, so any result outside an edge
            // band stays as Windows computed it.
            base.WndProc(ref message);

            if (WM_NCHITTEST == message.Msg)
            {
                // The form receives this message only where no child control lies under the
                // cursor, so the bands act on the uncovered strip around the controls.
                Point cursorPos = PointToClient(Cursor.Position);
                // Corners are tested before the edge strips because each corner square lies inside
                // two strips.
                if (R_UP_LEFT.Contains(cursorPos))
                    message.Result = (IntPtr)HT_UP_LEFT;
                else if (R_UP_RIGHT.Contains(cursorPos))
                    message.Result = (IntPtr)HT_UP_RIGHT;
                else if (R_DOWN_LEFT.Contains(cursorPos))
                    message.Result = (IntPtr)HT_DOWN_LEFT;
                else if (R_DOWN_RIGHT.Contains(cursorPos))
                    message.Result = (IntPtr)HT_DOWN_RIGHT;
                else if (R_LEFT.Contains(cursorPos))
                    message.Result = (IntPtr)HT_LEFT;
                else if (R_RIGHT.Contains(cursorPos))
                    message.Result = (IntPtr)HT_RIGHT;
                else if (R_UP.Contains(cursorPos))
                    message.Result = (IntPtr)HT_UP;
                else if (R_DOWN.Contains(cursorPos))
                    message.Result =(IntPtr)HT_DOWN;
            }
        }

        public Monitor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Finishes the setup the designer does not do: colors, hover images, tooltips, restored
        /// bounds and the capture region. The margin must be measured before CheckWindowScreen,
        /// because its final resize uses it.
        /// </summary>
        private void Monitor_Load(object sender, EventArgs e)
        {
            try
            {
                // Repaints the whole form on every size change, not just the newly exposed part.
                this.SetStyle(ControlStyles.ResizeRedraw, true);

                // The form's own background is made the transparency key, so wherever it shows,
                // including behind the title end pieces whose BackColor is Transparent, the window
                // is see-through.
                var monitorBgColor = Color.FromArgb(0xFF, 0xBF, 0xC0, 0xC1);
                TransparencyKey = monitorBgColor;
                this.BackColor = monitorBgColor;

                // The title-bar pieces share one color so they read as a single bar, and the
                // picture area gets its own color.
                var titleBgColor = Color.FromArgb(0xFF, 0xDC, 0xDC, 0xDC);
                var monitorAreaBgColor = Color.FromArgb(0xFF, 0xEF, 0xEF, 0xEF);
                pictureBox_Title.BackColor = titleBgColor;
                pictureBox_Icon.BackColor = titleBgColor;
                pictureBox_Minimize.BackColor = titleBgColor;
                pictureBox_Maximize.BackColor = titleBgColor;
                pictureBox_Close.BackColor = titleBgColor;
                label_Caption.BackColor = titleBgColor;
                checkBox_Reverse.BackColor = titleBgColor;
                pictureBox_Monitor.BackColor = monitorAreaBgColor;

                // The guard keeps a repeated Load from throwing on duplicate keys in
                // Dictionary.Add.
                if (DICT_PIC_NORMAL.Count == 0)
                {
                    DICT_PIC_NORMAL.Add(pictureBox_Minimize, ViewSign_Console.Properties.Resources.SyncMonitor_Minimize);
                    DICT_PIC_NORMAL.Add(pictureBox_Maximize, ViewSign_Console.Properties.Resources.SyncMonitor_Maximize);
                    DICT_PIC_NORMAL.Add(pictureBox_Close, ViewSign_Console.Properties.Resources.SyncMonitor_Close);

                    DICT_PIC_HOVER.Add(pictureBox_Minimize, ViewSign_Console.Properties.Resources.SyncMonitor_Minimize_Hover);
                    DICT_PIC_HOVER.Add(pictureBox_Maximize, ViewSign_Console.Properties.Resources.SyncMonitor_Maximize_Hover);
                    DICT_PIC_HOVER.Add(pictureBox_Close, ViewSign_Console.Properties.Resources.SyncMonitor_Close_Hover);
                }

                toolTip1.SetToolTip(pictureBox_Minimize, "Minimize");
                toolTip1.SetToolTip(pictureBox_Maximize, "Maximize");
                toolTip1.SetToolTip(pictureBox_Close, "Close");

                // When maximized, the last maximized position is set first so the window is placed
                // there before it maximizes.
                if (Properties.Settings.Default.Wnd_Monitor_Maximized)
                {
                    Location = Properties.Settings.Default.WndPos_Monitor_Maximized;
                    WindowState = FormWindowState.Maximized;
                }
                else
                {
                    // A zero saved width or height counts as no saved bounds, and the designer's
                    // position and size become the saved baseline.
                    if ((Properties.Settings.Default.WndSize_Monitor.Width == 0) ||
                        (Properties.Settings.Default.WndSize_Monitor.Height == 0))
                    {
                        Properties.Settings.Default.WndPos_Monitor = this.Location;
                        Properties.Settings.Default.WndSize_Monitor = this.Size;
                        Properties.Settings.Default.Save();
                    }
                    else
                    {
                        this.Location = Properties.Settings.Default.WndPos_Monitor;
                        this.Size = Properties.Settings.Default.WndSize_Monitor;
                    }
                    WindowState = FormWindowState.Normal;
                }

                // Measured after the restored size is applied; the picture box is anchored on all
                // sides, so this difference stays constant as the form resizes.
                m_iMargin_X = this.Width - pictureBox_Monitor.Width;
                m_iMargin_Y = this.Height - pictureBox_Monitor.Height;

                // CheckWindowScreen runs with forced moves off so the restored position survives.
                // Setting Checked can also raise CheckedChanged, which calls CheckWindowScreen
                // under the same flag.
                m_bForceChangeWndPos = false;
                checkBox_Reverse.Checked = Properties.Settings.Default.MonitorReverseChecked;
                CheckWindowScreen();
                m_bForceChangeWndPos = true;
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
        }

        /// <summary>
        /// Stores the window bounds and the Reverse setting for the next Monitor_Load. While the
        /// window is flagged maximized, only the position is kept, because the normal bounds were
        /// saved when it maximized.
        /// </summary>
        private void Monitor_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // A minimized window lies off the screen at a tiny size, so its normal bounds are
                // stored instead.
                Rectangle bounds = (WindowState == FormWindowState.Minimized) ? RestoreBounds : Bounds;
                if (Properties.Settings.Default.Wnd_Monitor_Maximized)
                {
                    Properties.Settings.Default.WndPos_Monitor_Maximized = bounds.Location;
                }
                else
                {
                    Properties.Settings.Default.WndPos_Monitor = bounds.Location;
                    Properties.Settings.Default.WndSize_Monitor = bounds.Size;
                }

                Properties.Settings.Default.MonitorReverseChecked = checkBox_Reverse.Checked;

                Properties.Settings.Default.Save();
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
        }

        /// <summary>
        /// Takes the first capture at once instead of waiting up to a second for the timer.
        /// </summary>
        private void Monitor_Shown(object sender, EventArgs e)
        {
            UpdateScreen();
        }

        /// <summary>
        /// Copies the m_rectPenDisp area of the screen into a new bitmap of the same size, which
        /// pictureBox_Monitor zooms to fit. It runs on the UI thread from the timer and from Shown.
        /// An empty region makes the Bitmap constructor throw, which is logged and leaves the last
        /// frame shown.
        /// </summary>
        private void UpdateScreen()
        {
            try
            {
                // Blocks while SendMouseEventThread is moving the cursor and clicking, so no frame
                // is taken in the middle of a click.
                lock (m_MouseLock)
                {
                    // 自PC側に関してはプレビュー画面に表示されるだけで業務を妨げる必要がないため、こちらはタイマーで制御
                    var bmp = new Bitmap(m_rectPenDisp.Width, m_rectPenDisp.Height);
                    using (Graphics gc = Graphics.FromImage(bmp))
                    {
                        gc.CopyFromScreen(new Point(m_rectPenDisp.Left, m_rectPenDisp.Top), new Point(0, 0),
                            new Size(m_rectPenDisp.Width, m_rectPenDisp.Height));
                    }
                    // The frame being replaced is released, or each tick would leave a
                    // screen-sized bitmap behind.
                    var imgPrev = pictureBox_Monitor.Image;
                    pictureBox_Monitor.Image = bmp;
                    imgPrev?.Dispose();
                }
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
        }

        /// <summary>
        /// Fills m_rectPenDisp with the area to capture and rectPC with the screen the window
        /// belongs on, swapping the two ScreenUtil sources when Reverse is checked. It then moves
        /// the window if needed and resizes it to the new region's ratio.
        /// </summary>
        private void CheckWindowScreen()
        {
            try
            {
                Rectangle rectPC = new Rectangle();
                if (checkBox_Reverse.Checked)
                {
                    ScreenUtil.GetMainScreenInfo(ref m_rectPenDisp);
                    ScreenUtil.GetPenDispScreenInfo(ref rectPC);
                }
                else
                {
                    ScreenUtil.GetMainScreenInfo(ref rectPC);
                    ScreenUtil.GetPenDispScreenInfo(ref m_rectPenDisp);
                }

                if (m_bForceChangeWndPos)
                {
                    // checkBox_Reverse の操作が行われたとき、窓位置も反転したスクリーンに応じて移動させる。
                    // ただし、起動後の毎回スクリーン情報のチェック時に変更すると zoom 表示分による相対位置もずれるので注意
                    int offset_x = 100;
                    // The window starts from a 100,100 offset into rectPC;
                    // ScreenUtil.GetWindowOffset receives the current Location and may replace the
                    // offsets through its ref parameters.
                    int offset_y = 100;
                    ScreenUtil.GetWindowOffset(Location, ref offset_x, ref offset_y);
                    Location = new Point(rectPC.X + offset_x, rectPC.Y + offset_y);
                }
                else if (ScreenUtil.IsOutOfScreenRange(Location))
                {
                    // 配置場所が消えていたら、再配置して位置を初期化する
                    Location = new Point(rectPC.X + 100, rectPC.Y + 100);
                }
                // The width leads and the height follows the new region. Example: a 583-wide
                // window over a 1920x1080 region becomes (583-9)*1080/1920+42 = 322+42 = 364 high.
                Size = AdjustSizeByRatio(WMSZ_BOTTOMRIGHT, Size);
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
        }

        /// <summary>
        /// Refreshes the copy at the designer interval of 1000 ms.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            UpdateScreen();
        }

        /// <summary>
        /// イベント通知受領した場合は即時実行しないで、一呼吸おくためのスレッドを立ち上げる
        /// </summary>
        private void SendMouseEventThread()
        {
            // Runs on its own thread and holds m_MouseLock for the whole click, so UpdateScreen
            // cannot capture meanwhile.
            try
            {
                lock (m_MouseLock)
                {
                    // クリックイベントを実行する前に、マウスカーソルを退避
                    Point ptClickArea = new Point();
                    // Scales the stored point into the region across the full box size, which
                    // matches the zoomed image while the box keeps the region's ratio. Example: a
                    // region at (1920,0) sized 1920x1080, a 574x399 box and a click at (287,199)
                    // give X = 1920+287*1920/574 = 2880 and Y = 199*1080/399 = 538.
                    ptClickArea.X = m_rectPenDisp.Left + m_ptClick.X * m_rectPenDisp.Width / pictureBox_Monitor.Width;
                    ptClickArea.Y = m_rectPenDisp.Top + m_ptClick.Y * m_rectPenDisp.Height / pictureBox_Monitor.Height;

                    Point ptWork = new Point();
                    // Current cursor position, which is put back after the click.
                    SysSendInput.GetCursorPos(ref ptWork);

                    SysSendInput.INPUT[] inputs = new SysSendInput.INPUT[TOTAL_MOUSE_INPUT];

                    System.Threading.Thread.Sleep(200);

                    // All three entries carry zero coordinates, so they act at the cursor position
                    // set just before SendInput. In Win32 MOUSEEVENTF terms the flags are, in
                    // order, left down, move and left up.
                    Point ptMove = new Point();
                    inputs[0].Data.Mouse.X = ptMove.X;
                    inputs[0].Data.Mouse.Y = ptMove.Y;
                    inputs[0].Data.Mouse.Flags = 0x0002;

                    inputs[1].Data.Mouse.X = ptMove.X;
                    inputs[1].Data.Mouse.Y = ptMove.Y;
                    inputs[1].Data.Mouse.Flags = 0x0001;

                    inputs[2].Data.Mouse.X = ptMove.X;
                    inputs[2].Data.Mouse.Y = ptMove.Y;
                    inputs[2].Data.Mouse.Flags = 0x0004;

                    // The cursor is placed on the target, the batch is sent, and the cursor is
                    // returned to where it was.
                    SysSendInput.SetCursorPos(ptClickArea.X, ptClickArea.Y);
                    SysSendInput.SendInput(TOTAL_MOUSE_INPUT, inputs, Marshal.SizeOf(inputs[0]));
                    SysSendInput.SetCursorPos(ptWork.X, ptWork.Y);
                    SysSendInput.SetCursorPos(ptWork.X, ptWork.Y);
                }
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
            // Cleared outside the lock and after the catch, so a failed click still lets the next
            // mouse-down through.
            m_bEventSending = false;
        }

        /// <summary>
        /// Accepts one click at a time inside the picture bounds and hands it to a new worker
        /// thread, so the UI thread returns at once.
        /// </summary>
        private void pictureBox_Monitor_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (m_bEventSending)
                {
                    return;
                }
                else if ((e.X < 0) || (e.X > pictureBox_Monitor.Width) || (e.Y < 0) || (e.Y > pictureBox_Monitor.Height))
                {
                    return;
                }

                // Set before the thread starts, so a second mouse-down arriving meanwhile is
                // dropped.
                m_bEventSending = true;
                m_ptClick.X = e.X;
                m_ptClick.Y = e.Y;

                // クリックイベント処理中はマウスカーソルが見失うことがあるため、別スレッドで実行
                Thread objThread = new Thread(new ThreadStart(SendMouseEventThread));
                objThread.Start();
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
        }

        private void pictureBox_Close_Click(object sender, EventArgs e)
        {
            try
            {
                // Close raises FormClosing, which saves the settings, before the form is disposed.
                Close();
                Dispose();
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
        }

        /// <summary>
        /// Switches by the saved Wnd_Monitor_Maximized flag rather than by WindowState. Maximizing
        /// first records the normal position and size. Restoring records the maximized position and
        /// brings back the saved normal bounds. The flag is then flipped and saved, and
        /// Monitor_Load and Monitor_FormClosing both read it.
        /// </summary>
        private void MaximizeOrRestoreWindow()
        {
            try
            {
                if (Properties.Settings.Default.Wnd_Monitor_Maximized)
                {
                    Properties.Settings.Default.WndPos_Monitor_Maximized = Location;
                    Location = Properties.Settings.Default.WndPos_Monitor;
                    Size = Properties.Settings.Default.WndSize_Monitor;
                    WindowState = FormWindowState.Normal;
                }
                else
                {
                    Properties.Settings.Default.WndPos_Monitor = Location;
                    Properties.Settings.Default.WndSize_Monitor = Size;
                    WindowState = FormWindowState.Maximized;
                }

                Properties.Settings.Default.Wnd_Monitor_Maximized = !Properties.Settings.Default.Wnd_Monitor_Maximized;
                Properties.Settings.Default.Save();
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
        }

        private void pictureBox_Maximize_Click(object sender, EventArgs e)
        {
            try
            {
                MaximizeOrRestoreWindow();
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }

        }

        private void pictureBox_Minimize_Click(object sender, EventArgs e)
        {
            try
            {
                // The settings flag is not changed here; FormClosing uses RestoreBounds while the
                // window is in this state.
                WindowState = FormWindowState.Minimized;
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
        }

        /// <summary>
        /// Set by any mouse-down on the title and cleared on mouse-up; MouseMove also requires the
        /// left button, so other buttons never drag the window.
        /// </summary>
        private volatile bool m_bStartMoving = false;
        /// <summary>
        /// Offset added to the screen cursor position to give the form's Location during a drag.
        /// </summary>
        private Point m_ptStartMove;

        private void pictureBox_Title_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                m_bStartMoving = true;
                // The negated grab point, less the title box's position in the form, is stored so
                // that MouseMove can add it to the screen cursor position to get the new Location.
                m_ptStartMove = new Point(-e.X - pictureBox_Title.Left, -e.Y - pictureBox_Title.Top);
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
        }

        private void pictureBox_Title_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (m_bStartMoving && e.Button == MouseButtons.Left)
                {
                    Point p = MousePosition;
                    p.Offset(m_ptStartMove.X, m_ptStartMove.Y);
                    // Example: with the title box at (32,4) grabbed at (100,10), the offset is
                    // (-132,-14); with the cursor at screen (600,300) the form moves to (468,286),
                    // keeping the grab point under the cursor.
                    Location = p;
                }
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
        }

        private void pictureBox_Title_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                m_bStartMoving = false;
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
        }

        private void pictureBox_Title_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                MaximizeOrRestoreWindow();
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
        }

        // https://www.codeproject.com/Questions/404355/how-to-detect-PictureBox-hover-and-click-event
        private System.Collections.Generic.Dictionary<PictureBox, Image> DICT_PIC_NORMAL = new System.Collections.Generic.Dictionary<PictureBox, Image>();
        /// <summary>
        /// Hover images keyed by the same three boxes as the normal-image map; both maps are filled
        /// once in Monitor_Load, which lets the shared handlers below serve every button.
        /// </summary>
        private System.Collections.Generic.Dictionary<PictureBox, Image> DICT_PIC_HOVER = new System.Collections.Generic.Dictionary<PictureBox, Image>();

        private void pictureBox_Buttons_MouseLeave(object sender, EventArgs e) // no mouse over the PictureBox
        {
            try
            {
                // A sender missing from the map throws KeyNotFoundException, which is logged, and
                // its image stays as it was.
                var pb = (PictureBox)sender;
                pb.Image = DICT_PIC_NORMAL[pb];
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
        }

        private void pictureBox_Buttons_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // MouseHover fires after the system hover delay rather than on entry, so the hover
                // image appears with a short lag.
                var pb = (PictureBox)sender;
                pb.Image = DICT_PIC_HOVER[pb];
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
        }

        /// <summary>
        /// After Monitor_Load the forced-move flag is set, so toggling here switches the captured
        /// region and also moves the window onto the other screen.
        /// </summary>
        private void checkBox_Reverse_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                CheckWindowScreen();
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
        }
    }
}
