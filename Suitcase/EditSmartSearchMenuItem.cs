/*
 * Clicking the item broadcasts a request to show the find panel with the smart search criteria
 * visible. The constructor tags the item with its enablement action before applying its resources.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace Suitcase
{
	/// <summary>
	/// Menu item that opens the find panel with the smart search criteria visible when clicked
	/// </summary>
	public class EditSmartSearchMenuItem : ToolStripMenuItem
	{
		private AutoBroadcaster<ShowFindPanelEventArgs> ShowFindPanelEvent = new AutoBroadcaster<ShowFindPanelEventArgs>();

		public EditSmartSearchMenuItem()
		{
			Tag = EnablementManager.Action.EditSmartSearch;
			InitializeComponent();
		}

		protected override void OnClick(EventArgs e)
		{
			ShowFindPanelEventArgs findPanelInfo = new ShowFindPanelEventArgs();
			findPanelInfo.Show = true;
			findPanelInfo.FindMode = FindMode.SmartSearchCriteriaVisible;

			// Base OnClick is not called, so the click reaches listeners only through this
			// broadcast.
			ShowFindPanelEvent.OnEvent(this, findPanelInfo);
		}

		private void InitializeComponent()
		{
			//
			// EditSmartSearchMenuItem
			//
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditSmartSearchMenuItem));
			resources.ApplyResources(this, "$this");
		}
	}
}
