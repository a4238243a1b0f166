using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace DORVINIX.ErrorReporting
{
    /// <summary>
    /// Keeps error reports in ErrorReports.xml in the program's folder: an "ErrorReports" root with
    /// one "ErrorReport" element per report, holding its date in an attribute and the exception
    /// text and stack trace in child elements.
    /// </summary>
    public class XmlErrorReporter
    {
        private List<ErrorReport> fErrorReports;

        public XmlErrorReporter()
        {
            fErrorReports = new List<ErrorReport>();
        }

        private static string FilePath
        {
            get { return Program.FileManager.BasePath + "ErrorReports.xml"; }
        }

        /// <summary>
        /// Reads the reports already in the file; with no file there are none.
        /// </summary>
        public void OpenErrorReports()
        {
            fErrorReports.Clear();
            if (!File.Exists(FilePath))
                return;

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(FilePath);
            foreach (XmlNode node in doc.DocumentElement.SelectNodes("ErrorReport"))
            {
                XmlElement element = (XmlElement)node;
                ErrorReport report = new ErrorReport();
                // The date is written in the round-trip format, so it reads back in any culture.
                report.Date = DateTime.Parse(element.GetAttribute("Date"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                report.Exception = ReadChildText(element, "Exception");
                report.StackTrace = ReadChildText(element, "StackTrace");
                fErrorReports.Add(report);
            }
        }

        /// <summary>
        /// Adds a report of the exception, dated now.
        /// </summary>
        public void AddErrorReport(Exception e)
        {
            ErrorReport report = new ErrorReport();
            report.Date = DateTime.Now;
            report.Exception = e.ToString();
            report.StackTrace = e.StackTrace;
            fErrorReports.Add(report);
        }

        /// <summary>
        /// Writes every report held, those read by OpenErrorReports first, over the file.
        /// </summary>
        public void SaveErrorReports()
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement("ErrorReports");
            doc.AppendChild(root);

            foreach (ErrorReport report in fErrorReports)
            {
                XmlElement element = doc.CreateElement("ErrorReport");
                element.SetAttribute("Date", report.Date.ToString("o", CultureInfo.InvariantCulture));
                AppendChildText(doc, element, "Exception", report.Exception);
                AppendChildText(doc, element, "StackTrace", report.StackTrace);
                root.AppendChild(element);
            }

            doc.Save(FilePath);
        }

        /// <summary>
        /// A null text (an exception that was never thrown has no stack trace) leaves the element
        /// out, and a missing element reads back as null.
        /// </summary>
        private static void AppendChildText(XmlDocument doc, XmlElement parent, string name, string text)
        {
            if (text == null)
                return;
            XmlElement child = doc.CreateElement(name);
            child.AppendChild(doc.CreateTextNode(text));
            parent.AppendChild(child);
        }

        private static string ReadChildText(XmlElement parent, string name)
        {
            XmlNode child = parent.SelectSingleNode(name);
            if (child == null)
                return null;
            return child.InnerText;
        }
    }
}
