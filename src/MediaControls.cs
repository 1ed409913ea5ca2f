/*
 * Turns a set of PictureBox controls into a transport bar for a Windows Media Player control:
 * play/pause, stop, fast reverse and forward, previous and next, and mute buttons, plus a seek bar
 * and a volume bar, each built from a background, a filled "going" strip and a cursor. The host
 * supplies every control and two callbacks to the constructor, which styles the controls, nests
 * the strips and cursors inside their bars and hooks the mouse events. Play state is kept here in
 * m_PlayStatus and is not read back from the player. The host sets it through the SetPlayStatus
 * methods and then calls UpdateForPlay, UpdateForMute or UpdateForVolume to bring buttons, icons
 * and bars in line. A one-second timer moves the seek cursor to the playback position except while
 * the user drags it. Dragging maps pixels to seconds or volume with the same width formula the
 * cursor uses, so both directions agree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ViewSign_Console
{
    class MediaControls
    {
        /// <summary>
        /// Top of the scale used for volume; the player's volume setting is taken to run from 0 to
        /// this value, so a full-width cursor means 100.
        /// </summary>
        private const int MAX_VOLUME = 100;

        private const int CURSOR_OFFSET_X = 0;
        /// <summary>
        /// Vertical offset of each cursor inside its bar; only the horizontal position changes
        /// after construction.
        /// </summary>
        private const int CURSOR_OFFSET_Y = 3;

        /// <summary>
        /// Mute state as this class sees it; it starts false and is pushed to the player only when
        /// UpdateForMute runs.
        /// </summary>
        private bool m_bMute;
        /// <summary>
        /// Play state kept by this class alone: the host sets it through the SetPlayStatus methods,
        /// and Play_Click and Stop_Click change it. Nothing here reads it back from the player, so
        /// it can drift from the real player state until the host sets it again.
        /// </summary>
        private PLAY_STATUS m_PlayStatus;

        private AxWMPLib.AxWindowsMediaPlayer m_Player;

        private ToolTip m_ToolTip;

        private PictureBox m_picBackward;
        private PictureBox m_picForward;
        private PictureBox m_picPlay;
        private PictureBox m_picStop;
        private PictureBox m_picPrev;
        private PictureBox m_picNext;
        private PictureBox m_picMute;
        private PictureBox m_picPlayStatusBar;
        private PictureBox m_picPlayStatusBar_Going;
        private PictureBox m_picPlayStatusBar_Cursor;
        private PictureBox m_picVolumeBar;
        private PictureBox m_picVolumeBar_Going;
        private PictureBox m_picVolumeBar_Cursor;

        /// <summary>
        /// Signature of the host's handlers for the previous and next buttons; either callback may
        /// be null, and the click handlers then do nothing.
        /// </summary>
        public delegate void PLAYER_PREV_NEXT_CALLBACK();

        private PLAYER_PREV_NEXT_CALLBACK m_PrevCallback;
        private PLAYER_PREV_NEXT_CALLBACK m_NextCallback;

        /// <summary>
        /// True between a mouse press and release on the seek bar; while set, the timer stops
        /// moving the seek cursor so it does not jump back under the user's pointer.
        /// </summary>
        private bool m_bPlayStatusBar_CursorStartMoving;
        /// <summary>
        /// X of the last handled drag move on the seek bar, used to skip repeated moves at the same
        /// X; MouseUp resets it to (0,0).
        /// </summary>
        private Point m_ptPlayStatusBar_LastCursor;
        private Point m_ptPlayStatusBar_StartCursor;

        private bool m_bVolumeBar_CursorStartMoving;
        private Point m_ptVolumeBar_LastCursor;
        private Point m_ptVolumeBar_StartCursor;

        /// <summary>
        /// Taken by SetPlayStatusCursor and SetPlayerByPos so that reading the playback position
        /// and seeking do not interleave if they are ever called from different threads.
        /// </summary>
        object m_PlayerLock = new object();

        /// <summary>
        /// Icon to show for each of the seven buttons when the mouse is away (this one) or over it
        /// (DICT_PIC_HOVER). UpdateForPlay and UpdateForMute replace the play and mute entries, so
        /// the hover handlers keep showing the current pause/play and speaker/mute icon.
        /// </summary>
        private Dictionary<PictureBox, Image> DICT_PIC_NORMAL = new Dictionary<PictureBox, Image>();
        private Dictionary<PictureBox, Image> DICT_PIC_HOVER = new Dictionary<PictureBox, Image>();

        /// <summary>
        /// NONE means no playback has been set up, and UpdateForPlay then disables every transport
        /// control; STOP and NONE both put the seek cursor at zero.
        /// </summary>
        private enum PLAY_STATUS
        {
            NONE = 0,
            PLAYING = 1,
            PAUSE = 2,
            STOP = 3
        };

        public void SetPlayStatusNone()
        {
            m_PlayStatus = PLAY_STATUS.NONE;
        }

        public void SetPlayStatusPlaying()
        {
            m_PlayStatus = PLAY_STATUS.PLAYING;
        }

        public void SetPlayStatusPause()
        {
            m_PlayStatus = PLAY_STATUS.PAUSE;
        }

        public void SetPlayStatusStop()
        {
            m_PlayStatus = PLAY_STATUS.STOP;
        }

        /// <summary>
        /// Every control argument is dereferenced, so each must be non-null. If any step throws,
        /// for example when the same PictureBox is passed for two buttons and the dictionary Add
        /// rejects the duplicate key, the exception is logged and the rest of the setup is skipped.
        /// </summary>
        public MediaControls(
            AxWMPLib.AxWindowsMediaPlayer player,
            ToolTip tooltip,
            Color back_color,
            PictureBox pic_backward,
            PictureBox pic_forward,
            PictureBox pic_play,
            PictureBox pic_stop,
            PictureBox pic_prev,
            PictureBox pic_next,
            PictureBox pic_mute,
            PictureBox pic_playstatusbar,
            PictureBox pic_playstatusbar_going,
            PictureBox pic_playstatusbar_cursor,
            PictureBox pic_volume,
            PictureBox pic_volume_going,
            PictureBox pic_volume_cursor,
            PLAYER_PREV_NEXT_CALLBACK prev_cb,
            PLAYER_PREV_NEXT_CALLBACK next_cb)
        {
            try
            {
                m_Player = player;
                m_ToolTip = tooltip;

                m_picBackward = pic_backward;
                m_picForward = pic_forward;
                m_picPlay = pic_play;
                m_picStop = pic_stop;
                m_picPrev = pic_prev;
                m_picNext = pic_next;
                m_picMute = pic_mute;
                m_picPlayStatusBar = pic_playstatusbar;
                m_picPlayStatusBar_Going = pic_playstatusbar_going;
                m_picPlayStatusBar_Cursor = pic_playstatusbar_cursor;
                m_picVolumeBar = pic_volume;
                m_picVolumeBar_Going = pic_volume_going;
                m_picVolumeBar_Cursor = pic_volume_cursor;

                m_picBackward.BackColor = back_color;
                m_picForward.BackColor = back_color;
                m_picPlay.BackColor = back_color;
                m_picStop.BackColor = back_color;
                m_picPrev.BackColor = back_color;
                m_picNext.BackColor = back_color;
                m_picMute.BackColor = back_color;
                m_picPlayStatusBar.BackColor = back_color;
                m_picVolumeBar.BackColor = back_color;

                // Making the strip and cursor children of the bar puts their Location in the bar's
                // own coordinates, so an offset of N pixels into the bar is also the strip width
                // and cursor Left.
                m_picPlayStatusBar.Controls.Add(m_picPlayStatusBar_Going);
                // The strip sits at (0,0), so a mouse X reported by the strip is the same offset
                // as one reported by the bar; that is why both get the same mouse handlers.
                m_picPlayStatusBar_Going.Location = new Point(0, 0);
                m_picPlayStatusBar_Going.Width = 0;

                // A transparent back colour lets the bar's background show around the cursor
                // image.
                m_picPlayStatusBar_Cursor.BackColor = Color.Transparent;
                m_picPlayStatusBar.Controls.Add(m_picPlayStatusBar_Cursor);
                m_picPlayStatusBar_Cursor.Location = new Point(0, CURSOR_OFFSET_Y);

                m_picVolumeBar.Controls.Add(m_picVolumeBar_Going);
                m_picVolumeBar_Going.Location = new Point(0, 0);
                m_picVolumeBar_Going.Width = 0;

                m_picVolumeBar_Cursor.BackColor = Color.Transparent;
                m_picVolumeBar.Controls.Add(m_picVolumeBar_Cursor);
                m_picVolumeBar_Cursor.Location = new Point(0, CURSOR_OFFSET_Y);

                // Initial icons match the default state: not playing and not muted. UpdateForPlay
                // and UpdateForMute change them later.
                DICT_PIC_NORMAL.Add(m_picBackward, Properties.Resources.AdvSetting_Backward);
                DICT_PIC_NORMAL.Add(m_picForward, Properties.Resources.AdvSetting_Forward);
                DICT_PIC_NORMAL.Add(m_picPlay, Properties.Resources.AdvSetting_PlaySmall);
                DICT_PIC_NORMAL.Add(m_picStop, Properties.Resources.AdvSetting_StopSmall);
                DICT_PIC_NORMAL.Add(m_picPrev, Properties.Resources.AdvSetting_Prev);
                DICT_PIC_NORMAL.Add(m_picNext, Properties.Resources.AdvSetting_Next);
                DICT_PIC_NORMAL.Add(m_picMute, Properties.Resources.AdvSetting_MuteSmall);

                DICT_PIC_HOVER.Add(m_picBackward, Properties.Resources.AdvSetting_Backward_Hover);
                DICT_PIC_HOVER.Add(m_picForward, Properties.Resources.AdvSetting_Forward_Hover);
                DICT_PIC_HOVER.Add(m_picPlay, Properties.Resources.AdvSetting_PlaySmall_Hover);
                DICT_PIC_HOVER.Add(m_picStop, Properties.Resources.AdvSetting_StopSmall_Hover);
                DICT_PIC_HOVER.Add(m_picPrev, Properties.Resources.AdvSetting_Prev_Hover);
                DICT_PIC_HOVER.Add(m_picNext, Properties.Resources.AdvSetting_Next_Hover);
                DICT_PIC_HOVER.Add(m_picMute, Properties.Resources.AdvSetting_MuteSmall_Hover);

                m_ToolTip.SetToolTip(m_picBackward, "Backward");
                m_ToolTip.SetToolTip(m_picForward, "Forward");
                m_ToolTip.SetToolTip(m_picPlay, "Play");
                m_ToolTip.SetToolTip(m_picStop, "Stop");
                m_ToolTip.SetToolTip(m_picPrev, "Fast backward");
                m_ToolTip.SetToolTip(m_picNext, "Fast forward");
                m_ToolTip.SetToolTip(m_picMute, "Mute");

                // Each button gets its own click handler and a shared hover and leave handler
                // pair, which swaps the icon through the two dictionaries keyed by the sender.
                m_picBackward.Click += new EventHandler(Backward_Click);
                m_picBackward.MouseHover += new EventHandler(MouseHover);
                m_picBackward.MouseLeave += new EventHandler(MouseLeave);

                m_picForward.Click += new EventHandler(Forward_Click);
                m_picForward.MouseHover += new EventHandler(MouseHover);
                m_picForward.MouseLeave += new EventHandler(MouseLeave);

                m_picPlay.Click += new EventHandler(Play_Click);
                m_picPlay.MouseHover += new EventHandler(MouseHover);
                m_picPlay.MouseLeave += new EventHandler(MouseLeave);

                m_picStop.Click += new EventHandler(Stop_Click);
                m_picStop.MouseHover += new EventHandler(MouseHover);
                m_picStop.MouseLeave += new EventHandler(MouseLeave);

                m_picPrev.Click += new EventHandler(Prev_Click);
                m_picPrev.MouseHover += new EventHandler(MouseHover);
                m_picPrev.MouseLeave += new EventHandler(MouseLeave);

                m_picNext.Click += new EventHandler(Next_Click);
                m_picNext.MouseHover += new EventHandler(MouseHover);
                m_picNext.MouseLeave += new EventHandler(MouseLeave);

                m_picMute.Click += new EventHandler(Mute_Click);
                m_picMute.MouseHover += new EventHandler(MouseHover);
                m_picMute.MouseLeave += new EventHandler(MouseLeave);

                // Only the bar and its strip get drag handlers; the cursor picture has none.
                m_picPlayStatusBar.MouseDown += new MouseEventHandler(PlayStatusBar_MouseDown);
                m_picPlayStatusBar.MouseMove += new MouseEventHandler(PlayStatusBar_MouseMove);
                m_picPlayStatusBar.MouseUp += new MouseEventHandler(PlayStatusBar_MouseUp);

                m_picPlayStatusBar_Going.MouseDown += new MouseEventHandler(PlayStatusBar_MouseDown);
                m_picPlayStatusBar_Going.MouseMove += new MouseEventHandler(PlayStatusBar_MouseMove);
                m_picPlayStatusBar_Going.MouseUp += new MouseEventHandler(PlayStatusBar_MouseUp);

                m_picVolumeBar.MouseDown += new MouseEventHandler(VolumeBar_MouseDown);
                m_picVolumeBar.MouseMove += new MouseEventHandler(VolumeBar_MouseMove);
                m_picVolumeBar.MouseUp += new MouseEventHandler(VolumeBar_MouseUp);

                m_picVolumeBar_Going.MouseDown += new MouseEventHandler(VolumeBar_MouseDown);
                m_picVolumeBar_Going.MouseMove += new MouseEventHandler(VolumeBar_MouseMove);
                m_picVolumeBar_Going.MouseUp += new MouseEventHandler(VolumeBar_MouseUp);

                m_PrevCallback = prev_cb;
                m_NextCallback = next_cb;

                // A Windows Forms timer ticks on the UI thread, so the handler can touch the
                // controls directly. It is not stored in a field and runs for the life of the
                // form: it is released when the player is.
                Timer timer1 = new Timer();
                timer1.Interval = (1 * 1000);
                timer1.Tick += new EventHandler(timer1_Tick);
                timer1.Enabled = true;
                // The lambda captures the local timer, which is otherwise unreachable once the
                // constructor returns.
                m_Player.Disposed += (sender, e) => timer1.Dispose();
            }
            catch (Exception ex)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
            }
        }

        /// <summary>
        /// Applies m_bMute to the icon, both icon dictionaries, the tooltip, the player and the
        /// volume bar; Mute_Click flips the flag and calls this, and the host can call it after
        /// setting up the player.
        /// </summary>
        public void UpdateForMute()
        {
            try
            {
                if (m_bMute)
                {
                    m_picMute.Image = Properties.Resources.AdvSetting_MuteSmall;
                    // The dictionary entries are updated along with the visible image; otherwise
                    // the next MouseLeave or MouseHover would restore the old icon.
                    DICT_PIC_NORMAL[m_picMute] = Properties.Resources.AdvSetting_MuteSmall;
                    DICT_PIC_HOVER[m_picMute] = Properties.Resources.AdvSetting_MuteSmall_Hover;
                    m_ToolTip.SetToolTip(m_picMute, "Unmute");
                }
                else
                {
                    m_picMute.Image = Properties.Resources.AdvSetting_SpeakerSmall;
                    DICT_PIC_NORMAL[m_picMute] = Properties.Resources.AdvSetting_SpeakerSmall;
                    DICT_PIC_HOVER[m_picMute] = Properties.Resources.AdvSetting_SpeakerSmall_Hover;
                    m_ToolTip.SetToolTip(m_picMute, "Mute");
                }

                m_Player.settings.mute = m_bMute;

                // With the bar and strip disabled while muted, they get no mouse events, so the
                // volume cannot be dragged until unmuted.
                m_picVolumeBar.Enabled = !m_bMute;
                m_picVolumeBar_Going.Enabled = !m_bMute;
            }
            catch (Exception ex)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
            }
        }

        /// <summary>
        /// Enables or disables the transport controls from the current media and m_PlayStatus, sets
        /// the play button to show pause or play, then redraws the seek cursor. Only NONE or no
        /// media disables them, so STOP and PAUSE leave every button usable.
        /// </summary>
        public void UpdateForPlay()
        {
            try
            {
                // Disabled picture boxes raise no Click, so Play_Click never runs with status NONE
                // while this state is shown.
                if ((m_Player.currentMedia == null) || (m_PlayStatus == PLAY_STATUS.NONE))
                {
                    m_picBackward.Enabled = false;
                    m_picForward.Enabled = false;
                    m_picPlay.Enabled = false;
                    m_picStop.Enabled = false;
                    m_picPrev.Enabled = false;
                    m_picNext.Enabled = false;
                    m_picPlayStatusBar.Enabled = false;
                    m_picPlayStatusBar_Going.Enabled = false;
                }
                else
                {
                    m_picBackward.Enabled = true;
                    m_picForward.Enabled = true;
                    m_picPlay.Enabled = true;
                    m_picStop.Enabled = true;
                    m_picPrev.Enabled = true;
                    m_picNext.Enabled = true;
                    m_picPlayStatusBar.Enabled = true;
                    m_picPlayStatusBar_Going.Enabled = true;

                    // PLAYING shows the pause icon and tooltip, since the next click pauses; PAUSE
                    // and STOP show play.
                    if (m_PlayStatus == PLAY_STATUS.PLAYING)
                    {
                        m_picPlay.Image = Properties.Resources.AdvSetting_PauseSmall;
                        DICT_PIC_NORMAL[m_picPlay] = Properties.Resources.AdvSetting_PauseSmall;
                        DICT_PIC_HOVER[m_picPlay] = Properties.Resources.AdvSetting_PauseSmall_Hover;
                        m_ToolTip.SetToolTip(m_picPlay, "Pause");
                    }
                    else
                    {
                        m_picPlay.Image = Properties.Resources.AdvSetting_PlaySmall;
                        DICT_PIC_NORMAL[m_picPlay] = Properties.Resources.AdvSetting_PlaySmall;
                        DICT_PIC_HOVER[m_picPlay] = Properties.Resources.AdvSetting_PlaySmall_Hover;
                        m_ToolTip.SetToolTip(m_picPlay, "Play");
                    }
                }

                SetPlayStatusCursor();
            }
            catch (Exception ex)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
            }
        }

        public void UpdateForVolume()
        {
            try
            {
                SetVolumeCursor();
            }
            catch (Exception ex)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
            }
        }

        /// <summary>
        /// Places the volume strip and cursor from the player's current volume. For example, a
        /// 210-pixel bar with a 10-pixel cursor gives x = 200; volume 40 gives 40 * 200 / 100 = 80
        /// pixels. Any exception is dropped without logging.
        /// </summary>
        private void SetVolumeCursor()
        {
            try
            {
                int cur_vol = m_Player.settings.volume;

                // The cursor's own width is subtracted so that at full volume its right edge stays
                // inside the bar.
                int x = m_picVolumeBar.Width - m_picVolumeBar_Cursor.Width;
                int temp = cur_vol * x / MAX_VOLUME;

                m_picVolumeBar_Going.Width = temp;
                m_picVolumeBar_Cursor.Left = temp;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Converts a pixel offset into the bar back to a volume, the inverse of SetVolumeCursor.
        /// With x = 200, pos 80 gives 80 * 100 / 200 = 40, and pos 81 also gives 40 because integer
        /// division truncates. If the bar is no wider than the cursor, x is 0, the division throws
        /// and the empty catch leaves the volume unchanged.
        /// </summary>
        private void SetVolumeByPos(int pos)
        {
            try
            {
                int x = m_picVolumeBar.Width - m_picVolumeBar_Cursor.Width;
                int temp = pos * MAX_VOLUME / x;
                // Only the top is capped, since MouseDown passes an offset clamped at zero but not
                // at the bar width. No lower bound is needed because callers never pass a negative
                // offset.
                if (temp > MAX_VOLUME)
                {
                    temp = MAX_VOLUME;
                }

                m_Player.settings.volume = temp;
            }
            catch
            {
            }
        }

        void Backward_Click(object sender, EventArgs e)
        {
            try
            {
                m_Player.Ctlcontrols.fastReverse();
            }
            catch (Exception ex)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
            }
        }

        void Forward_Click(object sender, EventArgs e)
        {
            try
            {
                m_Player.Ctlcontrols.fastForward();
            }
            catch (Exception ex)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
            }
        }

        /// <summary>
        /// Toggles between playing and paused using the tracked state, not the player's: from STOP
        /// or PAUSE it plays, and from PLAYING it pauses. It then calls UpdateForPlay to swap the
        /// icon.
        /// </summary>
        void Play_Click(object sender, EventArgs e)
        {
            try
            {
                if ((m_PlayStatus == PLAY_STATUS.STOP) || (m_PlayStatus == PLAY_STATUS.PAUSE))
                {
                    m_Player.Ctlcontrols.play();

                    m_PlayStatus = PLAY_STATUS.PLAYING;
                }
                else
                {
                    m_Player.Ctlcontrols.pause();

                    m_PlayStatus = PLAY_STATUS.PAUSE;
                }

                UpdateForPlay();
            }
            catch (Exception ex)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
            }
        }

        /// <summary>
        /// The state is set to STOP before calling the player, so the UpdateForPlay that follows
        /// resets the seek strip and cursor to zero.
        /// </summary>
        void Stop_Click(object sender, EventArgs e)
        {
            try
            {
                m_PlayStatus = PLAY_STATUS.STOP;
                m_Player.Ctlcontrols.stop();

                UpdateForPlay();
            }
            catch (Exception ex)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
            }
        }

        /// <summary>
        /// What previous and next mean is left entirely to the host's callbacks; this class never
        /// touches the player here.
        /// </summary>
        void Prev_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_PrevCallback != null)
                {
                    m_PrevCallback.Invoke();
                }
            }
            catch (Exception ex)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
            }
        }

        void Next_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_NextCallback != null)
                {
                    m_NextCallback.Invoke();
                }
            }
            catch (Exception ex)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
            }
        }

        void Mute_Click(object sender, EventArgs e)
        {
            try
            {
                m_bMute = !m_bMute;

                UpdateForMute();
            }
            catch (Exception ex)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
            }
        }

        /// <summary>
        /// The sender must be one of the seven buttons registered in the dictionaries; any other
        /// control would raise KeyNotFoundException, which is logged.
        /// </summary>
        void MouseHover(object sender, EventArgs e)
        {
            try
            {
                PictureBox pic = (PictureBox)sender;
                pic.Image = DICT_PIC_HOVER[pic];
            }
            catch (Exception ex)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
            }
        }

        void MouseLeave(object sender, EventArgs e)
        {
            try
            {
                PictureBox pic = (PictureBox)sender;
                pic.Image = DICT_PIC_NORMAL[pic];
            }
            catch (Exception ex)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
            }
        }

        /// <summary>
        /// Draws the seek strip and cursor from the player's position. Duration and position are
        /// truncated to whole seconds first. For example, 240.7 s and 60.9 s become 240 and 60, and
        /// with x = 200 that gives 60 * 200 / 240 = 50 pixels.
        /// </summary>
        private void SetPlayStatusCursor()
        {
            lock (m_PlayerLock)
            {
                try
                {
                    if (m_Player.currentMedia != null)
                    {
                        // NONE and STOP draw the cursor at zero whatever the player reports as the
                        // current position.
                        if ((m_PlayStatus == PLAY_STATUS.NONE) || (m_PlayStatus == PLAY_STATUS.STOP))
                        {
                            m_picPlayStatusBar_Going.Width = 0;
                            m_picPlayStatusBar_Cursor.Left = 0;
                        }
                        else
                        {
                            int media_length = (int)m_Player.currentMedia.duration;
                            // A zero duration, for example before the media's length is known,
                            // would divide by zero, so the cursor is left where it was.
                            if (media_length > 0)
                            {
                                int cur_play_pos = (int)m_Player.Ctlcontrols.currentPosition;

                                int x = m_picPlayStatusBar.Width - m_picPlayStatusBar_Cursor.Width;
                                int temp = cur_play_pos * x / media_length;

                                m_picPlayStatusBar_Going.Width = temp;
                                m_picPlayStatusBar_Cursor.Left = temp;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Seeks the player to the time matching a pixel offset, the inverse of
        /// SetPlayStatusCursor. With x = 200 and a 240-second medium, pos 50 seeks to 50 * 240 /
        /// 200 = 60 seconds. The result is capped at the duration because MouseDown does not clamp
        /// the offset to the bar width.
        /// </summary>
        private void SetPlayerByPos(int pos)
        {
            lock (m_PlayerLock)
            {
                try
                {
                    if (m_Player.currentMedia != null)
                    {
                        int media_length = (int)m_Player.currentMedia.duration;
                        if (media_length > 0)
                        {
                            int x = m_picPlayStatusBar.Width - m_picPlayStatusBar_Cursor.Width;
                            int temp = pos * media_length / x;
                            if (temp > media_length)
                            {
                                temp = media_length;
                            }

                            // Seeking lands on whole seconds only, since the time is computed in
                            // integers.
                            m_Player.Ctlcontrols.currentPosition = temp;
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Runs once a second on the UI thread to keep the seek cursor in step with playback.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // During a drag the cursor follows the mouse, not the player, so the tick is
                // skipped until MouseUp.
                if (m_bPlayStatusBar_CursorStartMoving)
                {
                    return;
                }

                SetPlayStatusCursor();
            }
            catch (Exception ex)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
            }
        }

        /// <summary>
        /// A press seeks at once to the clicked offset and starts a drag. Only the lower bound is
        /// clamped, so a press past the cursor's travel draws the strip wider than a drag would,
        /// while the seek itself is capped in SetPlayerByPos.
        /// </summary>
        private void PlayStatusBar_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                int pos_x = e.X;
                if (pos_x < 0)
                {
                    pos_x = 0;
                }

                SetPlayerByPos(pos_x);

                // The strip and cursor are drawn from the pixel offset straight away, not from the
                // player, so they respond before the next timer tick.
                m_picPlayStatusBar_Going.Width = pos_x;
                m_picPlayStatusBar_Cursor.Left = pos_x;

                m_bPlayStatusBar_CursorStartMoving = true;
                m_ptPlayStatusBar_StartCursor = new Point(-e.X, -e.Y);
            }
            catch (Exception ex)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
            }
        }

        /// <summary>
        /// Moves with the left button held, after a press on the bar or strip, seek continuously
        /// and redraw the strip and cursor at the clamped offset.
        /// </summary>
        private void PlayStatusBar_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (m_bPlayStatusBar_CursorStartMoving && (e.Button == MouseButtons.Left))
                {
                    // Moves that only change Y are ignored to avoid repeated seeks to the same
                    // spot. Because MouseUp resets the last X to 0, a first move at X 0 is also
                    // skipped, but MouseDown has already handled that position.
                    if (m_ptPlayStatusBar_LastCursor.X == e.X)
                    {
                        return;
                    }

                    m_ptPlayStatusBar_LastCursor.X = e.X;
                    m_ptPlayStatusBar_LastCursor.Y = e.Y;

                    int pos_x = e.X;
                    if (pos_x < 0)
                    {
                        pos_x = 0;
                    }

                    // Same upper limit as the cursor formula, so a dragged cursor never passes the
                    // end of the bar.
                    int max_pos_x = m_picPlayStatusBar.Width - m_picPlayStatusBar_Cursor.Width;
                    if (pos_x > max_pos_x)
                    {
                        pos_x = max_pos_x;
                    }

                    SetPlayerByPos(pos_x);

                    m_picPlayStatusBar_Going.Width = pos_x;
                    m_picPlayStatusBar_Cursor.Left = pos_x;
                }
            }
            catch (Exception ex)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
            }
        }

        /// <summary>
        /// Ends the drag, letting the timer move the cursor again, and resets the last X so the
        /// next drag's first move is not skipped.
        /// </summary>
        private void PlayStatusBar_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                m_ptPlayStatusBar_LastCursor = new Point(0, 0);
                m_bPlayStatusBar_CursorStartMoving = false;
            }
            catch (Exception ex)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the volume from the clicked offset and starts a volume drag; this works like the
        /// seek bar press, with the volume setter capping the value at MAX_VOLUME.
        /// </summary>
        private void VolumeBar_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                int pos_x = e.X;
                if (pos_x < 0)
                {
                    pos_x = 0;
                }

                SetVolumeByPos(pos_x);

                m_picVolumeBar_Going.Width = pos_x;
                m_picVolumeBar_Cursor.Left = pos_x;

                m_bVolumeBar_CursorStartMoving = true;
                m_ptVolumeBar_StartCursor = new Point(-e.X, -e.Y);
            }
            catch (Exception ex)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
            }
        }

        /// <summary>
        /// Left-button drags on the volume bar set the volume continuously and redraw its strip and
        /// cursor at the offset, clamped to the cursor's travel.
        /// </summary>
        private void VolumeBar_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (m_bVolumeBar_CursorStartMoving && (e.Button == MouseButtons.Left))
                {
                    // Repeated moves at the same X are skipped so the volume is not set again to
                    // the same value.
                    if (m_ptVolumeBar_LastCursor.X == e.X)
                    {
                        return;
                    }

                    m_ptVolumeBar_LastCursor.X = e.X;
                    m_ptVolumeBar_LastCursor.Y = e.Y;

                    int pos_x = e.X;
                    if (pos_x < 0)
                    {
                        pos_x = 0;
                    }

                    int max_pos_x = m_picVolumeBar.Width - m_picVolumeBar_Cursor.Width;
                    if (pos_x > max_pos_x)
                    {
                        pos_x = max_pos_x;
                    }

                    SetVolumeByPos(pos_x);

                    m_picVolumeBar_Going.Width = pos_x;
                    m_picVolumeBar_Cursor.Left = pos_x;
                }
            }
            catch (Exception ex)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
            }
        }

        /// <summary>
        /// Ends the volume drag and resets the last X so the next drag starts fresh; unlike the
        /// seek bar, no timer redraws the volume cursor.
        /// </summary>
        private void VolumeBar_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                m_ptVolumeBar_LastCursor = new Point(0, 0);
                m_bVolumeBar_CursorStartMoving = false;
            }
            catch (Exception ex)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", " + ex.Message);
            }
        }
    }
}
