/*
 * Answers XPath queries over an XML string: the first match's value, an expression's result as
 * text, the sum of matched values, and the match count. Every public call reparses the whole
 * document through GetNavigator and keeps no state. Malformed XML or an invalid query raises an
 * exception from the XML classes.
 */
using System;
using System.Linq;
using System.Xml.XPath;
using System.Xml;

namespace CentralServer.Utils
{
    /// <summary>
    /// Facilitar somas em tags de XML atraves do xpath
    /// </summary>
    public static class XmlUtil
    {
        /// <summary>
        /// Retorna o valor do primeiro item do XPath solicitado
        /// </summary>
        /// <param name="xmlData"></param>
        /// <param name="xpathQuery"></param>
        /// <returns></returns>
        public static string GetValue(string xmlData, string xpathQuery)
        {

            XPathNodeIterator iterator = GetIterator(xmlData, xpathQuery);
            if (iterator != null)
            {
                if (!iterator.MoveNext())
                    return string.Empty;

                // An element's Value is all of its descendant text joined together, so querying /a
                // on <a><b>1</b><b>2</b></a> gives "12".
                return iterator.Current.Value;
            }

            return string.Empty;
        }
        /// <summary>
        /// Avalia a expressao XPath e retorna o resultado como texto
        /// </summary>
        /// <param name="xmlData"></param>
        /// <param name="xpathQuery"></param>
        /// <returns></returns>
        public static string GetExpresion(string xmlData, string xpathQuery)
        {
            XPathNavigator navigator = GetNavigator(xmlData);
            // The result is turned to text with ToString, which uses the current culture for
            // numbers, so sum() giving 1.5 may print as "1,5". A node-set result prints its
            // iterator's type name rather than node text.
            return navigator.Evaluate(xpathQuery).ToString();
        }
        /// <summary>
        /// Faz uma soma de items contabilizados por xpath de xml
        /// </summary>
        /// <param name="xmlData"></param>
        /// <param name="xpathQuery"></param>
        /// <returns></returns>
        public static decimal GetSum(String xmlData, String xpathQuery)
        {
            decimal result = 0;
            XPathNodeIterator iterator = GetIterator(xmlData, xpathQuery);
            if (iterator != null)
            {
                while (iterator.MoveNext())
                {
                    // Each value is parsed with the current culture's separators. An empty or
                    // non-numeric node throws FormatException and aborts the whole sum; no matches
                    // give 0.
                    result += decimal.Parse(iterator.Current.Value);
                }
            }

            return result;
        }
        /// <summary>
        /// Faz a query no xml conforme xpath desejado
        /// </summary>
        /// <param name="xmlData"></param>
        /// <param name="xpathQuery"></param>
        /// <returns></returns>
        private static XPathNodeIterator GetIterator(string xmlData, string xpathQuery)
        {
            XPathNavigator navigator = GetNavigator(xmlData);
            return navigator.Select(xpathQuery);
        }
        /// <summary>
        /// Carrega o documento passado como parametro na variavel xmlData
        /// </summary>
        /// <param name="xmlData"></param>
        /// <returns></returns>
        private static XPathNavigator GetNavigator(string xmlData)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs or entities referenced by the document are not
            // fetched while loading.
            doc.XmlResolver = null;
            doc.LoadXml(xmlData);
            return doc.CreateNavigator();
        }
        /// <summary>
        /// Retorna a quantidade de elementos encontrados pelo XPath especificado
        /// </summary>
        /// <param name="xmlData"></param>
        /// <param name="xpathQuery"></param>
        /// <returns></returns>
        public static int GetCount(string xmlData, string xpathQuery)
        {
            XPathNodeIterator iterator = GetIterator(xmlData, xpathQuery);
            if (iterator != null)
            {
                if (!iterator.MoveNext())
                    return 0;
                // Count reports the total number of selected nodes regardless of the position just
                // advanced, so three matches give 3.
                return iterator.Count;
            }
            return 0;
        }
    }
}
