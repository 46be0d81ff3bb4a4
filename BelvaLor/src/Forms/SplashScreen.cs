/*
 * Shows a borderless splash window on its own STA thread while the application starts, fading it
 * in and out and painting a status line with animated dots along its bottom edge. Showasyncsplash
 * stores the timeout and fade settings in static fields and then starts a thread whose ShowSplash
 * builds the form and runs its message loop, so the constructor can read those statics only if
 * they are set first. Other threads set StatusText and call CloseAsyncSplash, which does not close
 * the form itself but flips the sign of the shared _fade step, so the fade timer on the splash
 * thread lowers the opacity and closes the form at zero. The background image and the version
 * labels depend on the licensed application type, and on load the form creates the CTALManager
 * that Talm exposes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using BelvaLor.BaseForms;
using BelvaLor.Helpers;
using BelvaLor.Kernel.Settings;
using BelvaLor.Licensing;

using TALManager;

namespace BelvaLor.Forms
{
    public partial class SplashScreen : BaseForm
    {

        /// <summary>
        /// Static so code outside the splash form can reach the manager through Talm; it stays null
        /// until the splash form's OnLoad has run, and nothing in this class clears it when the
        /// splash closes.
        /// </summary>
        private static TALManager.CTALManager sm_talm;
        public static TALManager.CTALManager Talm
        {
            get { return sm_talm; }
        }

        private System.ComponentModel.Container components = null;
        ///<summary>the tiemr used to control the timeout displying the splash</summary>
        private System.Windows.Forms.Timer _timer;
        /// <summary>
        /// Timer to animate the dots of the status text
        /// </summary>
        private System.Windows.Forms.Timer _timer2;
        /// <summary>
        /// Timer to control fading in the Splash window
        /// </summary>
        private System.Windows.Forms.Timer _fadetimer; //timer to control fade initialisation
        //number between 0 and 1. Is the incrememnt for the opacity should be aroiund 0.02
        private static double _fade;
        /// <summary>
        /// Copied into the fade timer's Interval by the constructor, so Showasyncsplash must set it
        /// before the thread starts; a value below 1 makes the Timer.Interval setter throw.
        /// </summary>
        private static int _fadetimerinterval;
        ///<summary>Used to control display of text "statusreadout" information on splash window</summary>
        private static string _statusText;

        public static string StatusText
        {
            get { return _statusText; }
            set
            {
                // Only the field is written here; the drawing itself happens in OnPaint on the
                // splash thread.
                _statusText = value;

                // Let's display that Status Text!
                SplashScreen form = _splashForm;
                // The form lives on the splash thread, so the repaint is queued with BeginInvoke
                // rather than called directly; before the handle exists there is nothing to queue,
                // and the first paint will pick up the stored text anyway.
                if (form != null && form.IsHandleCreated)
                    form.BeginInvoke(new MethodInvoker(form.Invalidate));
            }
        }
        /// <summary>
        /// Milliseconds until the splash closes itself; read by ShowSplash when it builds the form.
        /// </summary>
        private static int _timeout;
        ///<summary>the initial, and only, instance of the splash screen</summary>
        ///<remarks>access with Show and Close rather than showDialog</remarks>
        private static SplashScreen _splashForm;
        ///<summary>if the splashscreen is being executed by a thread, we must save it
        ///so we can kill the thread from another / the original thread</summary>
        private static System.Threading.Thread _splashThread;

        /// <summary>
        /// Initialises Splash Screen Form instance, for static methods
        /// </summary>
        public SplashScreen(int timeout)
            : base(null)
        {
            InitializeComponent();
            _timer = new System.Windows.Forms.Timer();
            _timer2 = new System.Windows.Forms.Timer();
            _timer2.Interval = 1000;  //Update once a sec            
            _timer2.Tick += new EventHandler(onTimer2Tick);
            _timer2.Start();

            // A timeout of zero or less means no auto-close, so only CloseAsyncSplash or a user
            // close ends the splash. Otherwise the timer fires once after the given number of
            // milliseconds, because onCloseSplash stops it.
            if (timeout > 0)
            {
                _timer.Start();
                _timer.Interval = timeout;
                _timer.Tick += new EventHandler(onCloseSplash);
            }

            _fadetimer = new System.Windows.Forms.Timer();
            // Each tick adds _fade to Opacity. For example, a step of 0.02 every 50 ms reaches
            // full opacity after 50 ticks, about 2.5 seconds; Form.Opacity is clamped to the range
            // 0 to 1, so it then stays at 1 until the step turns negative.
            _fadetimer.Interval = _fadetimerinterval;
            _fadetimer.Tick += new EventHandler(onFadeTimerHandler);
            _fadetimer.Start();

            // The form starts fully transparent so that the fade timer can fade it in.
            Opacity = 0;
            TopLevel = true;
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            buildBackgroundImage();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The bitmap was created by buildBackgroundImage, and the form owns it, so it is
                // released here together with the form.
                if (this.BackgroundImage != null)
                {
                    this.BackgroundImage.Dispose();
                    this.BackgroundImage = null;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Label uxVer2;
        private System.Windows.Forms.Label uiApplicationVersion;
        private System.Windows.Forms.Label uxVer;

        private void InitializeComponent()
        {
            this.uxVer2 = new System.Windows.Forms.Label();
            this.uiApplicationVersion = new System.Windows.Forms.Label();
            this.uxVer = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // uxVer2
            // 
            this.uxVer2.AutoSize = true;
            this.uxVer2.BackColor = System.Drawing.Color.White;
            this.uxVer2.Font = new System.Drawing.Font("Microsoft Sans Serif", 23F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxVer2.Location = new System.Drawing.Point(76, 133);
            this.uxVer2.Name = "uxVer2";
            this.uxVer2.Size = new System.Drawing.Size(55, 35);
            this.uxVer2.TabIndex = 5;
            this.uxVer2.Text = "V2";
            this.uxVer2.Visible = false;
            // 
            // uiApplicationVersion
            // 
            this.uiApplicationVersion.AutoSize = true;
            this.uiApplicationVersion.BackColor = System.Drawing.Color.White;
            this.uiApplicationVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiApplicationVersion.Location = new System.Drawing.Point(76, 93);
            this.uiApplicationVersion.Name = "uiApplicationVersion";
            this.uiApplicationVersion.Size = new System.Drawing.Size(133, 37);
            this.uiApplicationVersion.TabIndex = 4;
            this.uiApplicationVersion.Text = "Version";
            // 
            // uxVer
            // 
            this.uxVer.AutoSize = true;
            this.uxVer.BackColor = System.Drawing.Color.White;
            this.uxVer.Font = new System.Drawing.Font("Microsoft Sans Serif", 23F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxVer.Location = new System.Drawing.Point(152, 152);
            this.uxVer.Name = "uxVer";
            this.uxVer.Size = new System.Drawing.Size(83, 35);
            this.uxVer.TabIndex = 6;
            this.uxVer.Text = "V8.3";
            this.uxVer.Visible = false;
            // 
            // SplashScreen
            // 
            this.ClientSize = new System.Drawing.Size(494, 474);
            this.Controls.Add(this.uxVer);
            this.Controls.Add(this.uxVer2);
            this.Controls.Add(this.uiApplicationVersion);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SplashScreen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashScreen";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SplashScreen_Closing);
            this.Load += new System.EventHandler(this.SplashScreen_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Only the footer text is drawn here; the background image is painted by WinForms in
            // the separate background-painting step.
            drawSplashFooterText(_statusText, e.Graphics, ClientSize.Width, ClientSize.Height);
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            // _talm is given this form. It is also published through the static field so that Talm
            // returns the same instance.
            _talm = new CTALManager(BelvaLor.Core.Env.WorkingDirectory, this, false);

            sm_talm = _talm;

            base.OnLoad(sender, e);

            // The language is assigned only after the base load logic has run.
            _talm.Sprache = SettingsControler.Instance.Settings.DefaultLanguage;
        }


        ///<summary>used to change the status dkis text informing the user whats
        ///currently loading
        ///</summary>
        private static void drawSplashFooterText(string text, Graphics g, int cx, int cy)
        {
            if (text != null)
            {
                using (Font textFont = new Font("Courier New", 10, FontStyle.Regular))
                {
                    // Gap in pixels between the text and the bottom edge; the dark band starts one
                    // more gap above the text.
                    int spacing = 2;
                    SizeF textSize = g.MeasureString(text, textFont);

                    // For example, with a 494 by 474 client and text 16 pixels high, the text goes
                    // at y = 474 - 16 - 2 = 456, horizontally centred.
                    PointF textPoint = new PointF((cx - textSize.Width) / 2, cy - textSize.Height - spacing);

                    PointF textBackPoint = new PointF(0, cy - textSize.Height - 2 * spacing);
                    // The band begins at y = 474 - 16 - 4 = 454 and is 26 pixels high, so it
                    // reaches past the bottom edge and covers the whole strip below the text.
                    SizeF textBackSize = new SizeF(cx, textSize.Height + 10);
                    RectangleF textBackRectangle = new RectangleF(textBackPoint, textBackSize);

                    // Alpha 128 gives a half-transparent black band, so the white text stays
                    // readable over any background image.
                    using (Brush shadowBrush = new SolidBrush(Color.FromArgb(128, Color.Black)))
                    {
                        // Fill using the brush
                        g.FillRectangle(shadowBrush, textBackRectangle);
                    }

                    // Write the text
                    g.DrawString(text, textFont, Brushes.White, textPoint);
                }
            }
        }

        /// <summary>
        /// This is the method to call when you want to spawn the new thread 
        /// (and new screen) to display the splash
        /// </summary>
        public static void Showasyncsplash(int timeout, double fade, int fadertimerinterval)
        {
            // These statics are read later on the new thread by ShowSplash and the constructor, so
            // they have to be stored before the thread starts.
            _timeout = timeout;
            _fade = fade;
            _fadetimerinterval = fadertimerinterval;

            // A new splash thread is started only while no splash form is registered;
            // CloseAsyncSplash clears the field, so that a later call can show the splash again.
            if (_splashForm == null)
            {
                // new thread create
                _splashThread = new System.Threading.Thread(new System.Threading.ThreadStart(ShowSplash));
                // Being a background thread, it cannot keep the process alive, and the STA
                // apartment is what WinForms needs to host the form.
                _splashThread.IsBackground = true;
                _splashThread.SetApartmentState(ApartmentState.STA);
                _splashThread.Start();
            }
        }

        public static void ShowInfo(string message)
        {
            // While the flag is set, CloseAsyncSplash does nothing and SplashScreen_Closing
            // cancels every close, so the splash stays up behind the dialog; once the dialog
            // returns, the splash is closed.
            _isDialogBoxShown = true;
            FormHelper.ShowInfo(message);
            _isDialogBoxShown = false;
            CloseAsyncSplash();
        }

        public static void ShowErrorDialog(string message)
        {
            _isDialogBoxShown = true;
            FormHelper.ShowError(message);
            _isDialogBoxShown = false;
            CloseAsyncSplash();
        }
        /// <summary>
        /// Shared across threads; it is set only for as long as ShowInfo or ShowErrorDialog is
        /// waiting on its dialog.
        /// </summary>
        static bool _isDialogBoxShown = false;

        public static void CloseAsyncSplash()
        {
            if (!_isDialogBoxShown) //do not interrupt dialog box
            {
                if (_splashForm != null || _splashThread != null)
                {
                    // The fade is reversed even when the thread exists but has not yet created its
                    // form; that form then starts at opacity 0 with a negative step, so its first
                    // fade tick closes it.
                    if (_splashForm == null || !_splashForm.IsDisposed)
                    {
                        if (_fade > 0)
                        {
                            // Only a positive step is negated, so repeated calls cannot turn the
                            // fade-out back into a fade-in.
                            _fade = -_fade;
                        }
                    }
                }
                // The fields are cleared at once, even though the old form may still be fading out
                // on its thread; from then on onTimer2Tick sees no form and stops animating the
                // dots.
                _splashThread = null; //clean up for next showing
                _splashForm = null;
            }
        }

        /// <summary>
        /// method called from child thread
        /// within here go all static function calls
        /// showsplash is blocking
        /// </summary>
        public static void ShowSplash()
        {
            _splashForm = new SplashScreen(_timeout);
            // Application.Run blocks this thread until the form closes, and the thread then ends.
            Application.Run(_splashForm);//start running the thread on this new form      
        }
        /// <summary>
        /// Erstellt die Express-Stilige Hintergrundgrafik anhand von Konstanten, welche Applikation tyüfe geladen ist
        /// </summary>
        void buildBackgroundImage()
        {
            string startimg;
            switch (LicenseController.Licenser.LicenseData.ApplicationType)
            {
                case ApplicationTypeEnum.VelsaNo:
                    startimg = "VelsaNo.jpg";
                    break;
                case ApplicationTypeEnum.CalneVia:
                case ApplicationTypeEnum.MediTrainer:
                    startimg = "CalneVia.jpg";
                    break;
                default:
                    // Other types use their enum name, e.g. BelvaLor70.jpg. The image must be
                    // embedded under Images.Splash beside MForm.
                    startimg = string.Concat(LicenseController.Licenser.LicenseData.ApplicationType.ToString(), ".jpg");
                    break;
            }

            //set the background image of the Splash windows
            string imgName = String.Format("Images.Splash.{0}", startimg);
            // Bitmap(Type, string) loads an embedded resource whose name is MForm's namespace
            // prefixed to imgName.
            Bitmap bmp = new Bitmap(typeof(MForm), imgName);
            if (bmp != null)
            {
                this.BackgroundImage = bmp;
                // The form is sized to the image; with the border style already set to None in the
                // constructor, the client area matches the bitmap.
                this.Width = bmp.Width;
                this.Height = bmp.Height;
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // The border is drawn into the bitmap itself, one pixel in from the right and
                    // bottom edges so that it stays inside the image.
                    g.DrawRectangle(Pens.Black, 0, 0, this.Width - 1, this.Height - 1);
                }
            }
            setVersionInformations();
        }

        void setVersionInformations()
        {
            // Application types not listed below keep these defaults: black text at the top-left
            // corner, in the designer's fonts, without centring.
            int x = 0;
            int y = 0;
            Color color = Color.Black;
            bool isForCentring = false;
            switch (LicenseController.Licenser.LicenseData.ApplicationType)
            {
                case ApplicationTypeEnum.CalneVia:
                case ApplicationTypeEnum.MediTrainer:
                case ApplicationTypeEnum.VelsaNo:
                case ApplicationTypeEnum.MediImpact:
                    isForCentring = true;
                    x = 50;
                    y = 300;
                    color = Color.FromArgb(42, 44, 124);
                    break;
                case ApplicationTypeEnum.BelvaLor70:
                    x = 100;
                    y = 350;
                    color = Color.FromArgb(26, 28, 165);
                    isForCentring = true;
                    break;
                case ApplicationTypeEnum.SilvereUnit:
                    isForCentring = true;
                    x = 50;
                    y = 425;
                    color = Color.FromArgb(100, 100, 102);
                    this.uiApplicationVersion.Font = new Font("Verdana", 14F);
                    this.uxVer2.Font = new Font("Arial", 14F);
                    break;
            }
            string[] version = Application.ProductVersion.Split('.');
            this.uiApplicationVersion.Text = string.Format("{0} V {1}.{2}.{3}", LicenseController.Licenser.LicenseData.ApplicationName, version[0], version[1], version[2]);
            this.uxVer.Text = string.Format("{0}.{1}", version[0], version[1]);
            if (isForCentring)
            {
                // The label is AutoSize, so its width already reflects the new text. For example,
                // a 494-pixel form and a 300-pixel label give x = 97; a label wider than the form
                // is pinned to 0.
                x = (this.Width - uiApplicationVersion.Width) / 2;
                if (x < 0)
                {
                    x = 0;
                }
            }
            this.uiApplicationVersion.Location = new Point(x, y);
            this.uiApplicationVersion.ForeColor = color;
            if (LicenseTypeEnum.Professional == LicenseController.Licenser.LicenseData.LicenseType)
            {
                this.uxVer2.Text = "Professional";
                this.uxVer2.ForeColor = color;
                // uxVer2 is centred the same way but without the clamp at 0, and is placed
                // directly below the version label.
                x = (this.Width - uxVer2.Width) / 2;
                y += uiApplicationVersion.Height;
                this.uxVer2.Location = new Point(x, y);
                this.uxVer2.Visible = true;
            }
            else if (LicenseTypeEnum.ProfessionalScientific == LicenseController.Licenser.LicenseData.LicenseType)
            {
                this.uxVer2.Text = "Professional Scientific";
                this.uxVer2.ForeColor = color;
                x = (this.Width - uxVer2.Width) / 2;
                // Same placement as the Professional branch, except that y itself is left
                // unchanged.
                this.uxVer2.Location = new Point(x, y + uiApplicationVersion.Height);
                this.uxVer2.Visible = true;
            }
        }

        private void SplashScreen_Load(object sender, EventArgs e)
        {

        }

        ///<summary>
        ///method called when user closes the window via the window menu or via 
        ///closesplash() - overrides deugault as were interrupting the close to allow fade
        ///</summary>  
        private void SplashScreen_Closing(object sender, CancelEventArgs e)
        {
            // While a dialog is open, every close is refused, including those from the timeout
            // timer and the fade handler.
            if (_isDialogBoxShown)
            {
                e.Cancel = true;
            }
            else
            {
                // The first close only starts the fade-out and is cancelled. Once _fade is
                // negative, the close requested by onFadeTimerHandler at zero opacity goes
                // through.
                if (_fade > 0)
                {
                    _fade = -_fade;
                    e.Cancel = true;
                }
            }
        }

        ///<summary>
        ///called by teh _timer to actually close window - for explanation see SplashScreen_Closing
        ///</summary>      
        private void onCloseSplash(object myObject, EventArgs myEventArgs)
        {
            // Stopping the timer first makes the timeout fire only once.
            _timer.Stop();
            this.Close();
        }

        /// <summary>
        /// called each tick of the fade timer
        /// </summary>
        private void onFadeTimerHandler(object myObject, EventArgs myEventArgs)
        {
            Opacity = Opacity + _fade;
            // When the step is zero, opacity never changes and this branch is not reached from the
            // fade.
            if (Opacity <= 0)
                this.Close();
        }

        /// <summary>
        /// Number of dots shown after the status text, cycling through 1, 2, 3, 0.
        /// </summary>
        private int _countPoints;
        private void onTimer2Tick(object sender, EventArgs e)
        {
            // If the form instance isn't nothing
            if (_splashForm != null && _statusText != null)
            {
                _countPoints++;
                // The counter wraps back to 0 when it reaches 4, so at most three dots are shown.
                if (_countPoints % 4 == 0) _countPoints = 0;

                // Trim the dots
                string seriesOfPoints = _statusText.TrimEnd('.', ' ');

                // Is left count larger than 0?
                for (int i = 0; i < _countPoints; i++)
                {
                    seriesOfPoints += ".";
                }

                // Add spaces if not 3 chars
                for (int i = 3; i > _countPoints; i--)
                {
                    // The suffix is padded with spaces to three characters. In the monospaced
                    // footer font the text then keeps the same width and centre, so "Loading"
                    // cycles through "Loading.  ", "Loading.. ", "Loading...", "Loading   ".
                    seriesOfPoints += " ";
                }

                // The field is written directly and the form is repainted without BeginInvoke,
                // because this timer already ticks on the splash thread.
                _statusText = seriesOfPoints;
                _splashForm.Invalidate();

            }
        }
    }
}
