using System;
using System.Windows.Forms;

namespace almeRix.UI
{
	/// <summary>
	/// What the Twitter controls and the update threads ask of the add-in: news that the stored
	/// accounts changed, feed updates passed on, and the preferences dialog opened on a given page.
	/// The last two are handled by OLProcess.
	/// </summary>
	internal static class UIHelper
	{
		internal static event EventHandler TwitterAccountUpdated;

		internal static void OnTwitterAccountUpdated()
		{
			if (TwitterAccountUpdated != null)
			{
				TwitterAccountUpdated(null, EventArgs.Empty);
			}
		}

		internal static void HandleFeedUpdatedEvents(object sender, FeedUpdatedEventArgs e)
		{
			App.OutlookProcess.HandleFeedUpdatedEvents(sender, e);
		}

		internal static void ShowPreferences(Form parent, Options.Pages page)
		{
			App.OutlookProcess.ShowPreferences(parent, page.ToString());
		}
	}
}
