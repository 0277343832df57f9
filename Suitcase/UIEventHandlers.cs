using System.Windows.Forms;
using Suitcase.UICoreInterface;

namespace Suitcase
{
    public static class UIEventHandlers
    {
        /// <summary>
        /// Tells that making or switching to a vault failed, and why.
        /// </summary>
        public static void DisplayVaultSwitchError(AgentError error, bool newVault, IWin32Window owner)
        {
            string reason;
            switch (error)
            {
                case AgentError.VaultUserMismatchError:
                    reason = SuitcaseResources.VaultError_OtherUser;
                    break;
                case AgentError.VaultNotFoundError:
                    reason = SuitcaseResources.VaultError_NotFound;
                    break;
                case AgentError.VaultCreationError:
                    reason = SuitcaseResources.VaultError_CannotCreate;
                    break;
                case AgentError.ConnectionFailed:
                    reason = SuitcaseResources.AuthenticationError_ConnectionFailed;
                    break;
                default:
                    reason = SuitcaseResources.AuthenticationError_UnknownError;
                    break;
            }

            string message = newVault ? SuitcaseResources.CreateVaultFailed : SuitcaseResources.SwitchVaultFailed;
            MessageBox.Show(owner, message + "\n\n" + reason, SuitcaseResources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Returns the folder of an existing vault that the user chooses, or null on cancel.
        /// </summary>
        public static string BrowseForVault(IWin32Window owner)
        {
            return BrowseForFolder(owner, SuitcaseResources.BrowseForVault, false);
        }

        /// <summary>
        /// Returns the folder for a new vault that the user chooses, or null on cancel.
        /// </summary>
        public static string BrowseForNewVault(IWin32Window owner, bool showNewFolderButton)
        {
            return BrowseForFolder(owner, SuitcaseResources.BrowseForNewVault, showNewFolderButton);
        }

        private static string BrowseForFolder(IWin32Window owner, string description, bool showNewFolderButton)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = description;
                dialog.ShowNewFolderButton = showNewFolderButton;
                return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.SelectedPath : null;
            }
        }
    }
}
