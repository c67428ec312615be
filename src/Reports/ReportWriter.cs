using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace SelnoRa.Reports
{
    /// <summary>
    /// A report: a title and a table with a header row, written as an HTML, XML or CSV file in the
    /// reports folder.
    /// </summary>
    public class ReportWriter
    {
        private string mTitle;
        private string[] mColumns;
        private List<string[]> mRows = new List<string[]>();

        /// <summary>
        /// Creates an empty report titled aTitle with columns aColumns.
        /// </summary>
        public ReportWriter(string aTitle, string[] aColumns)
        {
            mTitle = aTitle;
            mColumns = aColumns;
        }

        /// <summary>
        /// Folder the report files are written in.
        /// </summary>
        public static string ReportFolder
        {
            get { return Path.Combine(Path.GetTempPath(), "SelnoRa Reports"); }
        }

        /// <summary>
        /// Adds a row of cells, one per column.
        /// </summary>
        public void AddRow(params string[] aCells)
        {
            mRows.Add(aCells);
        }

        /// <summary>
        /// Writes the report as an HTML page and returns the file's path.
        /// </summary>
        public string CreateHtmlReport()
        {
            StringBuilder lHtml = new StringBuilder();
            lHtml.Append("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>").Append(WebUtility.HtmlEncode(mTitle))
                .Append("</title></head>\n<body>\n<h1>").Append(WebUtility.HtmlEncode(mTitle)).Append("</h1>\n<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\">\n<tr>");
            foreach (string lColumn in mColumns)
            {
                lHtml.Append("<th>").Append(WebUtility.HtmlEncode(lColumn)).Append("</th>");
            }
            lHtml.Append("</tr>\n");
            foreach (string[] lRow in mRows)
            {
                lHtml.Append("<tr>");
                foreach (string lCell in lRow)
                {
                    lHtml.Append("<td>").Append(WebUtility.HtmlEncode(lCell)).Append("</td>");
                }
                lHtml.Append("</tr>\n");
            }
            lHtml.Append("</table>\n<p>Created ").Append(DateTime.Now.ToString("f")).Append("</p>\n</body></html>\n");
            return Write(".html", lHtml.ToString());
        }

        /// <summary>
        /// Writes the report as XML (a row element per row, a cell element per column named by
        /// its column) and returns the file's path.
        /// </summary>
        public string CreateXmlReport()
        {
            MemoryStream lXml = new MemoryStream();
            XmlWriterSettings lSettings = new XmlWriterSettings();
            lSettings.Indent = true;
            lSettings.Encoding = new UTF8Encoding(false);
            using (XmlWriter lWriter = XmlWriter.Create(lXml, lSettings))
            {
                lWriter.WriteStartElement("report");
                lWriter.WriteAttributeString("title", mTitle);
                foreach (string[] lRow in mRows)
                {
                    lWriter.WriteStartElement("row");
                    for (int i = 0; i < lRow.Length; i++)
                    {
                        lWriter.WriteStartElement("cell");
                        lWriter.WriteAttributeString("name", mColumns[i]);
                        lWriter.WriteString(lRow[i]);
                        lWriter.WriteEndElement();
                    }
                    lWriter.WriteEndElement();
                }
                lWriter.WriteEndElement();
            }
            return Write(".xml", Encoding.UTF8.GetString(lXml.ToArray()));
        }

        /// <summary>
        /// Writes the report as comma separated values (header line first) and returns the
        /// file's path.
        /// </summary>
        public string CreateCsvReport()
        {
            StringBuilder lCsv = new StringBuilder();
            lCsv.AppendLine(CsvLine(mColumns));
            foreach (string[] lRow in mRows)
            {
                lCsv.AppendLine(CsvLine(lRow));
            }
            return Write(".csv", lCsv.ToString());
        }

        private static string CsvLine(string[] aCells)
        {
            string[] lQuoted = new string[aCells.Length];
            for (int i = 0; i < aCells.Length; i++)
            {
                lQuoted[i] = aCells[i].IndexOfAny(new char[] { ',', '"', '\n' }) < 0 ? aCells[i] : "\"" + aCells[i].Replace("\"", "\"\"") + "\"";
            }
            return string.Join(",", lQuoted);
        }

        /// <summary>
        /// Writes aText to a file in the reports folder named after the title and the time.
        /// </summary>
        private string Write(string aExtension, string aText)
        {
            Directory.CreateDirectory(ReportFolder);
            string lName = mTitle;
            foreach (char lInvalid in Path.GetInvalidFileNameChars())
            {
                lName = lName.Replace(lInvalid, '_');
            }
            string lPath = Path.Combine(ReportFolder, lName + " " + DateTime.Now.ToString("yyyy-MM-dd HHmmss") + aExtension);
            File.WriteAllText(lPath, aText, Encoding.UTF8);
            return lPath;
        }
    }
}
