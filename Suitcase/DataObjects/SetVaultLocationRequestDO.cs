/*
 * Holds the newVault flag of a vault-location request under the JSON key newVault.
 */
using Newtonsoft.Json;

namespace Suitcase.DataObjects
{
    public class SetVaultLocationRequestDO
    {
        [JsonProperty("newVault")]
        public bool NewVault { get; set; }
    }
}
