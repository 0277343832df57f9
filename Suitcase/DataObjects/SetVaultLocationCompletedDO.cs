/*
 * Carries the core's answer to a vault-location request: a result code under resultsErrorCode and,
 * under originalRequest, the request being answered.
 */
using Newtonsoft.Json;

namespace Suitcase.DataObjects
{
    public class SetVaultLocationCompletedDO
    {
        /// <summary>
        /// 0 for success, else an AgentError.
        /// </summary>
        [JsonProperty("resultsErrorCode")]
        public int ResultsErrorCode { get; set; }

        [JsonProperty("originalRequest")]
        public SetVaultLocationRequestDO OriginalRequest { get; set; }
    }
}
