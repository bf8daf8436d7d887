/*
 * Declares FillQueueHandler, a delegate type that takes no arguments and returns nothing.
 */
using System.Xml.Schema;
using almeRix;
using almeRix.Util;
using almeRix.Net;
using almeRix.Feeds;
using almeRix.Feeds.Subscriptions;
using almeRix.Settings;


namespace almeRix.Engine
{
    internal delegate void FillQueueHandler();
}
