/*
 * Turns CSV text into a list of objects: ReadRows splits it into rows of cells, the header row is
 * matched once to public instance properties or fields of T, and each later row becomes a new T
 * filled column by column through Convert. Columns with no matching member are skipped in every
 * row, and a cell that fails to convert gives the member type's default instead of an error.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

/// <summary>
/// Reads the game's config CSVs: the first row names the columns, each further row becomes one T whose
/// properties or fields of the same names take the row's values.
/// </summary>
public static class CsvParser
{
    public static List<T> DoParseByFileContent<T>(string csvText) where T : new()
    {
        List<T> result = new List<T>();
        if (string.IsNullOrEmpty(csvText))
            return result;
        // A leading byte-order mark is removed so it does not become part of the first column
        // name.
        List<List<string>> rows = ReadRows(csvText.TrimStart('\uFEFF'));
        if (rows.Count == 0)
            return result;
        List<string> header = rows[0];
        MemberInfo[] members = new MemberInfo[header.Count];
        for (int c = 0; c < header.Count; c++)
        {
            string name = header[c].Trim();
            // Matching is case-sensitive and tries a property before a field; a header with no
            // match leaves null here, so that column is ignored in every row.
            members[c] = (MemberInfo)typeof(T).GetProperty(name, BindingFlags.Public | BindingFlags.Instance)
                ?? typeof(T).GetField(name, BindingFlags.Public | BindingFlags.Instance);
        }
        for (int r = 1; r < rows.Count; r++)
        {
            List<string> row = rows[r];
            if (row.Count == 1 && row[0].Trim().Length == 0)
                continue;
            T item = new T();
            // A short row leaves the later members at their defaults; cells beyond the header are
            // dropped.
            for (int c = 0; c < header.Count && c < row.Count; c++)
            {
                PropertyInfo p = members[c] as PropertyInfo;
                FieldInfo f = members[c] as FieldInfo;
                if (p != null && p.CanWrite)
                    p.SetValue(item, Convert(row[c], p.PropertyType));
                else if (f != null)
                    f.SetValue(item, Convert(row[c], f.FieldType));
            }
            result.Add(item);
        }
        return result;
    }

    static object Convert(string text, Type type)
    {
        text = text.Trim();
        if (type == typeof(string))
            return text;
        // An empty cell gives 0, false or another value-type default, or null for reference types;
        // strings were returned above, so an empty string cell stays an empty string.
        if (text.Length == 0)
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        try
        {
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(bool))
                return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
            // Invariant culture, so "1.5" reads as 1.5 whatever the device's locale.
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }

    // Splits the text into rows of cells: commas separate cells, quotes may hold commas, quotes ("")
    // and line breaks.
    static List<List<string>> ReadRows(string text)
    {
        List<List<string>> rows = new List<List<string>>();
        List<string> row = new List<string>();
        StringBuilder cell = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < text.Length; i++)
        {
            char ch = text[i];
            if (quoted)
            {
                if (ch == '"' && i + 1 < text.Length && text[i + 1] == '"')
                {
                    cell.Append('"');
                    i++;
                }
                else if (ch == '"')
                    quoted = false;
                else
                    cell.Append(ch);
            }
            else if (ch == '"')
                quoted = true;
            else if (ch == ',')
            {
                row.Add(cell.ToString());
                cell.Clear();
            }
            else if (ch == '\n' || ch == '\r')
            {
                // \r\n counts as one line break, and a lone \r also ends a row.
                if (ch == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                    i++;
                row.Add(cell.ToString());
                cell.Clear();
                rows.Add(row);
                row = new List<string>();
            }
            else
                cell.Append(ch);
        }
        // Keeps a last row that has no trailing line break; text ending in a break adds no empty
        // row.
        if (cell.Length > 0 || row.Count > 0)
        {
            row.Add(cell.ToString());
            rows.Add(row);
        }
        return rows;
    }
}
