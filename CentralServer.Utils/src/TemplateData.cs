/*
 * Splits template lines into recipients, subject and body, then fills {{Name}} placeholders in the
 * body with public property values of an object. Process runs the section parse first and the
 * substitution second, and replaces Body with the substituted copy; To and Subject are never
 * substituted. A null object leaves the body as parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace CentralServer.Utils
{
    public class TemplateData
    {
        private enum Section
        {
            To,
            Subject,
            Body,
            NoSection
        }

        public TemplateData()
        {
            To = new List<string>();
            Body = new List<string>();
        }
        public List<String> To { get; set; }
        public String Subject { get; set; }
        public List<String> Body { get; set; }


        public static TemplateData Process(String[] templateData, object templateObject)
        {
            TemplateData data = ProcessTemplateData(templateData);
            data.Body = ProcessTemplate(data, templateObject);
            return data;
        }
        private static List<String> ProcessTemplate(TemplateData data, object templateObject)
        {
            if (templateObject == null)
            {
                return data.Body;
            }
            else
            {
                List<string> dataReturn = new List<string>();
                PropertyInfo[] properties = templateObject.GetType().GetProperties();
                foreach (string item in data.Body)
                {
                    string itemReturn = item;
                    #region replace using reflection

                    // The pattern needs two braces, one or more word characters and two braces, so
                    // a placeholder with spaces such as {{ Name }} is left unchanged.
                    Regex rg = new Regex("{{\\w+}}");
                    MatchCollection matches = rg.Matches(itemReturn);
                    if (matches.Count > 0)
                    {
                        foreach (Match matchItem in matches)
                        {
                            string propName = matchItem.Value.Replace("{{", "").Replace("}}", "");
                            // Names are compared case-sensitively, and a placeholder with no
                            // matching property stays in the text.
                            PropertyInfo propInfo = properties.FirstOrDefault(p => p.Name == propName);
                            if (propInfo != null)
                            {
                                var propValue = propInfo.GetValue(templateObject, null);
                                // Replace swaps every occurrence in the line, so a placeholder
                                // repeated in one line is fully handled at its first match. A null
                                // property value becomes an empty string.
                                itemReturn = itemReturn.Replace(matchItem.Value, propValue != null ? propValue.ToString() : string.Empty);
                            }
                        }
                    }
                    dataReturn.Add(itemReturn);

                    #endregion
                }

                return dataReturn;
            }
           
        }

        private static TemplateData ProcessTemplateData(String[] templateData)
        {
            TemplateData dataReturn = new TemplateData();
            // Parsing starts outside any section, so lines before the first heading are dropped.
            Section section = Section.NoSection;

            foreach (string item in templateData)
            {
                switch (section)
                {
                    case Section.To:
                        // A blank or whitespace-only line ends the To or Subject section. Body has
                        // no such check and keeps its blank lines to the end.
                        if (String.IsNullOrWhiteSpace(item.Trim()))
                        {
                            section = Section.NoSection;
                            break;
                        }
                        dataReturn.To.Add(item);
                        break;
                    case Section.Subject:
                        if (String.IsNullOrWhiteSpace(item.Trim()))
                        {
                            section = Section.NoSection;
                            break;
                        }
                        // Subject lines are joined with single spaces, so "Monthly" then "report"
                        // give "Monthly report".
                        dataReturn.Subject += String.IsNullOrEmpty(dataReturn.Subject) ? item : " " + item;
                        break;
                    case Section.Body:
                        dataReturn.Body.Add(item);
                        break;
                }
                // Headings are checked after the switch, so a heading line itself is not stored
                // when it opens a section. Inside an open section, however, a line reading exactly
                // "To" is first stored in that section and then switches. Matching is exact and
                // case-sensitive.
                if (item == "To") section = Section.To;
                if (item == "Subject") section = Section.Subject;
                if (item == "Body") section = Section.Body;
            }
            return dataReturn;
        }

    }
}
