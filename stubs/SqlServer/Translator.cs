/*
 * Imitates SQL Server by splitting T-SQL batches into tokens and rewriting each statement as
 * PostgreSQL text, so results follow PostgreSQL wherever this rewrite does not cover a difference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    enum Kind { Word, Quoted, String, Number, Variable, Punct, Space }

    class Token
    {
        public Kind Kind;
        public string Text;

        public Token(Kind kind, string text)
        {
            Kind = kind;
            Text = text;
        }

        public bool Is(string word)
        {
            return Kind == Kind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        }

        public override string ToString()
        {
            switch (Kind)
            {
                case Kind.Quoted: return "[" + Text + "]";
                case Kind.Space: return " ";
                default: return Text;
            }
        }
    }

    /// <summary>
    /// Splits T-SQL into tokens; comments become spaces, N'..' becomes '..', [x] a quoted name.
    /// </summary>
    static class Lexer
    {
        public static List<Token> Tokenize(string sql)
        {
            List<Token> tokens = new List<Token>();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < sql.Length && char.IsWhiteSpace(sql[i])) i++;
                    tokens.Add(new Token(Kind.Space, " "));
                }
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    tokens.Add(new Token(Kind.Space, " "));
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? sql.Length : end + 2;
                    tokens.Add(new Token(Kind.Space, " "));
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    StringBuilder sb = new StringBuilder("'");
                    i++;
                    while (i < sql.Length)
                    {
                        if (sql[i] == '\'' && i + 1 < sql.Length && sql[i + 1] == '\'') { sb.Append("''"); i += 2; }
                        else if (sql[i] == '\'') { i++; break; }
                        else sb.Append(sql[i++]);
                    }
                    tokens.Add(new Token(Kind.String, sb.Append('\'').ToString()));
                }
                else if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    // A bracketed name ends at the first ] here, unlike SQL Server, where ]]
                    // inside brackets stands for one ] that is part of the name.
                    int end = sql.IndexOf(close, i + 1);
                    if (end < 0) end = sql.Length;
                    tokens.Add(new Token(Kind.Quoted, sql.Substring(i + 1, end - i - 1)));
                    i = end + 1;
                }
                else if (c == '@')
                {
                    i++;
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@')) i++;
                    tokens.Add(new Token(Kind.Variable, sql.Substring(start, i - start).ToLowerInvariant()));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < sql.Length && char.IsDigit(sql[i + 1])))
                {
                    while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    tokens.Add(new Token(Kind.Number, sql.Substring(start, i - start)));
                }
                else if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '$')) i++;
                    tokens.Add(new Token(Kind.Word, sql.Substring(start, i - start)));
                }
                else
                {
                    string two = i + 1 < sql.Length ? sql.Substring(i, 2) : string.Empty;
                    if (two == "<=" || two == ">=" || two == "<>" || two == "!=") i += 2; else i++;
                    tokens.Add(new Token(Kind.Punct, sql.Substring(start, i - start)));
                }
            }
            return tokens;
        }

        /// <summary>
        /// The statements of a batch: split at ';', and where T-SQL starts a new statement without one
        /// (declare, set @x, exec, and a select after a declare or set).
        /// </summary>
        public static List<List<Token>> Statements(List<Token> tokens)
        {
            List<List<Token>> statements = new List<List<Token>>();
            List<Token> current = new List<Token>();
            int depth = 0;
            for (int i = 0; i < tokens.Count; i++)
            {
                Token t = tokens[i];
                if (t.Text == "(") depth++;
                if (t.Text == ")") depth--;
                if (depth == 0 && t.Kind == Kind.Punct && t.Text == ";")
                {
                    statements.Add(current);
                    current = new List<Token>();
                    continue;
                }
                Token first = current.FirstOrDefault(x => x.Kind != Kind.Space);
                if (depth == 0 && first != null && t.Kind == Kind.Word)
                {
                    bool starts = t.Is("declare") || t.Is("exec") || t.Is("execute")
                        || (t.Is("set") && Next(tokens, i) != null && Next(tokens, i).Kind == Kind.Variable && !first.Is("update"))
                        || (t.Is("select") && (first.Is("declare") || first.Is("set")))
                        || ((t.Is("insert") || t.Is("update") || t.Is("delete")) && !first.Is("create"));
                    if (starts)
                    {
                        statements.Add(current);
                        current = new List<Token>();
                    }
                }
                current.Add(t);
            }
            statements.Add(current);
            return statements.Where(s => s.Any(x => x.Kind != Kind.Space)).ToList();
        }

        public static Token Next(List<Token> tokens, int i)
        {
            for (int j = i + 1; j < tokens.Count; j++)
                if (tokens[j].Kind != Kind.Space) return tokens[j];
            return null;
        }

        /// <summary>
        /// Splits a token range at its top-level commas.
        /// </summary>
        public static List<List<Token>> SplitCommas(List<Token> tokens)
        {
            List<List<Token>> parts = new List<List<Token>> { new List<Token>() };
            int depth = 0;
            foreach (Token t in tokens)
            {
                if (t.Text == "(") depth++;
                if (t.Text == ")") depth--;
                if (depth == 0 && t.Kind == Kind.Punct && t.Text == ",") parts.Add(new List<Token>());
                else parts[parts.Count - 1].Add(t);
            }
            return parts;
        }

        public static int Matching(List<Token> tokens, int open)
        {
            int depth = 0;
            for (int i = open; i < tokens.Count; i++)
            {
                if (tokens[i].Text == "(") depth++;
                if (tokens[i].Text == ")" && --depth == 0) return i;
            }
            throw new SqlError("Niezamknięty nawias");
        }

        public static string Text(IEnumerable<Token> tokens)
        {
            return string.Concat(tokens.Select(t => t.ToString())).Trim();
        }
    }

    /// <summary>
    /// Rewrites one T-SQL statement as PostgreSQL: brackets, TOP, isnull, getdate, len, dateadd, convert, SQL
    /// Server's types, COUNT as int, round on numeric, LIKE without case, and the program's own functions inlined
    /// (as SQL Server inlines them). Variables stay @name: Npgsql binds them.
    /// </summary>
    class Translator
    {
        private readonly Routines routines;
        private readonly Dictionary<string, string> substitutions;
        public readonly HashSet<string> Variables = new HashSet<string>();

        public Translator(Routines routines, Dictionary<string, string> substitutions = null)
        {
            this.routines = routines;
            this.substitutions = substitutions ?? new Dictionary<string, string>();
        }

        public string Translate(List<Token> tokens)
        {
            StringBuilder sb = new StringBuilder();
            Emit(tokens, 0, tokens.Count, sb);
            return sb.ToString().Trim();
        }

        private string Emit(List<Token> tokens)
        {
            StringBuilder sb = new StringBuilder();
            Emit(tokens, 0, tokens.Count, sb);
            return sb.ToString().Trim();
        }

        private void Emit(List<Token> tokens, int start, int end, StringBuilder sb)
        {
            string limit = null;
            for (int i = start; i < end; i++)
            {
                Token t = tokens[i];
                switch (t.Kind)
                {
                    case Kind.Space:
                        sb.Append(' ');
                        break;
                    case Kind.Variable:
                        string value;
                        if (substitutions.TryGetValue(t.Text, out value)) sb.Append(value);
                        else
                        {
                            Variables.Add(t.Text);
                            sb.Append('@').Append(t.Text.TrimStart('@'));
                        }
                        break;
                    case Kind.Punct:
                        if (t.Text == "(")
                        {
                            int close = Lexer.Matching(tokens, i);
                            sb.Append('(');
                            Emit(tokens, i + 1, close, sb);
                            sb.Append(')');
                            i = close;
                        }
                        else sb.Append(t.Text);
                        break;
                    case Kind.Word:
                    case Kind.Quoted:
                        i = EmitName(tokens, i, end, sb, ref limit);
                        break;
                    default:
                        sb.Append(t.Text);
                        break;
                }
            }
            if (limit != null) sb.Append(" limit ").Append(limit);
        }

        private static readonly Dictionary<string, string> Types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "datetime", "timestamp" }, { "datetime2", "timestamp" }, { "smalldatetime", "timestamp" },
            { "nvarchar", "varchar" }, { "nchar", "char" }, { "ntext", "text" }, { "tinyint", "smallint" },
            { "bit", "smallint" }, { "money", "numeric(19,4)" }, { "float", "double precision" },
            { "uniqueidentifier", "uuid" }, { "like", "ilike" }, { "clustered", "" }, { "nonclustered", "" }
        };

        private int EmitName(List<Token> tokens, int i, int end, StringBuilder sb, ref string limit)
        {
            Token t = tokens[i];
            if (t.Is("select"))
            {
                sb.Append("select");
                int j = i;
                Token n = Lexer.Next(tokens, j);
                if (n != null && (n.Is("distinct") || n.Is("all")))
                {
                    j = tokens.IndexOf(n, j + 1);
                    sb.Append(' ').Append(n.Text);
                    n = Lexer.Next(tokens, j);
                }
                if (n != null && n.Is("top"))
                {
                    j = tokens.IndexOf(n, j + 1);
                    Token count = Lexer.Next(tokens, j);
                    j = tokens.IndexOf(count, j + 1);
                    if (count.Text == "(")
                    {
                        int closeTop = Lexer.Matching(tokens, j);
                        limit = Emit(tokens.GetRange(j, closeTop - j + 1));
                        j = closeTop;
                    }
                    else limit = count.Text;
                }
                return j;
            }

            // a name, possibly schema.name
            List<string> parts = new List<string> { t.Text };
            int k = i;
            while (k + 2 < end && tokens[k + 1].Text == "." && (tokens[k + 2].Kind == Kind.Word || tokens[k + 2].Kind == Kind.Quoted))
            {
                parts.Add(tokens[k + 2].Text);
                k += 2;
            }
            string name = string.Join(".", parts).ToLowerInvariant();
            Token after = Lexer.Next(tokens, k);
            int open = after != null && after.Text == "(" ? tokens.IndexOf(after, k + 1) : -1;

            if (open < 0 || t.Kind == Kind.Quoted)
            {
                string type;
                if (parts.Count == 1 && t.Kind == Kind.Word && Types.TryGetValue(t.Text, out type))
                    sb.Append(type);
                else sb.Append(string.Join(".", parts.Select(Identifier)));
                return k;
            }

            int close = Lexer.Matching(tokens, open);
            List<Token> inner = tokens.GetRange(open + 1, close - open - 1);
            List<List<Token>> args = Lexer.SplitCommas(inner);
            Routine routine = routines.Find(name);
            if (routine != null && routine.Kind != 'P')
            {
                Dictionary<string, string> map = new Dictionary<string, string>();
                for (int a = 0; a < routine.Parameters.Count; a++)
                    map[routine.Parameters[a]] = a < args.Count ? "(" + Emit(args[a]) + ")" : "null";
                Translator body = new Translator(routines, map);
                sb.Append('(').Append(body.Translate(Lexer.Tokenize(routine.Body))).Append(')');
                foreach (string v in body.Variables) Variables.Add(v);
                if (routine.Kind == 'T')
                {
                    Token alias = Lexer.Next(tokens, close);
                    if (alias == null || (alias.Kind != Kind.Word && alias.Kind != Kind.Quoted) || alias.Is("where") || alias.Is("join") || alias.Is("order") || alias.Is("group"))
                        sb.Append(" as ").Append(parts[parts.Count - 1].ToLowerInvariant());
                }
                return close;
            }

            switch (parts.Count == 1 ? name : string.Empty)
            {
                case "isnull":
                    sb.Append("coalesce(").Append(Emit(inner)).Append(')');
                    break;
                case "getdate":
                    // In PostgreSQL, localtimestamp keeps the start time of the current
                    // transaction, while SQL Server's getdate gives the time of each call.
                    sb.Append("localtimestamp");
                    break;
                case "len":
                    // PostgreSQL's length counts the trailing spaces of a varchar, which SQL
                    // Server's LEN leaves out.
                    sb.Append("length(").Append(Emit(inner)).Append(')');
                    break;
                case "count":
                    sb.Append("cast(count(").Append(Emit(inner)).Append(") as int)");
                    break;
                case "round":
                    // A third argument of round is ignored here, while in SQL Server a nonzero
                    // third argument truncates instead of rounding.
                    sb.Append("round(cast(").Append(Emit(args[0])).Append(" as numeric), ").Append(Emit(args[1])).Append(')');
                    break;
                case "convert":
                    // The style argument of convert is dropped, so date and number formats that
                    // SQL Server chooses by style are not applied.
                    sb.Append("cast(").Append(Emit(args[1])).Append(" as ").Append(Emit(args[0])).Append(')');
                    break;
                case "dateadd":
                    string unit = Lexer.Text(args[0]).ToLowerInvariant();
                    // Only these abbreviations are mapped; other SQL Server date parts such as hh,
                    // mi or qq go into the interval text unchanged.
                    unit = unit == "dd" || unit == "d" ? "day" : unit == "mm" || unit == "m" ? "month" : unit == "yy" || unit == "yyyy" ? "year" : unit;
                    sb.Append("(cast(").Append(Emit(args[2])).Append(" as timestamp) + (").Append(Emit(args[1])).Append(") * interval '1 ").Append(unit).Append("')");
                    break;
                case "identity":
                    sb.Append("generated by default as identity");
                    if (args.Count == 2) sb.Append(" (start with ").Append(Emit(args[0])).Append(" increment by ").Append(Emit(args[1])).Append(')');
                    break;
                case "nvarchar":
                case "varchar":
                    sb.Append(Lexer.Text(inner).Equals("max", StringComparison.OrdinalIgnoreCase) ? "text" : "varchar(" + Emit(inner) + ")");
                    break;
                default:
                    string mapped;
                    sb.Append(parts.Count == 1 && Types.TryGetValue(name, out mapped) ? mapped : string.Join(".", parts.Select(Identifier)));
                    sb.Append('(').Append(Emit(inner)).Append(')');
                    break;
            }
            return close;
        }

        private static string Identifier(string part)
        {
            return part.All(c => char.IsLetterOrDigit(c) || c == '_') ? part : "\"" + part.Replace("\"", "\"\"") + "\"";
        }
    }
}
