/*
 * Windows Forms panel with a banner, texts from its resource file, an error label and three
 * buttons. Each button raises its own parameterless event. The owner decides what follows and can
 * report a failure back through ShowError. Reset clears that error.
 */
using System;
using System.Windows.Forms;

namespace Suitcase.MainView
{
	/// <summary>
	/// Tells that the account is signed in on too many computers and raises an event for each
	/// choice. The owner acts on it.
	/// </summary>
	public class LoginOverusePanel : UserControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.Label errorLabel;
		private System.Windows.Forms.Button tryAgainButton;
		private System.Windows.Forms.Button logoutOthersButton;
		private System.Windows.Forms.Button cancelButton;

		public LoginOverusePanel()
		{
			InitializeComponent();
		}

		public void Reset()
		{
			errorLabel.Text = String.Empty;
		}

		public void ShowError(string error)
		{
			errorLabel.Text = error;
		}

		/// <summary>
		/// Clears the old error before raising, so any error shown afterwards comes from this
		/// attempt; Cancel leaves the label as it is.
		/// </summary>
		private void tryAgainButton_Click(object sender, EventArgs e)
		{
			errorLabel.Text = String.Empty;
			OnTryAgainButtonClicked();
		}

		private void logoutOthersButton_Click(object sender, EventArgs e)
		{
			errorLabel.Text = String.Empty;
			OnLogoutOthersButtonClicked();
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			OnCancelButtonClicked();
		}

		/// <summary>
		/// The designer container is disposed only on an explicit Dispose, not from a finalizer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Positions, sizes and texts come from the resource file through ApplyResources, keyed by
		/// control name; the banner image, colours and Click handlers are set here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginOverusePanel));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.titleLabel = new System.Windows.Forms.Label();
			this.messageLabel = new System.Windows.Forms.Label();
			this.errorLabel = new System.Windows.Forms.Label();
			this.tryAgainButton = new System.Windows.Forms.Button();
			this.logoutOthersButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Image = SuitcaseResources.SuitcaseBanner;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// titleLabel
			// 
			resources.ApplyResources(this.titleLabel, "titleLabel");
			this.titleLabel.ForeColor = System.Drawing.Color.Black;
			this.titleLabel.Name = "titleLabel";
			// 
			// messageLabel
			// 
			resources.ApplyResources(this.messageLabel, "messageLabel");
			this.messageLabel.ForeColor = System.Drawing.Color.Black;
			this.messageLabel.Name = "messageLabel";
			// 
			// errorLabel
			// 
			resources.ApplyResources(this.errorLabel, "errorLabel");
			this.errorLabel.ForeColor = System.Drawing.Color.DarkRed;
			this.errorLabel.Name = "errorLabel";
			// 
			// tryAgainButton
			// 
			resources.ApplyResources(this.tryAgainButton, "tryAgainButton");
			this.tryAgainButton.Name = "tryAgainButton";
			this.tryAgainButton.UseVisualStyleBackColor = true;
			this.tryAgainButton.Click += new System.EventHandler(this.tryAgainButton_Click);
			// 
			// logoutOthersButton
			// 
			resources.ApplyResources(this.logoutOthersButton, "logoutOthersButton");
			this.logoutOthersButton.Name = "logoutOthersButton";
			this.logoutOthersButton.UseVisualStyleBackColor = true;
			this.logoutOthersButton.Click += new System.EventHandler(this.logoutOthersButton_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// LoginOverusePanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.errorLabel);
			this.Controls.Add(this.tryAgainButton);
			this.Controls.Add(this.logoutOthersButton);
			this.Controls.Add(this.cancelButton);
			this.Name = "LoginOverusePanel";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The empty delegates let the events be raised when nobody has subscribed.
		/// </summary>
		public event OnTryAgainButtonClickedEvent OnTryAgainButtonClicked = delegate {};
		/// <summary>
		/// Delegate types for the three events; none passes arguments, so handlers learn only which
		/// button was clicked.
		/// </summary>
		public delegate void OnTryAgainButtonClickedEvent();
		public event OnLogoutOthersButtonClickedEvent OnLogoutOthersButtonClicked = delegate {};
		public delegate void OnLogoutOthersButtonClickedEvent();
		public event OnCancelButtonClickedEvent OnCancelButtonClicked = delegate {};
		public delegate void OnCancelButtonClickedEvent();
	}
}
