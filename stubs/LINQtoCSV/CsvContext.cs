/*
 * REPLACEMENT for the LINQtoCSV package, which the package registry does not serve: a small
 * working CSV writer with only the members that MsWPF calls. Each public property of a text,
 * number or date type is a column; the first line holds the column names when asked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace LINQtoCSV
{
    public class CsvFileDescription
    {
        public char SeparatorChar { get; set; } = ',';

        public bool FirstLineHasColumnNames { get; set; } = true;
    }

    public class CsvContext
    {
        /// <summary>
        /// Writes the values to the file, one line a value, replacing the file.
        /// </summary>
        public void Write<T>(IEnumerable<T> values, string fileName, CsvFileDescription fileDescription)
        {
            PropertyInfo[] columns = typeof(T).GetProperties()
                .Where(p => p.CanRead && (p.PropertyType.IsValueType || p.PropertyType == typeof(string))).ToArray();
            string separator = fileDescription.SeparatorChar.ToString();
            using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                if (fileDescription.FirstLineHasColumnNames)
                {
                    writer.WriteLine(string.Join(separator, columns.Select(c => Quote(c.Name, fileDescription.SeparatorChar))));
                }
                foreach (T value in values)
                {
                    writer.WriteLine(string.Join(separator, columns.Select(c => Quote(Convert.ToString(c.GetValue(value)), fileDescription.SeparatorChar))));
                }
            }
        }

        /// <summary>
        /// A field holding the separator, a quote or a line break is put in quotes, with each
        /// quote doubled.
        /// </summary>
        private static string Quote(string field, char separator)
        {
            if (field == null) { return ""; }
            if (field.IndexOfAny(new[] { separator, '"', '\r', '\n' }) < 0) { return field; }
            return "\"" + field.Replace("\"", "\"\"") + "\"";
        }
    }
}
