// Stand-in for SQL Server: rewrites the T-SQL that the dashboard sends into MariaDB's dialect
// (the server runs with sql_mode=MSSQL). Only the forms the program uses are handled.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

public static class Translator
{
    static readonly Regex UsDate = new(@"^(\d{1,2})/(\d{1,2})/(\d{4})(?:\s+(\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:\.(\d{1,7}))?)?\s*([AaPp][Mm])?)?$");
    static readonly Regex Token = new(@"\s+|[Nn]?'(?:[^']|'')*'|\[[^\]]*\]|`[^`]*`|""[^""]*""|--[^\n]*|@@?\w+|[A-Za-z_][\w$#]*|\d+(?:\.\d+)?|.", RegexOptions.Singleline);

    // A US date string ("12/14/2026 5:03:07 PM") as SQL Server reads it, else null.
    public static string? UsDateToIso(string s)
    {
        var m = UsDate.Match(s.Trim());
        if (!m.Success) return null;
        int month = int.Parse(m.Groups[1].Value), day = int.Parse(m.Groups[2].Value), year = int.Parse(m.Groups[3].Value);
        if (month < 1 || month > 12 || day < 1 || day > DateTime.DaysInMonth(year, month)) return null;
        if (!m.Groups[4].Success) return $"{year:D4}-{month:D2}-{day:D2}";
        int hour = int.Parse(m.Groups[4].Value), minute = int.Parse(m.Groups[5].Value);
        int second = m.Groups[6].Success ? int.Parse(m.Groups[6].Value) : 0;
        if (m.Groups[8].Success)
        {
            bool pm = char.ToUpperInvariant(m.Groups[8].Value[0]) == 'P';
            if (hour == 12) hour = 0;
            if (pm) hour += 12;
        }
        string frac = m.Groups[7].Success ? "." + m.Groups[7].Value : "";
        return $"{year:D4}-{month:D2}-{day:D2} {hour:D2}:{minute:D2}:{second:D2}{frac}";
    }

    static readonly HashSet<string> Types = new(StringComparer.OrdinalIgnoreCase) { "int", "bigint", "smallint", "tinyint", "bit", "float", "real", "decimal", "numeric", "money", "datetime", "date", "nvarchar", "varchar", "nchar", "char", "ntext", "text" };

    static List<string> Tokenize(string sql) => Token.Matches(sql).Select(m => m.Value).ToList();

    static bool Is(string t, string word) => string.Equals(t, word, StringComparison.OrdinalIgnoreCase);

    static int NextCode(List<string> t, int i)
    {
        for (int j = i + 1; j < t.Count; j++)
            if (!string.IsNullOrWhiteSpace(t[j]) && !t[j].StartsWith("--")) return j;
        return -1;
    }

    // The index of the ")" that closes the "(" at open.
    static int Close(List<string> t, int open)
    {
        int depth = 0;
        for (int j = open; j < t.Count; j++)
        {
            if (t[j] == "(") depth++;
            else if (t[j] == ")" && --depth == 0) return j;
        }
        return t.Count - 1;
    }

    // The comma-separated arguments of the call whose "(" is at open.
    static List<string> Args(List<string> t, int open, int close)
    {
        var args = new List<string>();
        var cur = new StringBuilder();
        int depth = 0;
        for (int j = open + 1; j < close; j++)
        {
            if (t[j] == "(") depth++;
            if (t[j] == ")") depth--;
            if (t[j] == "," && depth == 0) { args.Add(cur.ToString()); cur.Clear(); continue; }
            cur.Append(t[j]);
        }
        args.Add(cur.ToString());
        return args;
    }

    static string Unit(string u) => u.Trim().ToLowerInvariant() switch
    {
        "mi" or "n" or "minute" => "MINUTE",
        "hh" or "hour" => "HOUR",
        "ss" or "s" or "second" => "SECOND",
        "dd" or "d" or "day" => "DAY",
        "wk" or "ww" or "week" => "WEEK",
        "mm" or "m" or "month" => "MONTH",
        "yy" or "yyyy" or "year" => "YEAR",
        var x => x.ToUpperInvariant()
    };

    public static string Translate(string sql)
    {
        var t = Tokenize(sql);
        bool ddl = t.Count > 0 && t.FirstOrDefault(x => !string.IsNullOrWhiteSpace(x)) is string first && (Is(first, "CREATE") || Is(first, "ALTER"));
        var output = new StringBuilder();
        // Pending LIMITs: the paren depth of the SELECT that had a TOP, and its count.
        var limits = new Stack<(int depth, string count)>();
        int depthNow = 0;
        void FlushLimits(int depth)
        {
            while (limits.Count > 0 && limits.Peek().depth >= depth)
                output.Append(" LIMIT ").Append(limits.Pop().count).Append(' ');
        }
        for (int i = 0; i < t.Count; i++)
        {
            string tok = t[i];
            if (tok.StartsWith('['))
                tok = Types.Contains(tok[1..^1]) ? tok[1..^1] : "`" + tok[1..^1] + "`";
            string bare = tok.Trim('`');
            int next = NextCode(t, i);
            // dbo. prefix
            if (Is(bare, "dbo") && next >= 0 && t[next] == ".") { i = next; continue; }
            if (tok == "(") { depthNow++; output.Append(tok); continue; }
            if (tok == ")") { FlushLimits(depthNow); depthNow--; output.Append(tok); continue; }
            if (tok == ";" ) { FlushLimits(0); output.Append(tok); continue; }
            if (Is(tok, "UNION")) { FlushLimits(depthNow); output.Append(tok); continue; }
            if (Is(tok, "ON") && next >= 0 && Is(t[next].Trim('[', ']'), "PRIMARY") && t[next].StartsWith('[')) { i = next; continue; }
            if (Is(tok, "SELECT") && next >= 0 && Is(t[next], "TOP"))
            {
                int n = NextCode(t, next);
                string count = t[n];
                if (count == "(") { int c = Close(t, n); count = string.Concat(t.GetRange(n + 1, c - n - 1)); n = c; }
                limits.Push((depthNow, count));
                output.Append(tok);
                i = n;
                continue;
            }
            if (tok.StartsWith('\'') || tok.StartsWith("N'") || tok.StartsWith("n'"))
            {
                string body = tok[(tok.IndexOf('\'') + 1)..^1];
                string? iso = UsDateToIso(body.Replace("''", "'"));
                output.Append(iso != null ? "'" + iso + "'" : tok);
                continue;
            }
            bool call = next >= 0 && t[next] == "(";
            if (call && Is(tok, "GETDATE")) { output.Append("NOW(3)"); i = Close(t, next); continue; }
            // ISNUMERIC here accepts only plain signed decimals; SQL Server also gives 1 for forms
            // such as currency signs and exponents.
            if (call && (Is(tok, "DATEADD") || Is(tok, "DATEDIFF") || Is(tok, "ISNUMERIC") || Is(tok, "CONVERT")))
            {
                // CONVERT honors only style 121; any other style is dropped and the call becomes a
                // plain CAST, unlike SQL Server.
                int close = Close(t, next);
                var a = Args(t, next, close).Select(x => Translate(x)).ToList();
                i = close;
                if (Is(tok, "DATEADD")) output.Append($"DATE_ADD({a[2]}, INTERVAL ({a[1]}) {Unit(a[0])})");
                else if (Is(tok, "DATEDIFF")) output.Append($"TIMESTAMPDIFF({Unit(a[0])}, {a[1]}, {a[2]})");
                else if (Is(tok, "ISNUMERIC")) output.Append($"(COALESCE(CAST({a[0]} AS CHAR) REGEXP '^ *[-+]?([0-9]+[.]?[0-9]*|[.][0-9]+) *$', 0))");
                else if (a.Count == 3 && a[2].Trim() == "121") output.Append($"LEFT(DATE_FORMAT({a[1]}, '%Y-%m-%d %H:%i:%s.%f'), 23)");
                else output.Append($"CAST({a[1]} AS {CastType(a[0])})");
                continue;
            }
            // IDENTITY always becomes an AUTO_INCREMENT primary key with seed and increment
            // ignored, where SQL Server honors them and adds no key.
            if (Is(bare, "IDENTITY"))
            {
                output.Append("AUTO_INCREMENT PRIMARY KEY");
                if (call) i = Close(t, next);
                continue;
            }
            if (ddl && Is(bare, "datetime")) { output.Append("DATETIME(3)"); continue; }
            if (ddl && (Is(bare, "nvarchar") || Is(bare, "varchar")) && call && Is(t[NextCode(t, next)], "max"))
            { output.Append("LONGTEXT"); i = Close(t, next); continue; }
            output.Append(tok);
        }
        FlushLimits(0);
        return output.ToString();
    }

    static string CastType(string type)
    {
        string ty = type.Trim().ToLowerInvariant();
        if (ty.StartsWith("int") || ty.StartsWith("bigint") || ty.StartsWith("smallint")) return "SIGNED";
        if (ty.StartsWith("float") || ty.StartsWith("real")) return "DOUBLE";
        if (ty.StartsWith("datetime")) return "DATETIME(3)";
        if (ty.StartsWith("date")) return "DATE";
        if (ty.StartsWith("decimal") || ty.StartsWith("numeric")) return type.Trim();
        // Any other type, varchar(n) included, becomes CHAR with no length, so values are not cut
        // to n as SQL Server does.
        return "CHAR";
    }

    // Splits a script into its batches at lines that hold only GO.
    public static IEnumerable<string> Batches(string script) =>
        Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase).Where(b => !string.IsNullOrWhiteSpace(b));
}
