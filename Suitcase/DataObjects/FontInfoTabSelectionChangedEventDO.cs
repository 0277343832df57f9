/*
 * Holds the selected font info tab's name, read from and written to JSON under the key
 * currentInfoTab.
 */
using Newtonsoft.Json;

namespace Suitcase.DataObjects
{
    public class FontInfoTabSelectionChangedEventDO
    {

        [JsonProperty("currentInfoTab")]
        public string SelectedFontInfoTab { get; set; }
    }
}
