using Newtonsoft.Json;

namespace Suitcase.UICoreInterface
{
    /// <summary>
    /// Sends the program's requests to the core as a message name with JSON data. The core
    /// answers through MessageRouter, which the program sets before Start.
    /// </summary>
    public class UICoreManager
    {
        private static readonly UICoreManager instance = new UICoreManager();
        private NativeCore core;

        public static UICoreManager Instance
        {
            get { return instance; }
        }

        public MessageRouterDelegate MessageRouter { get; set; }

        /// <summary>
        /// Creates the core, which answers with the view to show first.
        /// </summary>
        public void Start()
        {
            core = new NativeCore(OnCoreMessage);
            Send("Start", null);
        }

        public void Login(string email, string password)
        {
            Send("Login", new { email, password });
        }

        public void ForceLogout(string email, string password)
        {
            Send("ForceLogout", new { email, password });
        }

        public void Logout()
        {
            Send("Logout", null);
        }

        public void SetVault(string vaultPath, bool newVault, bool fromLogin)
        {
            Send("SetVault", new { vaultPath, newVault, fromLogin });
        }

        /// <summary>
        /// Returns the web address that the core gives for the link's key.
        /// </summary>
        public string Linkinate(string key)
        {
            return Send("Linkinate", new { key });
        }

        private string Send(string messageName, object data)
        {
            return core.Send(messageName, data == null ? null : JsonConvert.SerializeObject(data));
        }

        private void OnCoreMessage(string messageName, string data)
        {
            MessageRouter(messageName, data);
        }
    }
}
