/*
 * Shows a borderless splash window on its own STA thread, fading it in, keeping a status line
 * current and fading it out once an attached form has loaded. ShowSplash starts the thread, and
 * ShowForm builds the form there and runs a message loop for it. The constructor applies the saved
 * language to that thread and starts a 10 ms timer. The Form property hooks the attached form's
 * Load event to CloseSplash, which only sets a static flag and drops the static references. All
 * fading, the minimum display time and the final Close happen in opacityTimer_Tick on the splash
 * thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Globalization;
using Manager.AppUtility;
using Manager.Util;

namespace Manager
{
    /// <summary>
    /// Summary description for SplashScreen.
    /// </summary>
    public class CustomSplashScreen : System.Windows.Forms.Form
    {

        private static CustomSplashScreen splashScreen;     // maintain a reference to the Splash Screen
        private static Thread thread;
        private const float MiliseconsInSecond = 1000f;
        /// <summary>
        /// Opacity step per tick; at 10 ms per tick a full fade from 0 to 1 takes 50 ticks, about
        /// half a second.
        /// </summary>
        private const double opacityIncrement = 0.02d;
        /// <summary>
        /// Minimum time at full opacity before fading out; at the 10 ms interval this is 10 ticks.
        /// </summary>
        private const double requiredShowTime = 0.1d; //seconds

        /// <summary>
        /// Ticks counted since the form reached full opacity; reset when fading in ends.
        /// </summary>
        private double showTicks;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer opacityTimer;
        /// <summary>
        /// True while fading in; cleared once opacity reaches 1.
        /// </summary>
        private static bool isFadingIn = true;
        /// <summary>
        /// Set by CloseSplash; the timer begins fading out only when this is true.
        /// </summary>
        private static bool isMarkedForClosing = false;

        private System.Windows.Forms.Label versionLabel;

        private static Label statusLabel = null;
        private static string statusText = string.Empty;

        public CustomSplashScreen()
        {
            this.Cursor = Cursors.WaitCursor;
            InitializeComponent();

            // The constructor runs on the splash thread, so the culture set here applies to that
            // thread. If reading the setting or building the culture throws, en-GB is used
            // instead.
            try
            {
                //откусываем язык
                IniFile ini = new IniFile(System.IO.Path.Combine(Constants.ApplicationDataFolder, "Program.ini"));
                string lang = ini.Read("Language");
                Thread.CurrentThread.CurrentCulture = new CultureInfo(lang);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
            }
            catch
            {
                MLogger.WriteError("Error setting culture");
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-GB");
            }

            InitializeComponent2();
            opacityTimer.Start();
        }

        public static CustomSplashScreen SplashForm
        {
            get { return splashScreen; }
        }

        private void InitializeComponent2()
        {
            statusLabel = new System.Windows.Forms.Label();
            statusLabel.Top = this.Bottom - 30;
            statusLabel.Left = 30;
            statusLabel.BackColor = System.Drawing.Color.Transparent;
            statusLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            statusLabel.AutoSize = true;


            string nad = "";
            if (Constants.Nadstandard) nad = " nadstandard";
            versionLabel.Text = ApplicationInfoMask.AppInfo.Version + "." +
                ApplicationInfoMask.AppInfo.OemVersion + "." +
                ApplicationInfoMask.AppInfo.Revision + "  " +
                ApplicationInfoMask.AppInfo.Tag + nad;

            // Sizes the window to the background image, replacing the designer size, so the status
            // label's Top is set again from the new Bottom, 30 pixels above it.
            ClientSize = this.BackgroundImage.Size;
            statusLabel.Top = this.Bottom - 30;

            this.Controls.Add(statusLabel);
        }

        [Conditional("DEBUG")]
        private void setTopMostWindow()
        {
            TopMost = false;
        }

        // A static method to create the thread and launch the SplashScreen.
        public static void ShowSplash()
        {
            // Background so the thread does not keep the process alive, and STA because Windows
            // Forms requires a single-threaded apartment.
            thread = new Thread(new ThreadStart(CustomSplashScreen.ShowForm));
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        // A property to attach the form whose loading closes the SplashScreen
        public static Form Form{
            set
            {
                // Load is raised on the attached form's thread, so CloseSplash only sets flags and
                // the splash later closes itself from its own timer.
                value.Load += new EventHandler(CustomSplashScreen.CloseSplash);
            }
        }

        // A property to set the status of the SplashScreen;
        public static string StatusText
        {
            get { return statusText; }
            set { statusText = value; }
        }

        // A private helper static method to close the SplashScreen
        static void CloseSplash(Object sender, EventArgs e)
        {
            // Marked even before ShowForm has assigned splashScreen; the splash's timer then fades it out.
            isMarkedForClosing = true;
            if (splashScreen != null)
            {
                thread = null;
                splashScreen = null;
            }
        }

        // A private helper static method to show the SplashScreen
        static private void ShowForm()
        {
            CustomSplashScreen.splashScreen = new CustomSplashScreen();
            // Blocks this thread in the form's message loop until Close is called from the timer
            // tick.
            Application.Run(CustomSplashScreen.splashScreen);
        }

        private void opacityTimer_Tick(object sender, System.EventArgs e)
        {
            if (isFadingIn)
            {
                if (this.Opacity < 1)
                {
                    this.Opacity += opacityIncrement;
                }
                else
                {
                    isFadingIn = false;
                    showTicks = 0;
                }
            }
            else
            {
                showTicks++;
                // Example: after 10 ticks, 10 * 10 / 1000 = 0.1 seconds, which meets
                // requiredShowTime. Ticks keep counting before closing is requested, so the
                // minimum time runs from full opacity, not from the close request.
                double shownTime = showTicks * this.opacityTimer.Interval / MiliseconsInSecond;
                if (isMarkedForClosing && shownTime >= requiredShowTime)
                {
                    if (this.Opacity > 0)
                    {
                        this.Opacity -= opacityIncrement;
                    }
                    else
                    {
                        // Closing the form ends Application.Run on the splash thread.
                        Close();
                    }
                }
            }
            // Copies the shared status text into the label on every tick, including during fades.
            statusLabel.Text = StatusText;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // components owns the opacity timer, so disposing it also disposes the timer.
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.opacityTimer = new System.Windows.Forms.Timer(this.components);
            this.versionLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // opacityTimer
            // 
            this.opacityTimer.Interval = 10;
            this.opacityTimer.Tick += new System.EventHandler(this.opacityTimer_Tick);
            // 
            // versionLabel
            // 
            this.versionLabel.BackColor = System.Drawing.Color.Transparent;
            this.versionLabel.Font = new System.Drawing.Font("Arial", 14.25F);
            this.versionLabel.ForeColor = System.Drawing.Color.White;
            this.versionLabel.Location = new System.Drawing.Point(8, 303);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(534, 24);
            this.versionLabel.TabIndex = 0;
            this.versionLabel.Text = "Caption";
            // 
            // CustomSplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Manager.Properties.Resources.SplashScreen;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ClientSize = new System.Drawing.Size(585, 332);
            this.ControlBox = false;
            this.Controls.Add(this.versionLabel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CustomSplashScreen";
            this.Opacity = 0D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
