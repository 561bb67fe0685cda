using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Reflection; 

namespace CentralServer.Utils
{
    public class TemplateData
    {
        public TemplateData()
        {
            To = new List<string>();
            Body = new List<string>();
        }
        public List<string> To { get; set; }
        public string Subject { get; set; }
        public List<string> Body { get; set; }

        public static TemplateData Process(string[] templateData, object templateObject)
        {
            TemplateData data = ProcessTemplateData(templateData);
            data.Body = ProcessTemplate(data, templateObject);
            return data;
        }

        private static List<string> ProcessTemplate(TemplateData data, object templateObject)
        {
            if (templateObject == null) return data.Body;

            List<string> bodyOut = new List<string>();
            PropertyInfo[] pis = templateObject.GetType().GetProperties();
            foreach (string line in data.Body)
            {
                string outLine = line;
                Regex rx = new Regex(@"{{\w+}}");
                MatchCollection matches = rx.Matches(outLine);
                if (matches.Count == 0)
                {
                    bodyOut.Add(outLine);
                    continue;
                }
                foreach (Match match in matches)
                {
                    string propName = match.Value.Replace("{{", "").Replace("}}", "");
                    var pi = pis.FirstOrDefault(p => p.Name == propName);
                    if (pi == null)
                    {
                        continue;
                    }
                    var val = pi.GetValue(templateObject, null);
                    outLine = outLine.Replace(match.Value, val == null ? String.Empty : val.ToString());
                }
                bodyOut.Add(outLine);
            }
            return bodyOut;
        }

        enum Section { To, Subject, Body, NoSection}
        private static TemplateData ProcessTemplateData(string[] templateData)
        {
            TemplateData data = new TemplateData();
            Section section = Section.NoSection;
            foreach (string line in templateData)
            {
                switch (section)
                {
                    case Section.To:
                        if(String.IsNullOrWhiteSpace(line.Trim()))
                        {
                            section= Section.NoSection;
                        }
                        else
                            data.To.Add(line);
                        break;
                    case Section.Subject:
                        if (String.IsNullOrWhiteSpace(line.Trim()))
                        {
                            section = Section.NoSection;
                        }
                        else
                            data.Subject += String.IsNullOrEmpty(data.Subject) ? line : " " + line;
                        break;
                    case Section.Body:
                        data.Body.Add(line);
                        break;
                }

                if (line == "To") section = Section.To;
                if (line == "Subject") section = Section.Subject;
                if (line == "Body") section = Section.Body;
            }
            return data;
        }
    }
}
