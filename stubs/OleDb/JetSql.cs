// Stand-in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0): the code's SQL runs on SQLite
// files through Mono.Data.Sqlite. This helper turns a Jet connection string into a SQLite one and
// translates the only Jet syntax the code uses: #date# literals and DELETE FROM table alias.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        // The file named by "Data Source=" (backslashes made '/'); every other keyword is ignored.
        internal static string FileOf(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    return part.Substring(eq + 1).Trim().Replace('\\', '/');
            }
            throw new ArgumentException("No Data Source in the connection string.");
        }

        // Like Jet, opening a missing file fails; a busy file is waited for.
        internal static string SqliteConnectionString(string connectionString)
        {
            return "Data Source=" + FileOf(connectionString) + ";FailIfMissing=True;Default Timeout=30";
        }

        static readonly Regex DeleteWithAlias = new Regex(
            @"^\s*DELETE\s+FROM\s+(\S+)\s+(?!WHERE\b)(\w+)\s+WHERE\s+(.*?)[\s;]*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        internal static string Translate(string sql)
        {
            // #date# (written in the current culture) -> 'yyyy-MM-dd HH:mm:ss', the stored form.
            // Text in '...' and names in [...] are copied unchanged.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                int end = -1;
                if (c == '\'')
                {
                    end = sql.IndexOf('\'', i + 1);
                    while (end > 0 && end + 1 < sql.Length && sql[end + 1] == '\'')   // '' inside text
                        end = sql.IndexOf('\'', end + 2);
                    if (end < 0) end = sql.Length - 1;
                }
                else if (c == '[')
                {
                    end = sql.IndexOf(']', i + 1);
                    if (end < 0) end = sql.Length - 1;
                }
                else if (c == '#')
                {
                    int close = sql.IndexOf('#', i + 1);
                    DateTime date;
                    if (close > 0 && (DateTime.TryParse(sql.Substring(i + 1, close - i - 1), CultureInfo.CurrentCulture, DateTimeStyles.None, out date)
                        || DateTime.TryParse(sql.Substring(i + 1, close - i - 1), CultureInfo.InvariantCulture, DateTimeStyles.None, out date)))
                    {
                        sb.Append('\'').Append(date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).Append('\'');
                        i = close;
                        continue;
                    }
                }
                if (end < 0)
                    sb.Append(c);
                else
                {
                    sb.Append(sql, i, end - i + 1);
                    i = end;
                }
            }
            sql = sb.ToString();

            // DELETE FROM T A WHERE cond -> DELETE FROM T WHERE rowid IN (SELECT A.rowid FROM T A WHERE cond)
            Match m = DeleteWithAlias.Match(sql);
            if (m.Success)
                sql = string.Format("DELETE FROM {0} WHERE rowid IN (SELECT {1}.rowid FROM {0} {1} WHERE {2})",
                                    m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value);
            return sql;
        }
    }
}
