namespace ViewSign_Console
{
    partial class AdvSetting
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBox_Prev = new System.Windows.Forms.PictureBox();
            this.pictureBox_Backward = new System.Windows.Forms.PictureBox();
            this.pictureBox_Play = new System.Windows.Forms.PictureBox();
            this.pictureBox_Stop = new System.Windows.Forms.PictureBox();
            this.pictureBox_Forward = new System.Windows.Forms.PictureBox();
            this.pictureBox_Next = new System.Windows.Forms.PictureBox();
            this.pictureBox_Mute = new System.Windows.Forms.PictureBox();
            this.pictureBox_PlayStatusBar = new System.Windows.Forms.PictureBox();
            this.pictureBox_PlayStatusBar_Going = new System.Windows.Forms.PictureBox();
            this.pictureBox_PlayStatusBar_Cursor = new System.Windows.Forms.PictureBox();
            this.pictureBox_VolumeBar = new System.Windows.Forms.PictureBox();
            this.pictureBox_VolumeBar_Going = new System.Windows.Forms.PictureBox();
            this.pictureBox_VolumeBar_Cursor = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Prev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Backward)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Play)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Stop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Forward)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Next)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Mute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PlayStatusBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PlayStatusBar_Going)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PlayStatusBar_Cursor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_VolumeBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_VolumeBar_Going)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_VolumeBar_Cursor)).BeginInit();
            this.SuspendLayout();
            // 
            // axWindowsMediaPlayer1
            // 
            this.axWindowsMediaPlayer1.Location = new System.Drawing.Point(12, 12);
            this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
            this.axWindowsMediaPlayer1.Size = new System.Drawing.Size(456, 240);
            this.axWindowsMediaPlayer1.TabIndex = 0;
            this.axWindowsMediaPlayer1.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(this.axWindowsMediaPlayer1_PlayStateChange);
            // 
            // pictureBox_Prev
            // 
            this.pictureBox_Prev.Image = global::ViewSign_Console.Properties.Resources.AdvSetting_Prev;
            this.pictureBox_Prev.Location = new System.Drawing.Point(12, 288);
            this.pictureBox_Prev.Name = "pictureBox_Prev";
            this.pictureBox_Prev.Size = new System.Drawing.Size(24, 24);
            this.pictureBox_Prev.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_Prev.TabIndex = 1;
            this.pictureBox_Prev.TabStop = false;
            // 
            // pictureBox_Backward
            // 
            this.pictureBox_Backward.Image = global::ViewSign_Console.Properties.Resources.AdvSetting_Backward;
            this.pictureBox_Backward.Location = new System.Drawing.Point(42, 288);
            this.pictureBox_Backward.Name = "pictureBox_Backward";
            this.pictureBox_Backward.Size = new System.Drawing.Size(24, 24);
            this.pictureBox_Backward.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_Backward.TabIndex = 2;
            this.pictureBox_Backward.TabStop = false;
            // 
            // pictureBox_Play
            // 
            this.pictureBox_Play.Image = global::ViewSign_Console.Properties.Resources.AdvSetting_PlaySmall;
            this.pictureBox_Play.Location = new System.Drawing.Point(72, 288);
            this.pictureBox_Play.Name = "pictureBox_Play";
            this.pictureBox_Play.Size = new System.Drawing.Size(24, 24);
            this.pictureBox_Play.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_Play.TabIndex = 3;
            this.pictureBox_Play.TabStop = false;
            // 
            // pictureBox_Stop
            // 
            this.pictureBox_Stop.Image = global::ViewSign_Console.Properties.Resources.AdvSetting_StopSmall;
            this.pictureBox_Stop.Location = new System.Drawing.Point(102, 288);
            this.pictureBox_Stop.Name = "pictureBox_Stop";
            this.pictureBox_Stop.Size = new System.Drawing.Size(24, 24);
            this.pictureBox_Stop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_Stop.TabIndex = 4;
            this.pictureBox_Stop.TabStop = false;
            // 
            // pictureBox_Forward
            // 
            this.pictureBox_Forward.Image = global::ViewSign_Console.Properties.Resources.AdvSetting_Forward;
            this.pictureBox_Forward.Location = new System.Drawing.Point(132, 288);
            this.pictureBox_Forward.Name = "pictureBox_Forward";
            this.pictureBox_Forward.Size = new System.Drawing.Size(24, 24);
            this.pictureBox_Forward.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_Forward.TabIndex = 5;
            this.pictureBox_Forward.TabStop = false;
            // 
            // pictureBox_Next
            // 
            this.pictureBox_Next.Image = global::ViewSign_Console.Properties.Resources.AdvSetting_Next;
            this.pictureBox_Next.Location = new System.Drawing.Point(162, 288);
            this.pictureBox_Next.Name = "pictureBox_Next";
            this.pictureBox_Next.Size = new System.Drawing.Size(24, 24);
            this.pictureBox_Next.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_Next.TabIndex = 6;
            this.pictureBox_Next.TabStop = false;
            // 
            // pictureBox_Mute
            // 
            this.pictureBox_Mute.Image = global::ViewSign_Console.Properties.Resources.AdvSetting_SpeakerSmall;
            this.pictureBox_Mute.Location = new System.Drawing.Point(330, 288);
            this.pictureBox_Mute.Name = "pictureBox_Mute";
            this.pictureBox_Mute.Size = new System.Drawing.Size(24, 24);
            this.pictureBox_Mute.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_Mute.TabIndex = 7;
            this.pictureBox_Mute.TabStop = false;
            // 
            // pictureBox_PlayStatusBar
            // 
            this.pictureBox_PlayStatusBar.Location = new System.Drawing.Point(12, 260);
            this.pictureBox_PlayStatusBar.Name = "pictureBox_PlayStatusBar";
            this.pictureBox_PlayStatusBar.Size = new System.Drawing.Size(456, 16);
            this.pictureBox_PlayStatusBar.TabIndex = 8;
            this.pictureBox_PlayStatusBar.TabStop = false;
            // 
            // pictureBox_PlayStatusBar_Going
            // 
            this.pictureBox_PlayStatusBar_Going.BackColor = System.Drawing.Color.SteelBlue;
            this.pictureBox_PlayStatusBar_Going.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_PlayStatusBar_Going.Name = "pictureBox_PlayStatusBar_Going";
            this.pictureBox_PlayStatusBar_Going.Size = new System.Drawing.Size(0, 16);
            this.pictureBox_PlayStatusBar_Going.TabIndex = 9;
            this.pictureBox_PlayStatusBar_Going.TabStop = false;
            // 
            // pictureBox_PlayStatusBar_Cursor
            // 
            this.pictureBox_PlayStatusBar_Cursor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_PlayStatusBar_Cursor.Location = new System.Drawing.Point(0, 3);
            this.pictureBox_PlayStatusBar_Cursor.Name = "pictureBox_PlayStatusBar_Cursor";
            this.pictureBox_PlayStatusBar_Cursor.Size = new System.Drawing.Size(10, 10);
            this.pictureBox_PlayStatusBar_Cursor.TabIndex = 10;
            this.pictureBox_PlayStatusBar_Cursor.TabStop = false;
            // 
            // pictureBox_VolumeBar
            // 
            this.pictureBox_VolumeBar.Location = new System.Drawing.Point(358, 292);
            this.pictureBox_VolumeBar.Name = "pictureBox_VolumeBar";
            this.pictureBox_VolumeBar.Size = new System.Drawing.Size(110, 16);
            this.pictureBox_VolumeBar.TabIndex = 11;
            this.pictureBox_VolumeBar.TabStop = false;
            // 
            // pictureBox_VolumeBar_Going
            // 
            this.pictureBox_VolumeBar_Going.BackColor = System.Drawing.Color.SteelBlue;
            this.pictureBox_VolumeBar_Going.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_VolumeBar_Going.Name = "pictureBox_VolumeBar_Going";
            this.pictureBox_VolumeBar_Going.Size = new System.Drawing.Size(0, 16);
            this.pictureBox_VolumeBar_Going.TabIndex = 12;
            this.pictureBox_VolumeBar_Going.TabStop = false;
            // 
            // pictureBox_VolumeBar_Cursor
            // 
            this.pictureBox_VolumeBar_Cursor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_VolumeBar_Cursor.Location = new System.Drawing.Point(0, 3);
            this.pictureBox_VolumeBar_Cursor.Name = "pictureBox_VolumeBar_Cursor";
            this.pictureBox_VolumeBar_Cursor.Size = new System.Drawing.Size(10, 10);
            this.pictureBox_VolumeBar_Cursor.TabIndex = 13;
            this.pictureBox_VolumeBar_Cursor.TabStop = false;
            // 
            // AdvSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(480, 324);
            this.Controls.Add(this.pictureBox_VolumeBar_Cursor);
            this.Controls.Add(this.pictureBox_VolumeBar_Going);
            this.Controls.Add(this.pictureBox_VolumeBar);
            this.Controls.Add(this.pictureBox_PlayStatusBar_Cursor);
            this.Controls.Add(this.pictureBox_PlayStatusBar_Going);
            this.Controls.Add(this.pictureBox_PlayStatusBar);
            this.Controls.Add(this.pictureBox_Mute);
            this.Controls.Add(this.pictureBox_Next);
            this.Controls.Add(this.pictureBox_Forward);
            this.Controls.Add(this.pictureBox_Stop);
            this.Controls.Add(this.pictureBox_Play);
            this.Controls.Add(this.pictureBox_Backward);
            this.Controls.Add(this.pictureBox_Prev);
            this.Controls.Add(this.axWindowsMediaPlayer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "AdvSetting";
            this.Text = "Advanced Setting";
            this.Load += new System.EventHandler(this.AdvSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Prev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Backward)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Play)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Stop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Forward)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Next)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Mute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PlayStatusBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PlayStatusBar_Going)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PlayStatusBar_Cursor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_VolumeBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_VolumeBar_Going)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_VolumeBar_Cursor)).EndInit();
            this.ResumeLayout(false);
        }

        private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox pictureBox_Prev;
        private System.Windows.Forms.PictureBox pictureBox_Backward;
        private System.Windows.Forms.PictureBox pictureBox_Play;
        private System.Windows.Forms.PictureBox pictureBox_Stop;
        private System.Windows.Forms.PictureBox pictureBox_Forward;
        private System.Windows.Forms.PictureBox pictureBox_Next;
        private System.Windows.Forms.PictureBox pictureBox_Mute;
        private System.Windows.Forms.PictureBox pictureBox_PlayStatusBar;
        private System.Windows.Forms.PictureBox pictureBox_PlayStatusBar_Going;
        private System.Windows.Forms.PictureBox pictureBox_PlayStatusBar_Cursor;
        private System.Windows.Forms.PictureBox pictureBox_VolumeBar;
        private System.Windows.Forms.PictureBox pictureBox_VolumeBar_Going;
        private System.Windows.Forms.PictureBox pictureBox_VolumeBar_Cursor;
    }
}
