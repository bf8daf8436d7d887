/*
 * Plain record of a column's name, description, mapping target, display order and visibility, plus
 * a string-keyed dictionary that holds Column values.
 */
#region Using Directive
using System.Collections.Generic;
#endregion

namespace almeRix.UI
{
    #region Column
    internal class Column
    {
        internal string Description;
        internal int DisplayOrder;
        internal string MapTo;
        internal string Name;
        internal bool Visible;
    }
    #endregion

    #region CustomColumns
    internal class CustomColumns<T> : Dictionary<string, Column>
    {
    }
    #endregion
}
