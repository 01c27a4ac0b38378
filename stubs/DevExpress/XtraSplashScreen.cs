/*
 * Stand-in for the splash screen manager of the DevExpress WinForms suite
 * (DevExpress.XtraSplashScreen): it shows the given splash form type, if any, while its parent
 * form loads, and closes it when the parent has been shown.
 */
using System;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager : System.ComponentModel.Component
    {
        private Form splashForm;

        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
            if (splashFormType != null && typeof(Form).IsAssignableFrom(splashFormType))
            {
                splashForm = (Form)Activator.CreateInstance(splashFormType);
                splashForm.StartPosition = FormStartPosition.CenterScreen;
                splashForm.Show();
                if (parentForm != null)
                    parentForm.Shown += (s, e) => CloseWaitForm();
            }
        }

        private void CloseWaitForm()
        {
            if (splashForm != null && !splashForm.IsDisposed)
                splashForm.Close();
            splashForm = null;
        }
    }
}
