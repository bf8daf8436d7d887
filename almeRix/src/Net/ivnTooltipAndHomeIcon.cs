namespace almeRix.Net
{
    /// <summary>
    /// The status icon a feed gets after a request, as an index of the feed icons
    /// (almeRix.UI.FeedIcons); Feed.FeedIcon stores it as a number.
    /// </summary>
    internal enum ivnTooltipAndHomeIcon
    {
        CheckConnection = 2,
        Irregular = 3,
        Timeout = 5,
        FeedError = 6,
        Rescheduled = 7,
        Ready = 8,
        InvalidAddress = 9
    }
}
