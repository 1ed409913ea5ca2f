/*
 * Tests AdvSetting end to end through its private controls. Each test builds a fresh form on two
 * generated WAV clips, shows it and pumps messages so Load runs and the first clip starts playing.
 * It then clicks, presses or drags the picture boxes and checks the player state, the tooltips and
 * the bar geometry. The player's position moves with the clock, so time-dependent checks pump for
 * a set time or wait on a condition, and compare against thresholds rather than exact values.
 */
using System;
using System.Windows.Forms;
using AxWMPLib;
using Xunit;
using static ViewSign_Console.Tests.UiTest;

namespace ViewSign_Console.Tests
{
    public class AdvSettingTests : IDisposable
    {
        /// <summary>
        /// The 20 and 30 are the clip lengths in seconds. The duration check expects 30, and the
        /// end-of-media test starts at 19.8.
        /// </summary>
        private static readonly string CLIP1 = WriteWav("clip1.wav", 20);
        private static readonly string CLIP2 = WriteWav("clip2.wav", 30);

        private readonly AdvSetting m_Form;
        private readonly AxWindowsMediaPlayer m_Player;
        private readonly ToolTip m_ToolTip;

        public AdvSettingTests()
            : this(CLIP1, CLIP2)
        {
        }

        private AdvSettingTests(params string[] files)
        {
            m_Form = new AdvSetting(files);
            m_Form.Show();
            // Showing the form raises Load, which opens CLIP1. Pumping lets that and the first
            // PlayStateChange run before any assertion.
            Pump(200);
            m_Player = Field<AxWindowsMediaPlayer>(m_Form, "axWindowsMediaPlayer1");
            m_ToolTip = Field<ToolTip>(m_Form, "toolTip1");
        }

        public void Dispose()
        {
            m_Form.Dispose();
            // Pumping after Dispose lets queued messages for the closed form run before the next
            // test builds its own.
            Pump(100);
        }

        private PictureBox Pic(string name)
        {
            return Field<PictureBox>(m_Form, "pictureBox_" + name);
        }

        [Fact]
        public void Job9_PlayPauseTogglesThePlayerAndStopEmptiesThePositionBar()
        {
            // The first clip is already playing after Load, so the play button offers Pause.
            Assert.Equal("Pause", m_ToolTip.GetToolTip(Pic("Play")));

            Click(Pic("Play"));
            double paused = m_Player.Ctlcontrols.currentPosition;
            Pump(300);
            // When paused, the position must not move across 300 ms of pumping.
            Assert.Equal(paused, m_Player.Ctlcontrols.currentPosition);
            Assert.Equal("Play", m_ToolTip.GetToolTip(Pic("Play")));

            Click(Pic("Play"));
            Pump(300);
            Assert.True(m_Player.Ctlcontrols.currentPosition > paused);
            Assert.Equal("Pause", m_ToolTip.GetToolTip(Pic("Play")));

            // The width is forced to 40 first, so the next check proves that Stop empties the bar
            // rather than finding it already empty.
            Pic("PlayStatusBar_Going").Width = 40;
            Click(Pic("Stop"));
            Assert.Equal(0, m_Player.Ctlcontrols.currentPosition);
            Assert.Equal(0, Pic("PlayStatusBar_Going").Width);
            Assert.Equal("Play", m_ToolTip.GetToolTip(Pic("Play")));
        }

        [Fact]
        public void Job10_BackwardAndForwardReachThePlayer()
        {
            m_Player.Ctlcontrols.currentPosition = 10;
            Click(Pic("Forward"));
            Pump(400);
            // Forward plays at rate 5 in the player, so 400 ms from 10 s should give about 12 s.
            // 11.5 leaves room for timer jitter.
            Assert.True(m_Player.Ctlcontrols.currentPosition > 11.5);

            double forward = m_Player.Ctlcontrols.currentPosition;
            Click(Pic("Backward"));
            Pump(400);
            // Backward plays at rate -5, about 2 s lost in 400 ms, so a drop of more than 1.5 s
            // shows it took effect.
            Assert.True(m_Player.Ctlcontrols.currentPosition < forward - 1.5);
        }

        [Fact]
        public void Job11_PrevAndNextOpenTheNeighbouringFilesAndStopAtTheEnds()
        {
            // At the first file Prev must leave CLIP1 open.
            Click(Pic("Prev"));
            Assert.Equal(CLIP1, m_Player.URL);
            Click(Pic("Forward"));
            Pump(300);
            Click(Pic("Next"));
            Assert.Equal(CLIP2, m_Player.URL);
            Assert.Equal(30, m_Player.currentMedia.duration, 1);
            // Opening a file rewinds and resets the rate to 1, so the fast-forward from CLIP1 does
            // not carry over.
            Assert.True(m_Player.Ctlcontrols.currentPosition < 1);
            // At the last file Next must leave CLIP2 open.
            Click(Pic("Next"));
            Assert.Equal(CLIP2, m_Player.URL);
            Click(Pic("Prev"));
            Assert.Equal(CLIP1, m_Player.URL);
        }

        [Fact]
        public void Job12_MuteTogglesThePlayerTheTooltipAndTheVolumeBar()
        {
            Click(Pic("Mute"));
            Assert.True(m_Player.settings.mute);
            Assert.Equal("Unmute", m_ToolTip.GetToolTip(Pic("Mute")));
            // While muted the volume bar is expected to be disabled.
            Assert.False(Pic("VolumeBar").Enabled);

            Click(Pic("Mute"));
            Assert.False(m_Player.settings.mute);
            Assert.Equal("Mute", m_ToolTip.GetToolTip(Pic("Mute")));
            Assert.True(Pic("VolumeBar").Enabled);
        }

        [Fact]
        public void Job13_VolumeBarSetsTheVolumeAndTheCursorShowsIt()
        {
            // With the designer sizes this is 110 - 10 = 100 pixels, so the default volume 50 puts
            // the cursor at x = 50.
            int range = Pic("VolumeBar").Width - Pic("VolumeBar_Cursor").Width;
            Assert.Equal(50 * range / 100, Pic("VolumeBar_Cursor").Left);

            // A press at x = 25 of 100 is expected to set volume 25.
            Press(Pic("VolumeBar"), range / 4, 5);
            Assert.Equal(25, m_Player.settings.volume);

            // Dragging past the end must clamp the volume to 100 and the cursor to the right edge.
            Drag(Pic("VolumeBar"), range + 50, 5);
            Assert.Equal(100, m_Player.settings.volume);
            Assert.Equal(range, Pic("VolumeBar_Cursor").Left);
        }

        [Fact]
        public void Job14_PositionBarFollowsPlaybackAndAPressSeeks()
        {
            // With the designer sizes this is 456 - 10 = 446. Position 10 of a 20 s clip is half
            // the range, 223 pixels.
            int range = Pic("PlayStatusBar").Width - Pic("PlayStatusBar_Cursor").Width;
            m_Player.Ctlcontrols.currentPosition = 10;
            // The bar is not updated at the moment of the seek, so the test waits for the cursor
            // instead of checking at once.
            WaitUntil(() => Pic("PlayStatusBar_Cursor").Left >= 10 * range / 20);
            Assert.Equal(Pic("PlayStatusBar_Cursor").Left, Pic("PlayStatusBar_Going").Width);

            Press(Pic("PlayStatusBar"), range / 4, 5);
            // A quarter of the range maps to 5 s of 20. The range 4 to 5.5 allows for pixel
            // rounding and for playback continuing after the seek.
            Assert.InRange(m_Player.Ctlcontrols.currentPosition, 4, 5.5);
        }

        [Fact]
        public void Job14_MediaEndStopsThePlayerAndEmptiesTheBar()
        {
            m_Player.Ctlcontrols.currentPosition = 19.8;
            // From 19.8 s the clip ends within about 0.2 s. The player then reports media-ended
            // and stopped with a rewind, so the position and the bar both return to 0.
            WaitUntil(() => m_Player.Ctlcontrols.currentPosition == 0 && Pic("PlayStatusBar_Going").Width == 0);
            Assert.Equal("Play", m_ToolTip.GetToolTip(Pic("Play")));
        }

        [Fact]
        public void Job15_WithoutMediaTransportIsDisabledAndHoverSwapsImages()
        {
            // The private constructor builds a second form with no files, so Load takes the
            // empty-list branch.
            using (AdvSettingTests empty = new AdvSettingTests(new string[0]))
            {
                foreach (string name in new[] { "Backward", "Forward", "Play", "Stop", "Prev", "Next", "PlayStatusBar" })
                {
                    Assert.False(empty.Pic(name).Enabled, name);
                }
                // Mute and volume do not depend on media, so they stay enabled.
                Assert.True(empty.Pic("Mute").Enabled);
                Assert.True(empty.Pic("VolumeBar").Enabled);
            }

            object controls = Field<object>(m_Form, "m_MediaControls");
            PictureBox next = Pic("Next");
            // The protected hover and leave handlers are invoked by reflection. Assert.Same checks
            // that the image is the exact instance from each dictionary, not merely an equal
            // picture.
            Call(next, "OnMouseHover", EventArgs.Empty);
            Assert.Same(Images(controls, "DICT_PIC_HOVER")[next], next.Image);
            Call(next, "OnMouseLeave", EventArgs.Empty);
            Assert.Same(Images(controls, "DICT_PIC_NORMAL")[next], next.Image);
        }
    }
}
