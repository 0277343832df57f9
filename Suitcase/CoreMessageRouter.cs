/*
 * Turns a core message into an event for the views. It parses the message's JSON data with
 * Newtonsoft.Json into the data object for that name, wraps it in the matching event-args type,
 * and broadcasts it with UICoreManager.Instance as the sender. A name missing from the switch
 * falls through, and nothing is sent.
 */
using Newtonsoft.Json;
using Suitcase.DataObjects;
using Suitcase.UICoreInterface;

namespace Suitcase
{
    /// <summary>
    /// The program's MessageRouter: turns each message of the core into its data object and
    /// broadcasts it to the views. Messages no view handles are dropped.
    /// </summary>
    public static class CoreMessageRouter
    {
        /// <summary>
        /// One broadcaster per message kind; each only fixes the event type, since listeners live
        /// in the static list on AutoListener&lt;T&gt;.
        /// </summary>
        private static readonly AutoBroadcaster<ShowLoginViewEventArgs> ShowLoginViewEvent = new AutoBroadcaster<ShowLoginViewEventArgs>();
        private static readonly AutoBroadcaster<SetLoginErrorEventArgs> SetLoginErrorEvent = new AutoBroadcaster<SetLoginErrorEventArgs>();
        private static readonly AutoBroadcaster<SetVaultLocationCompletedEventArgs> SetVaultLocationCompletedEvent = new AutoBroadcaster<SetVaultLocationCompletedEventArgs>();

        /// <summary>
        /// Names match exactly and case-sensitively, and the data is parsed only after a match, so
        /// an unknown name never has its data read.
        /// </summary>
        public static void Route(string messageName, string data)
        {
            switch (messageName)
            {
                case "ShowLoginView":
                    ShowLoginViewEvent.OnEvent(UICoreManager.Instance, new ShowLoginViewEventArgs { Data = JsonConvert.DeserializeObject<ShowLoginViewDO>(data) });
                    break;
                case "SetLoginError":
                    SetLoginErrorEvent.OnEvent(UICoreManager.Instance, new SetLoginErrorEventArgs { Data = JsonConvert.DeserializeObject<LoginErrorDO>(data) });
                    break;
                case "SetVaultLocationCompleted":
                    SetVaultLocationCompletedEvent.OnEvent(UICoreManager.Instance, new SetVaultLocationCompletedEventArgs { Data = JsonConvert.DeserializeObject<SetVaultLocationCompletedDO>(data) });
                    break;
            }
        }
    }
}
