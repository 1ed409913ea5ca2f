// Stand-in for the Windows Media Player ActiveX control (AxWMPLib.AxWindowsMediaPlayer), used to
// run the program under Mono where there is no Windows Media Player. It plays no sound and draws
// no picture: it keeps the play state and the play position by the clock, and reads the media
// duration with TagLibSharp.
using System;
using System.Diagnostics;

namespace AxWMPLib
{
    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);

    public class _WMPOCXEvents_PlayStateChangeEvent
    {
        public int newState;

        public _WMPOCXEvents_PlayStateChangeEvent(int newState)
        {
            this.newState = newState;
        }
    }

    public class PlayerMedia
    {
        internal PlayerMedia(double duration)
        {
            this.duration = duration;
        }

        public double duration { get; }
    }

    public class PlayerSettings
    {
        private int m_Volume = 50;

        internal PlayerSettings()
        {
        }

        public int volume
        {
            get { return m_Volume; }
            set { m_Volume = Math.Max(0, Math.Min(100, value)); }
        }

        public bool mute { get; set; }
    }

    public class PlayerControls
    {
        private readonly AxWindowsMediaPlayer m_Player;

        internal PlayerControls(AxWindowsMediaPlayer player)
        {
            m_Player = player;
        }

        public double currentPosition
        {
            get { return m_Player.GetPosition(); }
            set { m_Player.Seek(value); }
        }

        public void play() { m_Player.ChangeState(AxWindowsMediaPlayer.STATE_PLAYING, 1.0, false); }

        public void pause() { m_Player.ChangeState(AxWindowsMediaPlayer.STATE_PAUSED, null, false); }

        public void stop() { m_Player.ChangeState(AxWindowsMediaPlayer.STATE_STOPPED, 1.0, true); }

        public void fastForward() { m_Player.ChangeState(AxWindowsMediaPlayer.STATE_PLAYING, 5.0, false); }

        public void fastReverse() { m_Player.ChangeState(AxWindowsMediaPlayer.STATE_PLAYING, -5.0, false); }
    }

    public class AxWindowsMediaPlayer : System.Windows.Forms.Control
    {
        internal const int STATE_STOPPED = 1;
        internal const int STATE_PAUSED = 2;
        internal const int STATE_PLAYING = 3;
        internal const int STATE_MEDIA_ENDED = 8;

        private readonly Stopwatch m_Clock = Stopwatch.StartNew();
        private readonly System.Windows.Forms.Timer m_EndTimer = new System.Windows.Forms.Timer();
        private readonly PlayerSettings m_Settings = new PlayerSettings();
        private readonly PlayerControls m_Controls;
        private PlayerMedia m_Media;
        private string m_Url = "";
        private int m_State = STATE_STOPPED;
        private double m_Rate = 1.0;
        private double m_AnchorPosition;
        private double m_AnchorTime;

        public AxWindowsMediaPlayer()
        {
            m_Controls = new PlayerControls(this);
            m_EndTimer.Interval = 100;
            m_EndTimer.Tick += OnEndTimerTick;
        }

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;

        public PlayerMedia currentMedia
        {
            get { return m_Media; }
        }

        public PlayerSettings settings => m_Settings;

        public PlayerControls Ctlcontrols => m_Controls;

        /// <summary>
        /// This stub reads the file at once with TagLib, so a missing or unreadable file makes the
        /// setter throw. Windows Media Player accepts the URL and reports such failures later
        /// through its error events. Like the real player, this stub starts playing at once, as
        /// Windows Media Player does with autoStart on, its default.
        /// </summary>
        public string URL
        {
            get { return m_Url; }
            set
            {
                double duration;
                using (TagLib.File file = TagLib.File.Create(value))
                {
                    duration = file.Properties.Duration.TotalSeconds;
                }
                m_Url = value;
                m_Media = new PlayerMedia(duration);
                ChangeState(STATE_PLAYING, 1.0, true);
            }
        }

        internal double GetPosition()
        {
            if (m_State != STATE_PLAYING || m_Media == null)
            {
                return m_AnchorPosition;
            }
            double pos = m_AnchorPosition + m_Rate * (m_Clock.Elapsed.TotalSeconds - m_AnchorTime);
            return Math.Max(0.0, Math.Min(m_Media.duration, pos));
        }

        internal void Seek(double position)
        {
            double limit = (m_Media != null) ? m_Media.duration : 0.0;
            m_AnchorPosition = Math.Max(0.0, Math.Min(limit, position));
            m_AnchorTime = m_Clock.Elapsed.TotalSeconds;
        }

        // Freezes the position at its current value, applies the new state and rate, and reports
        // the change. A null rate keeps the current one. Does nothing while no media is open.
        internal void ChangeState(int newState, double? rate, bool rewind)
        {
            if (m_Media == null)
            {
                return;
            }
            m_AnchorPosition = rewind ? 0.0 : GetPosition();
            m_AnchorTime = m_Clock.Elapsed.TotalSeconds;
            m_Rate = rate ?? m_Rate;
            bool changed = (m_State != newState);
            m_State = newState;
            if (changed)
            {
                ReportState(newState);
            }
        }

        /// <summary>
        /// This stub raises only the codes 1, 2, 3 and 8. Windows Media Player also reports
        /// intermediate states, such as transitioning and ready, between them.
        /// </summary>
        private void ReportState(int newState)
        {
            m_EndTimer.Enabled = (m_State == STATE_PLAYING);
            PlayStateChange?.Invoke(this, new _WMPOCXEvents_PlayStateChangeEvent(newState));
        }

        private void OnEndTimerTick(object sender, EventArgs e)
        {
            if (m_State != STATE_PLAYING || m_Media == null || m_Rate <= 0.0
                || GetPosition() < m_Media.duration)
            {
                return;
            }
            ChangeState(STATE_MEDIA_ENDED, 1.0, true);
            ChangeState(STATE_STOPPED, null, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_EndTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
