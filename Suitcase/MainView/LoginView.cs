/*
 * Runs the sign-in screen, showing either a login panel or an account-overuse panel in the same
 * cell of a table layout and switching between them. Button events from the panels become Login,
 * ForceLogout and SetVault requests on UICoreManager.Instance. Results come back asynchronously
 * through three AutoListener fields, and their handlers decide which panel to show and what
 * message to display. On a vault-user mismatch, a task dialog asks whether to pick an existing
 * vault or create one. A failed vault switch re-prompts for a path until the switch succeeds,
 * which restarts the application, or the user cancels.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Quavavan.CoreServices;
using Suitcase.DataObjects;
using Suitcase.UICoreInterface;


namespace Suitcase.MainView
{
    public class LoginView : UserControl
    {
        /// <summary>
        /// Ids handed to TaskDialog.Show and matched by the switch in HandleLoginError, so the
        /// three values must stay distinct.
        /// </summary>
        private const int SelectVaultButtonId = 100;
        private const int CreateVaultButtonId = 200;
        private const int CancelButtonId = 300;

        /// <summary>
        /// Each listener is created in the constructor and routes one core event type to a handler
        /// on this view; nothing else in this class reads these fields.
        /// </summary>
        private AutoListener<SetLoginErrorEventArgs> SetLoginErrorEventListener;
        private AutoListener<ShowLoginViewEventArgs> ShowLoginViewEventListener;
        private AutoListener<SetVaultLocationCompletedEventArgs> SetVaultLocationCompletedListener;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Only loginPanel is placed in the table by InitializeComponent; overusePanel is first
        /// added when SetView selects it.
        /// </summary>
        private LoginControlsPanel loginPanel;
        private LoginOverusePanel overusePanel;
        private DoubleBufferedTableLayoutPanel tableLayoutPanel;

        public LoginView()
        {
            InitializeComponent();

            // Subscriptions come after InitializeComponent because that is where the panels are
            // constructed.
            loginPanel.OnLoginButtonClicked += new LoginControlsPanel.OnLoginButtonClickedEvent(loginPanel_OnLoginButtonClicked);
            loginPanel.OnQuitButtonClicked += new LoginControlsPanel.OnQuitButtonClickedEvent(loginPanel_OnQuitButtonClicked);
            overusePanel.OnCancelButtonClicked += new LoginOverusePanel.OnCancelButtonClickedEvent(overusePanel_OnCancelButtonClicked);
            overusePanel.OnLogoutOthersButtonClicked += new LoginOverusePanel.OnLogoutOthersButtonClickedEvent(overusePanel_OnLogoutOthersButtonClicked);
            overusePanel.OnTryAgainButtonClicked += new LoginOverusePanel.OnTryAgainButtonClickedEvent(overusePanel_OnTryAgainButtonClicked);
            SetLoginErrorEventListener = new AutoListener<SetLoginErrorEventArgs>(this.OnSetLoginErrorEvent);
            ShowLoginViewEventListener = new AutoListener<ShowLoginViewEventArgs>(this.OnShowLoginViewEvent);
            SetVaultLocationCompletedListener = new AutoListener<SetVaultLocationCompletedEventArgs>(this.OnSetVaultLocationCompleted);
        }

        /// <summary>
        /// Reapplies the form's accept button each time this view is shown, so Enter maps to the
        /// login panel's button; SetAcceptButton does nothing without a parent form or while
        /// loginPanel is hidden.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                SetAcceptButton();
            }
        }

        /// <summary>
        /// An overused account switches to a freshly reset overuse panel; every other error goes
        /// through HandleLoginError.
        /// </summary>
        private void OnSetLoginErrorEvent(object sender, SetLoginErrorEventArgs e)
        {
            AgentError error = e.Data.AgentError;
            this.Cursor = Cursors.Default;
            if (error == AgentError.AccountOverusedError)
            {
                overusePanel.Reset();
                SetView(overusePanel);
            }
            else
            {
                HandleLoginError(e.Data);
            }
        }

        /// <summary>
        /// Ignored while hidden. Error code 0 means success: the login panel is restored and the
        /// application restarts. On failure the user is told, then asked for another path of the
        /// same kind (new or existing vault). Choosing a path calls AsyncSetVault again, whose
        /// completion lands back here, so the cycle repeats until success or cancel.
        /// </summary>
        private void OnSetVaultLocationCompleted(object sender, SetVaultLocationCompletedEventArgs e)
        {
            if (Visible)
            {
                UseWaitCursor = false;
                if (e.Data.ResultsErrorCode == 0)
                {
                    SetView(loginPanel);
                    MainApplication.Restart();
                }
                else
                {
                    string path = null;

                    UIEventHandlers.DisplayVaultSwitchError((AgentError)e.Data.ResultsErrorCode, e.Data.OriginalRequest.NewVault, this);

                    // Input stays off while the browse dialog is open and while any retried switch
                    // is pending.
                    loginPanel.EnableInput(false);
                    if (e.Data.OriginalRequest.NewVault)
                    {
                        path = UIEventHandlers.BrowseForNewVault(this, false);
                    }
                    else
                    {
                        path = UIEventHandlers.BrowseForVault(this);
                    }

                    if (path != null)
                    {
                        AsyncSetVault(path, e.Data.OriginalRequest.NewVault);
                    }
                    else
                    {
                        // User hit cancel, reset the login panel.
                        SetView(loginPanel);
                    }
                }
            }
        }

        /// <summary>
        /// SetUsername must follow SetView, since SetView calls loginPanel.Reset, which would
        /// otherwise run after the username had been filled in.
        /// </summary>
        private void OnShowLoginViewEvent(object sender, ShowLoginViewEventArgs e)
        {
            loginPanel.Reset();
            overusePanel.Reset();
            SetView(loginPanel);
            loginPanel.SetUsername(e.Data.Username);
        }

        /// <summary>
        /// Resets the chosen panel, removes the other from the table and hides it, then places the
        /// chosen one in cell (1,1). Layout is suspended so the swap is applied in one pass, and
        /// the accept button is refreshed afterwards.
        /// </summary>
        private void SetView(UserControl panel)
        {
            this.SuspendLayout();
            this.UseWaitCursor = false;

            if (panel == loginPanel)
            {
                loginPanel.Reset();
                tableLayoutPanel.Controls.Remove(overusePanel);
                overusePanel.Visible = false;
            }
            else
            {
                overusePanel.Reset();
                tableLayoutPanel.Controls.Remove(loginPanel);
                loginPanel.Visible = false;
            }

            // Guards against adding a panel twice: calling SetView(loginPanel) while it is already
            // showing only resets it, because Visible is still true.
            if (!panel.Visible)
            {
                tableLayoutPanel.Controls.Add(panel, 1, 1);
                panel.Visible = true;
            }

            SetAcceptButton();
            this.ResumeLayout();
        }

        /// <summary>
        /// A vault-user mismatch is resolved through a task dialog. Any other error becomes a
        /// message shown on the overuse panel if it is visible, or otherwise on the login panel.
        /// </summary>
        private void HandleLoginError(LoginErrorDO error)
        {
            UseWaitCursor = false;

            if (error.AgentError == AgentError.VaultUserMismatchError)
            {
                bool createNewVault = false;
                string newVault = null;

                // If the dialog returns an id other than these, newVault stays null and the code
                // falls through to restoring the login panel. Cancel also logs out before that.
                Win32.TaskDialogButton[] buttons = new Win32.TaskDialogButton[3]
                {
                    new Win32.TaskDialogButton(SelectVaultButtonId, SuitcaseResources.SelectVault),
                    new Win32.TaskDialogButton(CreateVaultButtonId, SuitcaseResources.CreateNewVault),
                    new Win32.TaskDialogButton(CancelButtonId, SuitcaseResources.Cancel)
                };

                // The question names the vault's user. The detail text lists the server and cached
                // user UUIDs with escape characters stripped.
                string question = String.Format(SuitcaseResources.VaultUserMismatchErrorFormat, error.ExtraData.VaultUsername);
                string text = String.Format(SuitcaseResources.VaultUserMismatchUUIDLabelFormat, error.ExtraData.ServerUserUUID, error.ExtraData.CachedUserUUID);
                text = Suitcase.Utils.LocalizationUtils.StripEscapeCharacters(text);

                switch (Win32.TaskDialog.Show(this,
                    SuitcaseResources.ApplicationName,
                    question,
                    text,
                    buttons, Win32.TaskDialogIcon.Error))
                {
                    case SelectVaultButtonId:
                        newVault = UIEventHandlers.BrowseForVault(this);
                        break;

                    case CreateVaultButtonId:
                        createNewVault = true;
                        newVault = UIEventHandlers.BrowseForNewVault(this, false);
                        break;

                    case CancelButtonId:
                        UICoreManager.Instance.Logout();
                        break;
                }

                // A null path, from Cancel or from a dismissed browse dialog, leads back to the
                // login panel instead of a vault switch.
                if (newVault != null)
                {
                    AsyncSetVault(newVault, createNewVault);
                }
                else
                {
                    // User hit cancel, reset the login panel.
                    SetView(loginPanel);
                }
            }
            else
            {
                string message = GetErrorMessage(error.AgentError);

                // Authentication errors always return to the login panel, even from the overuse
                // panel; other errors stay on the overuse panel while it is visible.
                if (overusePanel.Visible && error.AgentError != AgentError.AuthenticationError)
                {
                    overusePanel.ShowError(message);
                }
                else
                {
                    SetView(loginPanel);
                    loginPanel.ShowError(message);
                }
            }
        }

        /// <summary>
        /// Login and Try Again both send the credentials currently in loginPanel. The outcome
        /// arrives later through the login-error listener or other core events.
        /// </summary>
        private void loginPanel_OnLoginButtonClicked()
        {
            UseWaitCursor = true;
            DoLogin();
        }

        private void loginPanel_OnQuitButtonClicked()
        {
            MainApplication.Quit();
        }

        private void overusePanel_OnTryAgainButtonClicked()
        {
            UseWaitCursor = true;
            DoLogin();
        }

        /// <summary>
        /// Uses the credentials still held by loginPanel; showing the overuse panel resets only
        /// that panel, so the hidden login fields keep their values.
        /// </summary>
        private void overusePanel_OnLogoutOthersButtonClicked()
        {
            UseWaitCursor = true;
            UICoreManager.Instance.ForceLogout(loginPanel.Email, loginPanel.Password);
        }

        private void overusePanel_OnCancelButtonClicked()
        {
            Cursor = Cursors.Default;
            SetView(loginPanel);
        }

        /// <summary>
        /// Maps a sign-in error to resource text; any value not listed, such as a vault mismatch or
        /// overuse, yields the unknown-error message.
        /// </summary>
        private string GetErrorMessage(AgentError error)
        {
            var errorMessage = string.Empty;

            switch (error)
            {
                case AgentError.ConnectionFailed:
                    errorMessage = SuitcaseResources.AuthenticationError_ConnectionFailed;
                    break;

                case AgentError.SignInInternalServerError:
                    errorMessage = SuitcaseResources.AuthenticationError_InternalServerError;
                    break;

                case AgentError.AuthenticationError:
                    errorMessage = SuitcaseResources.AuthenticationError_SignInFailed;
                    break;

                case AgentError.NoValidSerialNumbersError:
                    errorMessage = SuitcaseResources.DemoExpired;
                    break;

                case AgentError.SessionTimedOutError:
                    errorMessage = SuitcaseResources.AuthenticationError_SessionExpired;
                    break;

                case AgentError.SessionDeletedError:
                    errorMessage = SuitcaseResources.AuthenticationError_SessionDeleted;
                    break;

                case AgentError.OutOfDateClientError:
                    errorMessage = SuitcaseResources.UpdateRequiredMessage;
                    break;

                default:
                    errorMessage = SuitcaseResources.AuthenticationError_UnknownError;
                    break;
            }

            return errorMessage;
        }

        /// <summary>
        /// Shows a wait message in the login panel's error area and disables input before
        /// requesting the switch. The result comes back through OnSetVaultLocationCompleted.
        /// </summary>
        private void AsyncSetVault(string vaultPath, bool newVault)
        {
            UseWaitCursor = true;
            loginPanel.ShowError(SuitcaseResources.PleaseWait);
            loginPanel.EnableInput(false);
            UICoreManager.Instance.SetVault(vaultPath, newVault, true);
        }

        private void DoLogin()
        {
            UICoreManager.Instance.Login(loginPanel.Email, loginPanel.Password);
        }

        /// <summary>
        /// Leaves the form's accept button unchanged while the overuse panel is showing.
        /// </summary>
        private void SetAcceptButton()
        {
            Form form = this.FindForm();
            if (form != null && loginPanel.Visible)
            {
                form.AcceptButton = loginPanel.AcceptButton;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Resource-driven layout; loginPanel starts in table cell (1,1) and overusePanel is
        /// created without a parent.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginView));
            this.tableLayoutPanel = new DoubleBufferedTableLayoutPanel();
            this.loginPanel = new LoginControlsPanel();
            this.overusePanel = new LoginOverusePanel();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.Controls.Add(this.loginPanel, 1, 1);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // loginPanel
            // 
            resources.ApplyResources(this.loginPanel, "loginPanel");
            this.loginPanel.BackColor = System.Drawing.Color.White;
            this.loginPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.loginPanel.Name = "loginPanel";
            // 
            // overusePanel
            // 
            this.overusePanel.BackColor = System.Drawing.Color.White;
            this.overusePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.overusePanel, "overusePanel");
            this.overusePanel.Name = "overusePanel";
            // 
            // LoginView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = SuitcaseResources.LoginBackground;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "LoginView";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
