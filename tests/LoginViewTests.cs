/*
 * Each test instance makes its own temporary data folder, writes a server.json of two accounts
 * into it, points the core at the folder through an environment variable, hooks
 * CoreMessageRouter.Route into UICoreManager, and starts it. The form and LoginView are static,
 * built once and shared, so text left in the boxes carries from test to test. Tests find controls
 * by name anywhere in the tree, type and click as a user would, then read back labels and
 * visibility.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Suitcase.MainView;
using Suitcase.UICoreInterface;
using Xunit;

namespace Suitcase.Tests
{
    /// <summary>
    /// Each job of the sign-in screen, through LoginView joined as the program joins it: the real
    /// UICoreManager, router and core stand-in, with a data folder that the test writes.
    /// </summary>
    public class LoginViewTests : IDisposable
    {
        /// <summary>
        /// The website written into server.json; the link test expects every opened page under it.
        /// </summary>
        private const string Website = "http://localhost:8080";
        /// <summary>
        /// xUnit makes one instance per test, so each test gets a new folder, deleted in Dispose.
        /// </summary>
        private readonly string dataFolder = Path.Combine(Path.GetTempPath(), "suitcase-test-" + Guid.NewGuid());
        // One view for all the tests, as in the program: the bus reaches every view still alive.
        private static readonly Form form = new Form();
        /// <summary>
        /// Static fields initialise in order, so form already exists when ShowLoginView adds the
        /// view to it.
        /// </summary>
        private static readonly LoginControlsPanel loginPanel = ShowLoginView();

        public LoginViewTests()
        {
            Directory.CreateDirectory(dataFolder);
            // Set before Start, so the core reads this test's folder and not one left from an
            // earlier test.
            Environment.SetEnvironmentVariable(NativeCore.DataFolderVariable, dataFolder);
            WriteServer(0);
            // Set before Start, so the messages the core sends on starting reach the view.
            UICoreManager.Instance.MessageRouter = CoreMessageRouter.Route;
            UICoreManager.Instance.Start();
        }

        private static LoginControlsPanel ShowLoginView()
        {
            LoginView view = new LoginView();
            view.Dock = DockStyle.Fill;
            form.Controls.Add(view);
            form.Show();
            // Find throws unless exactly one control has that name.
            return Find<LoginControlsPanel>(form, "loginPanel");
        }

        public void Dispose()
        {
            Directory.Delete(dataFolder, true);
        }

        [Fact]
        public void StartShowsTheSignInPanelWithTheLastUsername()
        {
            Assert.True(loginPanel.Visible);
            Assert.Equal("", Text("emailTextBox"));

            // Signing in saves ann as the last username; the box is then changed and Start is
            // called again, to show the saved name coming back.
            SignIn("ann@example.com", "annpass");
            Find<TextBox>(loginPanel, "emailTextBox").Text = "someone@example.com";
            UICoreManager.Instance.Start();

            Assert.True(loginPanel.Visible);
            Assert.Equal("ann@example.com", Text("emailTextBox"));
        }

        [Fact]
        public void WrongPasswordShowsSignInFailedAndEmptyFieldsDisableSignIn()
        {
            Button loginButton = Find<Button>(loginPanel, "loginButton");
            Find<TextBox>(loginPanel, "emailTextBox").Text = "ann@example.com";
            // An email with an empty password leaves sign-in disabled.
            Assert.False(loginButton.Enabled);

            SignIn("ann@example.com", "wrong");

            Assert.Equal(SuitcaseResources.AuthenticationError_SignInFailed, Text("errorLabel"));
            // The failed attempt clears the password, which disables the button again.
            Assert.Equal("", Text("passwordTextBox"));
            Assert.False(loginButton.Enabled);
        }

        [Fact]
        public void RightCredentialsMeetTheLicenceCheckAndNoServerMeansNoConnection()
        {
            SignIn("ann@example.com", "annpass");
            Assert.Equal(SuitcaseResources.DemoExpired, Text("errorLabel"));

            // Without server.json no server is reachable, so the same good credentials now give a
            // connection error.
            File.Delete(Path.Combine(dataFolder, "server.json"));
            SignIn("ann@example.com", "annpass");
            Assert.Equal(SuitcaseResources.AuthenticationError_ConnectionFailed, Text("errorLabel"));
        }

        [Fact]
        public void AnOverusedAccountGetsTheOverusePanel()
        {
            // bob's only seat is now in use elsewhere, so his sign-in is refused as overuse.
            WriteServer(1);
            SignIn("bob@example.com", "bobpass");
            LoginOverusePanel overusePanel = Find<LoginOverusePanel>(form, "overusePanel");
            Assert.True(overusePanel.Visible);
            Assert.False(loginPanel.Visible);

            // Try again keeps the overuse panel while the seat is still taken.
            Find<Button>(overusePanel, "tryAgainButton").PerformClick();
            Assert.True(overusePanel.Visible);

            Find<Button>(overusePanel, "cancelButton").PerformClick();
            Assert.True(loginPanel.Visible);
            Assert.False(overusePanel.Visible);

            SignIn("bob@example.com", "bobpass");
            // Logging the others out lets the sign-in go on to the licence check, whose error
            // appears on the overuse panel.
            Find<Button>(overusePanel, "logoutOthersButton").PerformClick();
            Assert.Equal(SuitcaseResources.DemoExpired, Find<Label>(overusePanel, "errorLabel").Text);
        }

        [Fact]
        public void AVaultOfAnotherAccountOffersThreeChoicesAndCancelLogsOut()
        {
            // ann signs in first, so bob's sign-in then meets a vault of another account.
            SignIn("ann@example.com", "annpass");
            string[] buttonTexts = null;
            // The vault dialog is modal, so SignIn blocks inside it; this timer ticks on the UI
            // thread within that modal loop, records the dialog's button texts and clicks Cancel,
            // which lets SignIn return.
            Timer closer = new Timer { Interval = 100 };
            closer.Tick += delegate
            {
                // Any visible form other than the test form is taken to be the dialog.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
                if (dialog != null)
                {
                    closer.Stop();
                    Button[] buttons = AllControls(dialog).OfType<Button>().ToArray();
                    buttonTexts = buttons.Select(b => b.Text).ToArray();
                    buttons.Single(b => b.Text == SuitcaseResources.Cancel).PerformClick();
                }
            };
            closer.Start();

            SignIn("bob@example.com", "bobpass");

            // AllControls yields buttons in the order they were added, so their order is checked
            // as well as their texts.
            Assert.Equal(new[] { "Select Vault", "Create New Vault", "Cancel" }, buttonTexts);
            // Cancel logs out: the sign-in panel returns with bob's email kept and no error.
            Assert.True(loginPanel.Visible);
            Assert.Equal("bob@example.com", Text("emailTextBox"));
            Assert.Equal("", Text("errorLabel"));
        }

        [Fact]
        public void LinksOpenTheCoresAddressesInTheBrowser()
        {
            // A shell script named xdg-open, put first on PATH, appends each address it is given
            // to opened.txt.
            string bin = Path.Combine(dataFolder, "bin");
            string opened = Path.Combine(dataFolder, "opened.txt");
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + opened + "'\n");
            // The script must be executable, or it can't be found and run through PATH.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                foreach (string link in new[] { "forgotPasswordLink", "accountLink", "purchaseLink" })
                {
                    LinkLabel label = Find<LinkLabel>(loginPanel, link);
                    // OnLinkClicked is protected, so it is called by reflection with the label's
                    // first link, as a mouse click would.
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(label, new object[] { new LinkLabelLinkClickedEventArgs(label.Links[0]) });
                }
                // Opening happens in other processes, so this polls up to 50 × 100 ms = 5 s until
                // three lines exist.
                for (int i = 0; i < 50 && (!File.Exists(opened) || File.ReadAllLines(opened).Length < 3); i++)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
            finally
            {
                // PATH is restored even if a click throws, so later tests run without the script.
                Environment.SetEnvironmentVariable("PATH", path);
            }

            // Sorted, since the three openings may finish in any order.
            Assert.Equal(new[] { Website + "/create_account", Website + "/forgot_password", Website + "/purchase" },
                File.ReadAllLines(opened).OrderBy(line => line));
        }

        [Fact]
        public void QuitEndsTheProgram()
        {
            CloseReason? reason = null;
            // Records the close reason and cancels the close, so the shared form survives for the
            // other tests.
            FormClosingEventHandler cancelExit = (sender, e) =>
            {
                reason = e.CloseReason;
                e.Cancel = true;
            };
            form.FormClosing += cancelExit;

            Find<Button>(loginPanel, "quitButton").PerformClick();
            form.FormClosing -= cancelExit;

            // ApplicationExitCall shows the quit button went through Application.Exit.
            Assert.Equal(CloseReason.ApplicationExitCall, reason);
        }

        /// <summary>
        /// Fills both boxes before clicking, since the login button stays disabled while the
        /// password is empty.
        /// </summary>
        private void SignIn(string email, string password)
        {
            Find<TextBox>(loginPanel, "emailTextBox").Text = email;
            Find<TextBox>(loginPanel, "passwordTextBox").Text = password;
            Find<Button>(loginPanel, "loginButton").PerformClick();
        }

        private string Text(string name)
        {
            return Find<Control>(loginPanel, name).Text;
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)AllControls(root).Single(c => c.Name == name);
        }

        /// <summary>
        /// Depth-first, each parent before its children, in the order of each Controls collection.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> AllControls(Control root)
        {
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                {
                    yield return grandChild;
                }
            }
        }

        /// <summary>
        /// Two accounts: ann with seats free, and bob, whose one seat is in use elsewhere as often
        /// as bobSessionsElsewhere says.
        /// </summary>
        private void WriteServer(int bobSessionsElsewhere)
        {
            // Overwrites server.json on each call, so a test can replace the 0 the constructor
            // wrote for bob.
            File.WriteAllText(Path.Combine(dataFolder, "server.json"), "{ \"website\": \"" + Website + "\", \"accounts\": ["
                + "{ \"email\": \"ann@example.com\", \"password\": \"annpass\", \"userId\": \"6f1c2e0a-3b7d-4c55-9a1e-2d4f8b9c0a11\", \"seats\": 2, \"sessionsElsewhere\": 0 },"
                + "{ \"email\": \"bob@example.com\", \"password\": \"bobpass\", \"userId\": \"0b9e7d2c-8a41-4f3e-b6d5-7c2a1e9f4b22\", \"seats\": 1, \"sessionsElsewhere\": " + bobSessionsElsewhere + " } ] }");
        }
    }
}
