/*
 * Declares the view kinds and the delegate signatures for toolbar, explorer-wrapper and
 * inspector-wrapper events; the close handlers pass a string identifier.
 */
namespace almeRix.Outlook
{
	internal enum CustomView
	{
		RssStream,
		RssSingle
	}
	
	internal delegate void HookupToolbarHandler(object sender, string ID);
	internal delegate void DeleteToolbarHandler(object sender, string ID);
	/// <summary>
	/// Unlike the other toolbar handlers, this one passes the wrapped explorer object itself rather
	/// than a string ID.
	/// </summary>
	internal delegate void NewToolbarHandler(object sender, ExplorerWrap wrappedExplorer);
	internal delegate void ExplorerWrapCloseHandler(object sender, string explorerID);
	internal delegate void ExplorersClosedHandler();
	
	internal delegate void InspectorWrapCloseHandler(object sender, string InspectorID);
	internal delegate void InspectorsClosedHandler();
}
