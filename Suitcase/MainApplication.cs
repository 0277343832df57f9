using System.Windows.Forms;

namespace Suitcase
{
    public static class MainApplication
    {
        /// <summary>
        /// Closes every window, which ends the program.
        /// </summary>
        public static void Quit()
        {
            Application.Exit();
        }

        /// <summary>
        /// Ends the program and starts it again.
        /// </summary>
        public static void Restart()
        {
            Application.Restart();
        }
    }
}
