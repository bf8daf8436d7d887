namespace almeRix.UI.Options
{
	/// <summary>
	/// Twitter is declared last, so the earlier pages keep values zero through eight.
	/// </summary>
	internal enum Pages
	{
		Defaults,
		Updating,
		Balloon,
		AutoCleanup,
		Folders,
		Proxy,
		Plugins,
		Publications,
		Logging
		, Twitter
	}
}
namespace almeRix.UI
{
	/// <summary>
	/// Enumeration of the possible modes the top panel can display. Used to determine last mode as well.
	/// </summary>
	internal enum TopPanelModeEnum
	{
		Default,
		Twitter,
		TagCloud
	}
}
namespace almeRix.UI
{
	/// <summary>
	/// None is declared last, so it equals 3 rather than zero, and an unassigned Mode reads as
	/// TimeLine.
	/// </summary>
	public enum Mode
	{
		/// <summary>
		/// Displaying your followers timeline
		/// </summary>
		TimeLine,
		/// <summary>
		/// Displaying direct messages
		/// </summary>
		DirectMessage,
		/// <summary>
		/// Search
		/// </summary>
		Search,
		/// <summary>
		/// Not displaying anything
		/// </summary>
		None,
	}
}
