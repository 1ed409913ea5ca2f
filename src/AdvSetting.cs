/*
 * Runs the media window. On load it builds MediaControls over the designer's player and picture
 * boxes, hands it PrevMedia and NextMedia as callbacks, and opens the first file. After that, each
 * PlayStateChange from the player becomes a MediaControls play-status call followed by
 * UpdateForPlay. m_MediaControls stays null until Load, so a state change arriving earlier would
 * end in the catch block and be logged. m_iMediaIndex records which file is open, and only
 * OpenMedia changes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ViewSign_Console
{
    /// <summary>
    /// The media window: it owns the player and the picture boxes that MediaControls binds, opens
    /// the media files named on the command line and keeps MediaControls in step with the player.
    /// </summary>
    public partial class AdvSetting : Form
    {
        /// <summary>
        /// These are the play-state codes that arrive in e.newState. A code not listed here skips
        /// the switch but still reaches UpdateForPlay.
        /// </summary>
        private const int WMPPLAYSTATE_STOPPED = 1;
        private const int WMPPLAYSTATE_PAUSED = 2;
        private const int WMPPLAYSTATE_PLAYING = 3;
        private const int WMPPLAYSTATE_MEDIAENDED = 8;

        /// <summary>
        /// Holds the command-line arguments as passed, so the list may be empty. The index always
        /// points into this array, or stays 0 when the array is empty.
        /// </summary>
        private string[] m_MediaFiles;
        private int m_iMediaIndex = 0;
        private MediaControls m_MediaControls;

        public AdvSetting(string[] media_files)
        {
            InitializeComponent();
            m_MediaFiles = media_files;
        }

        private void AdvSetting_Load(object sender, EventArgs e)
        {
            try
            {
                m_MediaControls = new MediaControls(
                    axWindowsMediaPlayer1,
                    toolTip1,
                    Color.White,
                    pictureBox_Backward,
                    pictureBox_Forward,
                    pictureBox_Play,
                    pictureBox_Stop,
                    pictureBox_Prev,
                    pictureBox_Next,
                    pictureBox_Mute,
                    pictureBox_PlayStatusBar,
                    pictureBox_PlayStatusBar_Going,
                    pictureBox_PlayStatusBar_Cursor,
                    pictureBox_VolumeBar,
                    pictureBox_VolumeBar_Going,
                    pictureBox_VolumeBar_Cursor,
                    PrevMedia,
                    NextMedia);

                // Mute and volume have nothing to do with media, so they are drawn before any file
                // is opened, including when the list is empty.
                m_MediaControls.UpdateForMute();
                m_MediaControls.UpdateForVolume();

                // With no files the player never raises PlayStateChange, so the idle status and
                // UpdateForPlay must be set here by hand. With files, the player's own state
                // events keep the controls up to date.
                if (m_MediaFiles.Length > 0)
                {
                    OpenMedia(0);
                }
                else
                {
                    m_MediaControls.SetPlayStatusNone();
                    m_MediaControls.UpdateForPlay();
                }
            }
            catch (Exception exc)
            {
                // GetCurrentMethod supplies the handler's name, so each log line says where the
                // exception happened.
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
        }

        private void OpenMedia(int index)
        {
            // OpenMedia does not check bounds. Load calls it only when Length > 0, and PrevMedia
            // and NextMedia keep the index within 0..Length-1.
            m_iMediaIndex = index;
            axWindowsMediaPlayer1.URL = m_MediaFiles[index];
        }

        /// <summary>
        /// Opens the previous file of the list. Nothing happens at the first one.
        /// </summary>
        private void PrevMedia()
        {
            try
            {
                if (m_iMediaIndex > 0)
                {
                    OpenMedia(m_iMediaIndex - 1);
                }
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
        }

        /// <summary>
        /// Opens the next file of the list. Nothing happens at the last one.
        /// </summary>
        private void NextMedia()
        {
            try
            {
                // Example with two files: at index 1 the test is 1 < 1, which is false, so the
                // last file stays open.
                if (m_iMediaIndex < m_MediaFiles.Length - 1)
                {
                    OpenMedia(m_iMediaIndex + 1);
                }
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
        }

        private void axWindowsMediaPlayer1_PlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
        {
            try
            {
                switch (e.newState)
                {
                    case WMPPLAYSTATE_PLAYING:
                        m_MediaControls.SetPlayStatusPlaying();
                        break;
                    case WMPPLAYSTATE_PAUSED:
                        m_MediaControls.SetPlayStatusPause();
                        break;
                    case WMPPLAYSTATE_STOPPED:
                    // A finished file is treated as stopped. Nothing here moves on to the next
                    // file by itself.
                    case WMPPLAYSTATE_MEDIAENDED:
                        m_MediaControls.SetPlayStatusStop();
                        break;
                }
                m_MediaControls.UpdateForPlay();
            }
            catch (Exception exc)
            {
                WriteLog.Write_Log("  !!! Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().Name + ", " + exc.Message);
            }
        }
    }
}
