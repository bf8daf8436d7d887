using System.Xml;

namespace almeRix.Util {
  /// <summary>
  /// Utility Class which is handy for namespace scrolling
  /// </summary>
  public class XmlPrefix
  {

    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="prefix">Prefix to XML Namespace</param>
    /// <param name="ns">XML Namespace</param>
    public XmlPrefix( string prefix, string ns)
    {
      // Strings are stored as given, without atomizing.
      _prefix = prefix;
      _ns = ns;
    }
    /// <summary>
    ///  Class constructor
    /// </summary>
    /// <param name="prefix">Prefix to XML Namespace</param>
    /// <param name="ns"> XML Namespace</param>
    /// <param name="nameTable">XmlNameTable to use in namespace scrolling</param>
    public XmlPrefix( string prefix, string ns, XmlNameTable nameTable )
    {
      // The name table returns its own instances of both strings, so they compare by reference
      // with names read through the same table.
      _prefix = nameTable.Add(prefix);
      _ns = nameTable.Add(ns);
    }

    private string _prefix;
    /// <summary>
    /// Prefix to XML namespace
    /// </summary>
    public string Prefix
    {
      get { return _prefix; }
    }
    private string _ns;
    /// <summary>
    /// XML Namespace
    /// </summary>
    public string NamespaceURI
    {
      get { return _ns; }
    }
  }
}
