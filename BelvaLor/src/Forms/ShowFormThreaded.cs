/*
 * Shows a WaitingForm on its own background STA thread with a message loop, so the caller keeps
 * working. Show starts that thread once. ShowThread builds the form and signals _formReady before
 * running the loop. Close waits for that signal, marshals Close to the form thread and clears the
 * shared static fields.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace BelvaLor.Forms
{
    public class ShowFormThreaded
    {
        private static WaitingForm _form = null;
        private static Thread _thread = null;
        private static readonly ManualResetEvent _formReady = new ManualResetEvent(false);

        public ShowFormThreaded()
        {
        }

        private static void ShowThread()
        {
            if (_form != null)
            {
                _formReady.Set();
                return;
            }

            _form = new WaitingForm();
            // Reading Handle creates the window handle before signalling, so Invoke in Close has a
            // handle to marshal to.
            IntPtr handle = _form.Handle;
            _formReady.Set();

            Application.Run(_form);
        }

        public static void Show()
        {
            if (_thread != null)
            {
                return;
            }

            _thread = new Thread(new ThreadStart(ShowThread));
            _thread.IsBackground = true;

            // Windows Forms needs a single-threaded apartment.
            _thread.ApartmentState = ApartmentState.STA;

            // Resetting first makes Close block until this new form exists.
            _formReady.Reset();
            _thread.Start();
        }

        
        public static void Close()
        {
            if (_thread == null)
            {
                return;
            }

            _formReady.WaitOne();

            if (_form == null)
            {
                return;
            }

            //Close the waitform when load completes
            try
            {
                // Invoke runs Close on the thread that owns the form.
                _form.Invoke(new MethodInvoker(_form.Close));
            }
            catch (Exception) { }

            _thread = null;
            _form = null;
        }


        //Our public property for status messages to the Splash Screen
        public static string Status
        {
            get 
            {
                if (_form == null)
                    throw new InvalidOperationException("Splash Form not on screen");

                return _form.StatusInfo;
            }
            set 
            {
                // Unlike the getter, setting status with no form up is silently ignored.
                if (_form == null) return;
                _form.StatusInfo = value; 
            }
        }
    }
}
