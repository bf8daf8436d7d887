/*
 * Keeps compiled XPath expressions in a shared synchronized table keyed by the expression text, so
 * each text is compiled only on first use. Evaluate and Select hand the navigator a clone of the
 * cached expression, with the namespace context set when one is given.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.XPath;

namespace almeRix.Util
{
	/// <summary>
	/// Compiles each XPath expression once and evaluates it against a navigator, with the
	/// namespace prefixes of nsMgr where given.
	/// </summary>
	internal class XPathCache
	{
		private static Hashtable expressions = Hashtable.Synchronized(new Hashtable());

		private static XPathExpression get(string xpath, XmlNamespaceManager nsMgr)
		{
			XPathExpression expr = (XPathExpression)expressions[xpath];
			if (expr == null)
			{
				expr = XPathExpression.Compile(xpath);
				expressions[xpath] = expr;
			}
			// Cloning keeps SetContext from changing the cached expression that every later caller
			// of the same text gets.
			expr = expr.Clone();
			if (nsMgr != null)
				expr.SetContext(nsMgr);
			return expr;
		}

		internal static object Evaluate(string xpath, XPathNavigator nav)
		{
			return nav.Evaluate(get(xpath, null));
		}

		internal static object Evaluate(string xpath, XPathNavigator nav, XmlNamespaceManager nsMgr)
		{
			return nav.Evaluate(get(xpath, nsMgr));
		}

		internal static XPathNodeIterator Select(string xpath, XPathNavigator nav)
		{
			return nav.Select(get(xpath, null));
		}

		internal static XPathNodeIterator Select(string xpath, XPathNavigator nav, XmlNamespaceManager nsMgr)
		{
			return nav.Select(get(xpath, nsMgr));
		}
	}
}
