using System;
using System.Windows.Forms;
using Suitcase.MainView;
using Suitcase.UICoreInterface;

namespace Suitcase
{
    static class Program
    {
        /// <summary>
        /// Makes the main window with the sign-in view, joins the core's messages to the views,
        /// starts the core and runs the window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            LoginView loginView = new LoginView();
            Form mainForm = new Form();
            mainForm.Text = SuitcaseResources.ApplicationName;
            mainForm.ClientSize = loginView.Size;
            loginView.Dock = DockStyle.Fill;
            mainForm.Controls.Add(loginView);

            UICoreManager.Instance.MessageRouter = CoreMessageRouter.Route;
            UICoreManager.Instance.Start();
            Application.Run(mainForm);
        }
    }
}
