/*
 * Carries a font pane sort request as a column name plus an ascending flag, each mapped to a JSON
 * key.
 */
using Newtonsoft.Json;

namespace Suitcase.DataObjects
{
    public class SetFontPaneSortRequestDO
    {
        [JsonProperty("fontSortColumn")]
        public string FontSortColumn { get; set; }

        [JsonProperty("isSortAscending")]
        public bool IsSortAscending { get; set; }
    }
}
