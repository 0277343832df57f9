using Newtonsoft.Json;
using Suitcase.UICoreInterface;

namespace Suitcase.DataObjects
{
    public class LoginErrorDO
    {
        [JsonProperty("agentError")]
        public AgentError AgentError { get; set; }

        /// <summary>
        /// Set for a vault that belongs to another user; null otherwise.
        /// </summary>
        [JsonProperty("extraData")]
        public LoginErrorExtraDataDO ExtraData { get; set; }
    }
}
