using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SelnoRa.Model
{
    /// <summary>
    /// Reads a comma separated file: the first non-blank line gives the column headers, every
    /// later non-blank line a row. A field may be put in double quotes to hold commas; "" inside
    /// quotes is one quote. Rows are padded with empty fields to the number of headers.
    /// </summary>
    public class CsvReaderHelper
    {
        /// <summary>
        /// Reads the file aFileName.
        /// </summary>
        public CsvReaderHelper(string aFileName)
        {
            List<List<string>> rows = new List<List<string>>();
            Headers = new List<string>();
            foreach (string line in File.ReadAllLines(aFileName))
            {
                if (line.Trim().Length == 0)
                    continue;
                List<string> fields = SplitLine(line);
                if (Headers.Count == 0)
                {
                    Headers = fields;
                    continue;
                }
                while (fields.Count < Headers.Count)
                    fields.Add(String.Empty);
                rows.Add(fields);
            }
            Data = rows.ToArray();
        }

        /// <summary>
        /// The rows under the headers.
        /// </summary>
        public List<string>[] Data { get; private set; }

        /// <summary>
        /// The column headers, trimmed.
        /// </summary>
        public List<string> Headers { get; private set; }

        /// <summary>
        /// Splits one line into its trimmed fields.
        /// </summary>
        internal static List<string> SplitLine(string aLine)
        {
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < aLine.Length; i++)
            {
                char c = aLine[i];
                if (c == '"' && quoted && i + 1 < aLine.Length && aLine[i + 1] == '"')
                {
                    field.Append('"');
                    i++;
                }
                else if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (c == ',' && !quoted)
                {
                    fields.Add(field.ToString().Trim());
                    field.Clear();
                }
                else
                {
                    field.Append(c);
                }
            }
            fields.Add(field.ToString().Trim());
            return fields;
        }
    }
}
