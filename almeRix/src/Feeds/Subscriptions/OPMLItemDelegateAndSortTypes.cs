/*
 * Declares a callback that receives one outline and a category string, plus an internal enum of
 * sort kinds.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using almeRix;
using almeRix.Util;

namespace almeRix.Feeds.Subscriptions
{
    public delegate void OPMLItemDelegate(OpmlOutline o, string category);
}

namespace almeRix.UI
{
    // Enum for sorting
    internal enum SortTypes { SortText, SortNumeric, SortDate }
}
