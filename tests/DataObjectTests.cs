/*
 * Checks that two font-pane data objects read their JSON keys into properties and write back
 * identical JSON text.
 */
using Newtonsoft.Json;
using Suitcase.DataObjects;
using Xunit;

namespace Suitcase.Tests
{
    public class DataObjectTests
    {
        [Fact]
        public void FontPaneDataObjectsReadAndWriteTheirJsonKeys()
        {
            SetFontPaneSortRequestDO sort = JsonConvert.DeserializeObject<SetFontPaneSortRequestDO>("{\"fontSortColumn\":\"Name\",\"isSortAscending\":true}");
            Assert.Equal("Name", sort.FontSortColumn);
            Assert.True(sort.IsSortAscending);
            // Comparing whole strings also checks key order and that no other property is written.
            Assert.Equal("{\"fontSortColumn\":\"Name\",\"isSortAscending\":true}", JsonConvert.SerializeObject(sort));

            // The key currentInfoTab maps to SelectedFontInfoTab, so key and property name differ
            // here.
            FontInfoTabSelectionChangedEventDO tab = JsonConvert.DeserializeObject<FontInfoTabSelectionChangedEventDO>("{\"currentInfoTab\":\"Preview\"}");
            Assert.Equal("Preview", tab.SelectedFontInfoTab);
            Assert.Equal("{\"currentInfoTab\":\"Preview\"}", JsonConvert.SerializeObject(tab));
        }
    }
}
