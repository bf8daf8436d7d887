/*
 * Shows a form on its own background STA thread with its own message loop, so the caller returns
 * at once. FormWrapper wraps the form in an ApplicationContext. The new thread runs
 * Application.Run on that context until the form closes. Its ThreadExit handler then disposes the
 * form and the context. Exceptions thrown from the loop are logged, not rethrown.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using almeRix.Util;

namespace almeRix.UI
{
    class FormManager
    {
        public void ShowForm(Form form)
        {
            FormWrapper wrapper = new FormWrapper(form);

            // As a background thread, it does not keep the process alive once the foreground
            // threads end.
            Thread thr = new Thread(wrapper.ShowFormOnNewThread)
                {Name = form.Name, IsBackground = true};

            // Windows Forms needs a single-threaded apartment, and the state must be set before
            // Start.
            thr.SetApartmentState(ApartmentState.STA);
            thr.Start();
        }

        private class FormWrapper
        {
            private ApplicationContext appContext;

            public FormWrapper (Form form)
            {

                this.appContext = new ApplicationContext (form);

            }

            public void ShowFormOnNewThread()
            {
                try
                {
                    // The handler is attached before Run starts, so cleanup runs when the loop
                    // ends.
                    this.appContext.ThreadExit += new EventHandler(appContext_ThreadExit);
                    Application.Run(this.appContext);
                }
                catch (Exception x)
                {
                    SimpleLogger.Log ("Error: " + x.Message, x.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
                }
            }

            private void appContext_ThreadExit(object sender, EventArgs e)
            {
                try
                {
                    if(this.appContext != null && this.appContext.MainForm != null)
                    {
                        this.appContext.MainForm.Dispose();
                    }

                    if(this.appContext != null)
                    {
                        this.appContext.Dispose();
                        this.appContext = null;
                    }
                    
                }
                catch(Exception)
                {
                }
            }

        }
    }
}
