namespace ViewSign_Console
{
    partial class Monitor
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
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pictureBox_Minimize = new System.Windows.Forms.PictureBox();
            this.pictureBox_Maximize = new System.Windows.Forms.PictureBox();
            this.pictureBox_Close = new System.Windows.Forms.PictureBox();
            this.pictureBox_Icon = new System.Windows.Forms.PictureBox();
            this.pictureBox_Title_Right = new System.Windows.Forms.PictureBox();
            this.pictureBox_Title_Left = new System.Windows.Forms.PictureBox();
            this.pictureBox_Title = new System.Windows.Forms.PictureBox();
            this.pictureBox_Monitor = new System.Windows.Forms.PictureBox();
            this.label_Caption = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.checkBox_Reverse = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Minimize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Maximize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Icon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Title_Right)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Title_Left)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Title)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Monitor)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pictureBox_Minimize
            // 
            this.pictureBox_Minimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Minimize.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox_Minimize.Image = global::ViewSign_Console.Properties.Resources.SyncMonitor_Minimize;
            this.pictureBox_Minimize.Location = new System.Drawing.Point(488, 13);
            this.pictureBox_Minimize.Name = "pictureBox_Minimize";
            this.pictureBox_Minimize.Size = new System.Drawing.Size(11, 11);
            this.pictureBox_Minimize.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_Minimize.TabIndex = 7;
            this.pictureBox_Minimize.TabStop = false;
            this.pictureBox_Minimize.Click += new System.EventHandler(this.pictureBox_Minimize_Click);
            this.pictureBox_Minimize.MouseLeave += new System.EventHandler(this.pictureBox_Buttons_MouseLeave);
            this.pictureBox_Minimize.MouseHover += new System.EventHandler(this.pictureBox_Buttons_MouseHover);
            // 
            // pictureBox_Maximize
            // 
            this.pictureBox_Maximize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Maximize.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox_Maximize.Image = global::ViewSign_Console.Properties.Resources.SyncMonitor_Maximize;
            this.pictureBox_Maximize.Location = new System.Drawing.Point(509, 13);
            this.pictureBox_Maximize.Name = "pictureBox_Maximize";
            this.pictureBox_Maximize.Size = new System.Drawing.Size(11, 11);
            this.pictureBox_Maximize.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_Maximize.TabIndex = 6;
            this.pictureBox_Maximize.TabStop = false;
            this.pictureBox_Maximize.Click += new System.EventHandler(this.pictureBox_Maximize_Click);
            this.pictureBox_Maximize.MouseLeave += new System.EventHandler(this.pictureBox_Buttons_MouseLeave);
            this.pictureBox_Maximize.MouseHover += new System.EventHandler(this.pictureBox_Buttons_MouseHover);
            // 
            // pictureBox_Close
            // 
            this.pictureBox_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Close.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox_Close.Image = global::ViewSign_Console.Properties.Resources.SyncMonitor_Close;
            this.pictureBox_Close.Location = new System.Drawing.Point(530, 13);
            this.pictureBox_Close.Name = "pictureBox_Close";
            this.pictureBox_Close.Size = new System.Drawing.Size(11, 11);
            this.pictureBox_Close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_Close.TabIndex = 5;
            this.pictureBox_Close.TabStop = false;
            this.pictureBox_Close.Click += new System.EventHandler(this.pictureBox_Close_Click);
            this.pictureBox_Close.MouseLeave += new System.EventHandler(this.pictureBox_Buttons_MouseLeave);
            this.pictureBox_Close.MouseHover += new System.EventHandler(this.pictureBox_Buttons_MouseHover);
            // 
            // pictureBox_Icon
            // 
            this.pictureBox_Icon.Image = global::ViewSign_Console.Properties.Resources.SyncMonitor_Icon;
            this.pictureBox_Icon.Location = new System.Drawing.Point(39, 8);
            this.pictureBox_Icon.Name = "pictureBox_Icon";
            this.pictureBox_Icon.Size = new System.Drawing.Size(21, 20);
            this.pictureBox_Icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_Icon.TabIndex = 4;
            this.pictureBox_Icon.TabStop = false;
            // 
            // pictureBox_Title_Right
            // 
            this.pictureBox_Title_Right.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Title_Right.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_Title_Right.Image = global::ViewSign_Console.Properties.Resources.SyncMonitor_Title_Right;
            this.pictureBox_Title_Right.Location = new System.Drawing.Point(549, 4);
            this.pictureBox_Title_Right.Name = "pictureBox_Title_Right";
            this.pictureBox_Title_Right.Size = new System.Drawing.Size(29, 29);
            this.pictureBox_Title_Right.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_Title_Right.TabIndex = 3;
            this.pictureBox_Title_Right.TabStop = false;
            // 
            // pictureBox_Title_Left
            // 
            this.pictureBox_Title_Left.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_Title_Left.Image = global::ViewSign_Console.Properties.Resources.SyncMonitor_Title_Left;
            this.pictureBox_Title_Left.Location = new System.Drawing.Point(4, 4);
            this.pictureBox_Title_Left.Name = "pictureBox_Title_Left";
            this.pictureBox_Title_Left.Size = new System.Drawing.Size(29, 29);
            this.pictureBox_Title_Left.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_Title_Left.TabIndex = 2;
            this.pictureBox_Title_Left.TabStop = false;
            // 
            // pictureBox_Title
            // 
            this.pictureBox_Title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Title.Image = global::ViewSign_Console.Properties.Resources.SyncMonitor_Title_Middle;
            this.pictureBox_Title.Location = new System.Drawing.Point(32, 4);
            this.pictureBox_Title.Name = "pictureBox_Title";
            this.pictureBox_Title.Size = new System.Drawing.Size(519, 29);
            this.pictureBox_Title.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_Title.TabIndex = 1;
            this.pictureBox_Title.TabStop = false;
            this.pictureBox_Title.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_Title_MouseDoubleClick);
            this.pictureBox_Title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_Title_MouseDown);
            this.pictureBox_Title.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_Title_MouseMove);
            this.pictureBox_Title.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_Title_MouseUp);
            // 
            // pictureBox_Monitor
            // 
            this.pictureBox_Monitor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Monitor.Location = new System.Drawing.Point(4, 33);
            this.pictureBox_Monitor.Name = "pictureBox_Monitor";
            this.pictureBox_Monitor.Size = new System.Drawing.Size(574, 399);
            this.pictureBox_Monitor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_Monitor.TabIndex = 0;
            this.pictureBox_Monitor.TabStop = false;
            this.pictureBox_Monitor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_Monitor_MouseDown);
            // 
            // label_Caption
            // 
            this.label_Caption.AutoSize = true;
            this.label_Caption.BackColor = System.Drawing.SystemColors.Control;
            this.label_Caption.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Caption.Location = new System.Drawing.Point(66, 9);
            this.label_Caption.Name = "label_Caption";
            this.label_Caption.Size = new System.Drawing.Size(89, 20);
            this.label_Caption.TabIndex = 8;
            this.label_Caption.Text = "Peek Monitor";
            // 
            // checkBox_Reverse
            // 
            this.checkBox_Reverse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_Reverse.AutoSize = true;
            this.checkBox_Reverse.Font = new System.Drawing.Font("Arial Narrow", 12F);
            this.checkBox_Reverse.Location = new System.Drawing.Point(373, 7);
            this.checkBox_Reverse.Name = "checkBox_Reverse";
            this.checkBox_Reverse.Size = new System.Drawing.Size(79, 24);
            this.checkBox_Reverse.TabIndex = 10;
            this.checkBox_Reverse.Text = "Reverse";
            this.checkBox_Reverse.UseVisualStyleBackColor = true;
            this.checkBox_Reverse.CheckedChanged += new System.EventHandler(this.checkBox_Reverse_CheckedChanged);
            // 
            // Monitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(583, 441);
            this.Controls.Add(this.checkBox_Reverse);
            this.Controls.Add(this.label_Caption);
            this.Controls.Add(this.pictureBox_Minimize);
            this.Controls.Add(this.pictureBox_Maximize);
            this.Controls.Add(this.pictureBox_Close);
            this.Controls.Add(this.pictureBox_Icon);
            this.Controls.Add(this.pictureBox_Title_Right);
            this.Controls.Add(this.pictureBox_Title_Left);
            this.Controls.Add(this.pictureBox_Title);
            this.Controls.Add(this.pictureBox_Monitor);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Monitor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Peek Monitor";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Monitor_FormClosing);
            this.Load += new System.EventHandler(this.Monitor_Load);
            this.Shown += new System.EventHandler(this.Monitor_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Minimize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Maximize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Icon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Title_Right)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Title_Left)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Title)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Monitor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.PictureBox pictureBox_Monitor;
        private System.Windows.Forms.PictureBox pictureBox_Title;
        private System.Windows.Forms.PictureBox pictureBox_Title_Left;
        private System.Windows.Forms.PictureBox pictureBox_Title_Right;
        private System.Windows.Forms.PictureBox pictureBox_Icon;
        private System.Windows.Forms.PictureBox pictureBox_Close;
        private System.Windows.Forms.PictureBox pictureBox_Maximize;
        private System.Windows.Forms.PictureBox pictureBox_Minimize;
        private System.Windows.Forms.Label label_Caption;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox checkBox_Reverse;
    }
}
