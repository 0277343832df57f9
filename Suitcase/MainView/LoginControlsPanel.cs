/*
 * Provides a Windows Forms sign-in panel with email and password boxes, sign-in and quit buttons,
 * and three browser links. Every edit to either box runs UpdateLoginControlsEnabledState, which
 * enables the sign-in button only when both boxes hold text and clears the error label. The
 * buttons do no work here: they raise OnLoginButtonClicked and OnQuitButtonClicked for the owner.
 * The owner reads Email and Password, locks the inputs with EnableInput or EnableControls, reports
 * a failure with ShowError, and restores the panel with Reset.
 */
using System;
using System.Windows.Forms;
using Quavavan.CoreServices;
using Suitcase.UICoreInterface;

namespace Suitcase.MainView
{
	/// <summary>
	/// Collects email and password and raises events. The owner performs the sign-in itself.
	/// </summary>
	public class LoginControlsPanel : UserControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label purchaseLabel;
		private System.Windows.Forms.LinkLabel purchaseLink;
		private System.Windows.Forms.Label emailLabel;
		private System.Windows.Forms.TextBox emailTextBox;
		private System.Windows.Forms.Label passwordLabel;
		private System.Windows.Forms.TextBox passwordTextBox;
		private System.Windows.Forms.Label quavavanAccountLabel;
		private System.Windows.Forms.LinkLabel accountLink;
		private System.Windows.Forms.Button loginButton;
		private System.Windows.Forms.Button quitButton;
		private System.Windows.Forms.LinkLabel forgotPasswordLink;
		private System.Windows.Forms.Label errorLabel;
		private System.Windows.Forms.PictureBox pictureBox1;

		/// <summary>
		/// The enabled state is computed after InitializeComponent so the sign-in button starts
		/// disabled while the boxes are empty, and focus starts on the first empty box.
		/// </summary>
		public LoginControlsPanel()
		{
			InitializeComponent();

			UpdateLoginControlsEnabledState();
			ResetKeyboardFocus();
		}

		/// <summary>
		/// Only the sign-in button is exposed, so a hosting form can set it as its own AcceptButton
		/// and let Enter click it.
		/// </summary>
		public Button AcceptButton
		{
			get	{ return loginButton; }
		}

		/// <summary>
		/// Unlike EnableInput, this keeps the sign-in button disabled unless both fields are
		/// non-empty.
		/// </summary>
		public void EnableControls(bool enable)
		{
			emailTextBox.Enabled = enable;
			passwordTextBox.Enabled = enable;
			loginButton.Enabled = enable && !string.IsNullOrEmpty(emailTextBox.Text) && !string.IsNullOrEmpty(passwordTextBox.Text);
			quitButton.Enabled = enable;
		}

		/// <summary>
		/// Focus goes to the first empty field, or to the sign-in button when both are filled.
		/// </summary>
		public void ResetKeyboardFocus()
		{
			if(string.IsNullOrEmpty(emailTextBox.Text))
			{
				emailTextBox.Focus();
			}
			else if(string.IsNullOrEmpty(passwordTextBox.Text))
			{
				passwordTextBox.Focus();
			}
			else
			{
				loginButton.Focus();
			}
		}

		public string Email
		{ 
			get { return emailTextBox.Text; }
		}

		public string Password
		{
			get { return passwordTextBox.Text; }
		}

		/// <summary>
		/// Setting the text raises TextChanged, which clears the error label.
		/// </summary>
		public void SetUsername(string username)
		{
			emailTextBox.Text = username;

			// Only a non-empty name is focused and fully selected, so typing replaces it; an empty
			// name leaves focus where it was.
			if(username.Length > 0)
			{
				emailTextBox.Focus();
				emailTextBox.SelectAll();
			}
		}

		public void ShowError(string error)
		{
			errorLabel.Text = error;
			// With AutoSize on, the label resizes to fit a message longer than its designed width.
			errorLabel.AutoSize = true;
		}

		/// <summary>
		/// The email is kept and the password cleared. EnableInput runs first, then
		/// UpdateLoginControlsEnabledState disables the button again if a field is empty.
		/// </summary>
		public void Reset()
		{
			passwordTextBox.Text = String.Empty;
			errorLabel.Text = String.Empty;
			EnableInput(true);
			UpdateLoginControlsEnabledState();
		}

		/// <summary>
		/// This sets the sign-in button from the argument alone, so EnableInput(true) enables it
		/// even when the password box is empty.
		/// </summary>
		public void EnableInput(bool enable)
		{
			loginButton.Enabled = enable;
			quitButton.Enabled = enable;
			emailTextBox.Enabled = enable;
			passwordTextBox.Enabled = enable;
		}

		/// <summary>
		/// Any edit in either box clears the error message.
		/// </summary>
		private void TextBox_TextChanged(object sender, EventArgs e)
		{
			UpdateLoginControlsEnabledState();
		}

		private void UpdateLoginControlsEnabledState()
		{
			// With email "a@b" and an empty password this gives false, and it becomes true once
			// the password has a character.
			loginButton.Enabled = !String.IsNullOrEmpty(emailTextBox.Text) && !String.IsNullOrEmpty(passwordTextBox.Text);
			errorLabel.Text = String.Empty;
		}

		private void forgotPasswordLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The three link handlers differ only in the key passed to Linkinate, whose result
			// goes to Utilities.LaunchBrowser.
			Utilities.LaunchBrowser(UICoreManager.Instance.Linkinate("forgot_password"));
		}

		private void accountLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Utilities.LaunchBrowser(UICoreManager.Instance.Linkinate("create_account"));
		}

		private void purchaseLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Utilities.LaunchBrowser(UICoreManager.Instance.Linkinate("purchase"));
		}

		private void loginButton_Click(object sender, EventArgs e)
		{
			// The label is cleared before the event fires, so an error the handler shows stays
			// visible.
			errorLabel.Text = String.Empty;
			OnLoginButtonClicked();
		}

		private void quitButton_Click(object sender, EventArgs e)
		{
			OnQuitButtonClicked();
		}

		protected override void Dispose(bool disposing)
		{
			// The components container stays null unless the designer creates one, so it is
			// checked before disposal.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginControlsPanel));
			this.purchaseLabel = new System.Windows.Forms.Label();
			this.purchaseLink = new System.Windows.Forms.LinkLabel();
			this.emailLabel = new System.Windows.Forms.Label();
			this.emailTextBox = new System.Windows.Forms.TextBox();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.passwordTextBox = new System.Windows.Forms.TextBox();
			this.quavavanAccountLabel = new System.Windows.Forms.Label();
			this.accountLink = new System.Windows.Forms.LinkLabel();
			this.loginButton = new System.Windows.Forms.Button();
			this.quitButton = new System.Windows.Forms.Button();
			this.forgotPasswordLink = new System.Windows.Forms.LinkLabel();
			this.errorLabel = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			DoubleBufferedTableLayoutPanel mainTable = new DoubleBufferedTableLayoutPanel();
			DoubleBufferedTableLayoutPanel purchaseLabelsTable = new DoubleBufferedTableLayoutPanel();
			DoubleBufferedTableLayoutPanel accountLabelsTable = new DoubleBufferedTableLayoutPanel();
			DoubleBufferedTableLayoutPanel buttonTable = new DoubleBufferedTableLayoutPanel();
			mainTable.SuspendLayout();
			purchaseLabelsTable.SuspendLayout();
			accountLabelsTable.SuspendLayout();
			buttonTable.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// mainTable
			// 
			resources.ApplyResources(mainTable, "mainTable");
			mainTable.BackColor = System.Drawing.Color.White;
			mainTable.Controls.Add(purchaseLabelsTable, 1, 10);
			mainTable.Controls.Add(this.emailLabel, 1, 1);
			mainTable.Controls.Add(this.emailTextBox, 1, 2);
			mainTable.Controls.Add(this.passwordLabel, 1, 3);
			mainTable.Controls.Add(this.passwordTextBox, 1, 4);
			mainTable.Controls.Add(accountLabelsTable, 1, 9);
			mainTable.Controls.Add(buttonTable, 1, 7);
			mainTable.Controls.Add(this.forgotPasswordLink, 1, 5);
			mainTable.Controls.Add(this.errorLabel, 1, 6);
			mainTable.Controls.Add(this.pictureBox1, 1, 0);
			mainTable.Name = "mainTable";
			// 
			// purchaseLabelsTable
			// 
			resources.ApplyResources(purchaseLabelsTable, "purchaseLabelsTable");
			purchaseLabelsTable.Controls.Add(this.purchaseLabel, 0, 0);
			purchaseLabelsTable.Controls.Add(this.purchaseLink, 1, 0);
			purchaseLabelsTable.Name = "purchaseLabelsTable";
			// 
			// purchaseLabel
			// 
			resources.ApplyResources(this.purchaseLabel, "purchaseLabel");
			this.purchaseLabel.ForeColor = System.Drawing.Color.Black;
			this.purchaseLabel.Name = "purchaseLabel";
			// 
			// purchaseLink
			// 
			resources.ApplyResources(this.purchaseLink, "purchaseLink");
			this.purchaseLink.Name = "purchaseLink";
			this.purchaseLink.TabStop = true;
			this.purchaseLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.purchaseLink_LinkClicked);
			// 
			// emailLabel
			// 
			resources.ApplyResources(this.emailLabel, "emailLabel");
			this.emailLabel.ForeColor = System.Drawing.Color.Black;
			this.emailLabel.Name = "emailLabel";
			// 
			// emailTextBox
			// 
			resources.ApplyResources(this.emailTextBox, "emailTextBox");
			this.emailTextBox.Name = "emailTextBox";
			this.emailTextBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			// 
			// passwordLabel
			// 
			resources.ApplyResources(this.passwordLabel, "passwordLabel");
			this.passwordLabel.ForeColor = System.Drawing.Color.Black;
			this.passwordLabel.Name = "passwordLabel";
			// 
			// passwordTextBox
			// 
			resources.ApplyResources(this.passwordTextBox, "passwordTextBox");
			this.passwordTextBox.Name = "passwordTextBox";
			this.passwordTextBox.UseSystemPasswordChar = true;
			this.passwordTextBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			// 
			// accountLabelsTable
			// 
			resources.ApplyResources(accountLabelsTable, "accountLabelsTable");
			accountLabelsTable.Controls.Add(this.quavavanAccountLabel, 0, 0);
			accountLabelsTable.Controls.Add(this.accountLink, 1, 0);
			accountLabelsTable.Name = "accountLabelsTable";
			// 
			// quavavanAccountLabel
			// 
			resources.ApplyResources(this.quavavanAccountLabel, "quavavanAccountLabel");
			this.quavavanAccountLabel.ForeColor = System.Drawing.Color.Black;
			this.quavavanAccountLabel.Name = "quavavanAccountLabel";
			// 
			// accountLink
			// 
			resources.ApplyResources(this.accountLink, "accountLink");
			this.accountLink.Name = "accountLink";
			this.accountLink.TabStop = true;
			this.accountLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.accountLink_LinkClicked);
			// 
			// buttonTable
			// 
			resources.ApplyResources(buttonTable, "buttonTable");
			buttonTable.Controls.Add(this.loginButton, 1, 0);
			buttonTable.Controls.Add(this.quitButton, 2, 0);
			buttonTable.Name = "buttonTable";
			// 
			// loginButton
			// 
			resources.ApplyResources(this.loginButton, "loginButton");
			this.loginButton.Name = "loginButton";
			this.loginButton.UseVisualStyleBackColor = true;
			this.loginButton.Click += new System.EventHandler(this.loginButton_Click);
			// 
			// quitButton
			// 
			resources.ApplyResources(this.quitButton, "quitButton");
			this.quitButton.Name = "quitButton";
			this.quitButton.UseVisualStyleBackColor = true;
			this.quitButton.Click += new System.EventHandler(this.quitButton_Click);
			// 
			// forgotPasswordLink
			// 
			resources.ApplyResources(this.forgotPasswordLink, "forgotPasswordLink");
			this.forgotPasswordLink.Name = "forgotPasswordLink";
			this.forgotPasswordLink.TabStop = true;
			this.forgotPasswordLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.forgotPasswordLink_LinkClicked);
			// 
			// errorLabel
			// 
			resources.ApplyResources(this.errorLabel, "errorLabel");
			this.errorLabel.ForeColor = System.Drawing.Color.DarkRed;
			this.errorLabel.Name = "errorLabel";
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Image = SuitcaseResources.SuitcaseBanner;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// LoginControlsPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(mainTable);
			this.Name = "LoginControlsPanel";
			mainTable.ResumeLayout(false);
			mainTable.PerformLayout();
			purchaseLabelsTable.ResumeLayout(false);
			purchaseLabelsTable.PerformLayout();
			accountLabelsTable.ResumeLayout(false);
			accountLabelsTable.PerformLayout();
			buttonTable.ResumeLayout(false);
			buttonTable.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// The empty delegate lets the event be raised when nobody has subscribed.
		/// </summary>
		public event OnLoginButtonClickedEvent OnLoginButtonClicked = delegate {};
		/// <summary>
		/// Neither delegate carries arguments, so a handler reads the Email and Password properties
		/// to get the entered values.
		/// </summary>
		public delegate void OnLoginButtonClickedEvent();
		public event OnQuitButtonClickedEvent OnQuitButtonClicked = delegate {};
		public delegate void OnQuitButtonClickedEvent();
	}
}
