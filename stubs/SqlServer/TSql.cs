// Stands in for SQL Server: rewrites the T-SQL that LINQ to SQL and the code's own ExecuteCommand
// send into PostgreSQL. Only what the project's queries are seen to need:
// [Name] -> "name" (the schema is created unquoted, so lower case), SELECT TOP (n) -> LIMIT n,
// CONVERT(Type, expr) -> CAST(expr AS pgtype), LEN( -> LENGTH(, GETDATE() -> LOCALTIMESTAMP.
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer
{
    public static class TSql
    {
        public static string ToPostgreSql(string sql)
        {
            sql = QuoteNames(sql);
            sql = RewriteTop(sql);
            sql = RewriteConvert(sql);
            sql = Regex.Replace(sql, @"\bLEN\(", "LENGTH(", RegexOptions.IgnoreCase);
            // LOCALTIMESTAMP in PostgreSQL keeps the time at which the current transaction
            // started, whereas SQL Server's GETDATE reads the clock again for each statement.
            sql = Regex.Replace(sql, @"\bGETDATE\(\)", "LOCALTIMESTAMP", RegexOptions.IgnoreCase);
            return sql;
        }

        /// <summary>[Name] becomes "name"; string literals stay as they are.</summary>
        private static string QuoteNames(string sql)
        {
            var sb = new StringBuilder(sql.Length);
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'')
                {
                    int end = SkipLiteral(sql, i);
                    sb.Append(sql, i, end - i);
                    i = end - 1;
                }
                else if (c == '[')
                {
                    int end = sql.IndexOf(']', i);
                    sb.Append('"').Append(sql.Substring(i + 1, end - i - 1).ToLowerInvariant()).Append('"');
                    i = end;
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>The index just after the string literal that starts at start.</summary>
        private static int SkipLiteral(string sql, int start)
        {
            int i = start + 1;
            while (i < sql.Length)
            {
                if (sql[i] == '\'')
                {
                    if (i + 1 < sql.Length && sql[i + 1] == '\'') { i += 2; continue; }
                    return i + 1;
                }
                i++;
            }
            return i;
        }

        /// <summary>The index of the ')' that closes the group that position from is in, or the end.</summary>
        private static int GroupEnd(string sql, int from, bool stopAtComma)
        {
            int depth = 0;
            for (int i = from; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'') { i = SkipLiteral(sql, i) - 1; }
                else if (c == '(') depth++;
                else if (c == ')') { if (depth == 0) return i; depth--; }
                else if (c == ',' && depth == 0 && stopAtComma) return i;
            }
            return sql.Length;
        }

        private static readonly Regex Top = new Regex(@"\bSELECT\s+TOP\s*(?:\(\s*(@?\w+)\s*\)|(\d+))\s*", RegexOptions.IgnoreCase);

        private static string RewriteTop(string sql)
        {
            MatchCollection matches = Top.Matches(sql);
            for (int m = matches.Count - 1; m >= 0; m--)
            {
                Match match = matches[m];
                string count = match.Groups[1].Success ? match.Groups[1].Value : match.Groups[2].Value;
                int end = GroupEnd(sql, match.Index + match.Length, false);
                sql = sql.Substring(0, match.Index) + "SELECT " + sql.Substring(match.Index + match.Length, end - match.Index - match.Length)
                    + " LIMIT " + count + sql.Substring(end);
            }
            return sql;
        }

        private static readonly Regex Convert = new Regex(@"\bCONVERT\(\s*(\w+)\s*(\([^)]*\))?\s*,", RegexOptions.IgnoreCase);

        private static string RewriteConvert(string sql)
        {
            MatchCollection matches = Convert.Matches(sql);
            for (int m = matches.Count - 1; m >= 0; m--)
            {
                Match match = matches[m];
                int start = match.Index + match.Length;
                int exprEnd = GroupEnd(sql, start, true);
                int end = GroupEnd(sql, start, false);
                // Only the text before the first top-level comma is kept, so a third CONVERT
                // argument, the style, is dropped in this stub, while SQL Server uses it to format
                // dates and numbers.
                string expr = sql.Substring(start, exprEnd - start).Trim();
                sql = sql.Substring(0, match.Index) + "CAST(" + expr + " AS " + PgType(match.Groups[1].Value, match.Groups[2].Value) + ")"
                    + sql.Substring(end + 1);
            }
            return sql;
        }

        private static string PgType(string name, string size)
        {
            switch (name.ToLowerInvariant())
            {
                case "nvarchar": case "varchar": case "nchar": case "char": case "ntext": case "text": return "varchar";
                case "int": return "integer";
                case "bigint": return "bigint";
                case "smallint": case "tinyint": return "smallint";
                case "bit": return "boolean";
                case "decimal": case "numeric": return "numeric" + size;
                case "money": return "numeric(19,4)";
                case "float": return "double precision";
                case "real": return "real";
                case "date": return "date";
                case "datetime": case "datetime2": case "smalldatetime": return "timestamp";
                case "uniqueidentifier": return "uuid";
                // A type missing from this list throws NotSupportedException in this stub, where
                // SQL Server carries out any conversion it supports.
                default: throw new NotSupportedException("CONVERT to " + name);
            }
        }
    }
}
