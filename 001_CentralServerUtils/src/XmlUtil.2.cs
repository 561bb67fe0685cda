using System;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

namespace CentralServer.Utils
{
    public static class XmlUtil
    {
        public static string GetValue(string xmlData, string xpathQuery)
        {
            var iterator =  GetIterator(xmlData, xpathQuery);
            if (iterator != null)
            {
                return iterator.MoveNext() ? iterator.Current.Value : string.Empty;
            }
            return string.Empty;
        }

        public static string GetExpresion(string xmlData, string xpathQuery)
        {
            var navigator = GetNavigator(xmlData);
            return navigator.Evaluate(xpathQuery).ToString();
        }

        public static decimal GetSum(string xmlData, string xpathQuery)
        {
            decimal sum = 0;
            var iterator = GetIterator(xmlData, xpathQuery);
            if (iterator != null)
            {
                while (iterator.MoveNext())
                {
                    sum += Decimal.Parse(iterator.Current.Value);
                }
            }
            return sum;
        }

        private static XPathNodeIterator GetIterator(string xmlData, string xpathQuery)
        {
            var navigator = GetNavigator(xmlData);
            var iterator = navigator.Select(xpathQuery);
            return iterator;
        }

        private static XPathNavigator GetNavigator(string xmlData)
        {
            XmlDocument xd = new XmlDocument();
            xd.XmlResolver = null;
            xd.LoadXml(xmlData);
            var navigator = xd.CreateNavigator();
            return navigator;
        }

        public static int GetCount(string xmlData, string xpathQuery)
        {
            var iterator = GetIterator(xmlData, xpathQuery);
            if (iterator != null)
            {
                return iterator.MoveNext() ? iterator.Count : 0;
            }
            return 0;
        }
    }
}
