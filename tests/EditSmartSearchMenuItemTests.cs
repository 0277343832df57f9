/*
 * Checks that clicking the Edit Smart Search menu item broadcasts a request to show the find panel
 * in smart-search-criteria mode, and that the item has its action tag and text.
 */
using Xunit;

namespace Suitcase.Tests
{
    public class EditSmartSearchMenuItemTests
    {
        [Fact]
        public void AClickAsksForTheFindPanelWithTheSmartSearchCriteria()
        {
            ShowFindPanelEventArgs heard = null;
            AutoListener<ShowFindPanelEventArgs> listener = new AutoListener<ShowFindPanelEventArgs>((sender, e) => heard = e);
            EditSmartSearchMenuItem item = new EditSmartSearchMenuItem();

            item.PerformClick();

            Assert.True(heard.Show);
            Assert.Equal(FindMode.SmartSearchCriteriaVisible, heard.FindMode);
            Assert.Equal(EnablementManager.Action.EditSmartSearch, item.Tag);
            Assert.Equal("Edit Smart Search...", item.Text);
            // Keeps the listener reachable until here; without it, the collector could free it
            // before the click and the broadcast would skip it.
            System.GC.KeepAlive(listener);
        }
    }
}
