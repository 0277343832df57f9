/*
 * Holds the extra details of a login error, read from the JSON keys vaultUsername, serverUserUUID
 * and cachedUserUUID.
 */
using Newtonsoft.Json;

namespace Suitcase.DataObjects
{
    public class LoginErrorExtraDataDO
    {
        [JsonProperty("vaultUsername")]
        public string VaultUsername { get; set; }

        [JsonProperty("serverUserUUID")]
        public string ServerUserUUID { get; set; }

        [JsonProperty("cachedUserUUID")]
        public string CachedUserUUID { get; set; }
    }
}
