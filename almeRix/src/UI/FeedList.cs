/*
 * Generic subclass of List<Feed> that adds no members of its own.
 */
#region Using Directive
using System.Collections.Generic;
using System.Xml.Serialization;
using almeRix.XMLRSS;
#endregion

namespace almeRix.UI
{
    internal class FeedList<T> : List<Feed>
    {
    }
}
