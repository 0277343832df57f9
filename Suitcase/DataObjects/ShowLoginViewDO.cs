using Newtonsoft.Json;

namespace Suitcase.DataObjects
{
    public class ShowLoginViewDO
    {
        /// <summary>
        /// The username that last signed in; empty when there is none.
        /// </summary>
        [JsonProperty("username")]
        public string Username { get; set; }
    }
}
