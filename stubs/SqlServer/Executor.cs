/*
 * Runs T-SQL on PostgreSQL through a small translation instead of SQL Server's own engine. A batch
 * is split into statements, and each statement is dispatched by its first word. Procedures and
 * functions are kept as text in a PostgreSQL table and looked up by lowercased name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    /// <summary>
    /// An error the client receives as a SQL Server error (SqlException).
    /// </summary>
    class SqlError : Exception
    {
        public SqlError(string message) : base(message) { }
    }

    class ResultSet
    {
        public string[] Names;
        public string[] Types;
        public List<object[]> Rows = new List<object[]>();
    }

    /// <summary>
    /// Where a statement's results go: its rows, then its row count.
    /// </summary>
    interface IResults
    {
        void Rows(ResultSet rows);
        void Done(long count, bool select);
    }

    class Routine
    {
        public string Name;
        public char Kind; // P procedure, F scalar function, T table function
        public List<string> Parameters = new List<string>();
        public string Body;
    }

    /// <summary>
    /// The procedures and functions created through the stand-in, kept in PostgreSQL as their T-SQL text and run
    /// (procedures) or inlined (functions) by the translator.
    /// </summary>
    class Routines
    {
        private readonly Dictionary<string, Routine> known = new Dictionary<string, Routine>();

        public Routines(NpgsqlConnection pg)
        {
            new NpgsqlCommand("create table if not exists stub_routines (name text primary key, kind char(1), params text, body text)", pg).ExecuteNonQuery();
            using (NpgsqlDataReader r = new NpgsqlCommand("select name, kind, params, body from stub_routines", pg).ExecuteReader())
                while (r.Read())
                    Add(new Routine { Name = r.GetString(0), Kind = r.GetString(1)[0], Parameters = r.GetString(2).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList(), Body = r.GetString(3) });
        }

        private void Add(Routine routine)
        {
            lock (known) known[routine.Name] = routine;
        }

        public Routine Find(string name)
        {
            Routine routine;
            lock (known) return known.TryGetValue(name.ToLowerInvariant(), out routine) ? routine : null;
        }

        /// <summary>
        /// CREATE PROCEDURE name @a type, ... AS body | CREATE FUNCTION name(@a type, ...) RETURNS type|TABLE AS [BEGIN] RETURN expr [END]
        /// </summary>
        public void Create(List<Token> statement, NpgsqlConnection pg)
        {
            List<Token> w = statement.Where(t => t.Kind != Kind.Space).ToList();
            Routine routine = new Routine { Kind = w[1].Is("function") ? 'F' : 'P' };
            int i = 2;
            List<string> name = new List<string> { w[i].Text };
            while (w[i + 1].Text == ".") { name.Add(w[i + 2].Text); i += 2; }
            routine.Name = string.Join(".", name).ToLowerInvariant();
            int depth = 0;
            for (i++; i < w.Count && !(depth == 0 && (w[i].Is("as") || w[i].Is("returns"))); i++)
            {
                if (w[i].Text == "(") depth++;
                if (w[i].Text == ")") depth--;
                if (w[i].Kind == Kind.Variable && (w[i - 1].Text == "," || w[i - 1].Text == "(" || routine.Parameters.Count == 0)) routine.Parameters.Add(w[i].Text);
            }
            if (w[i].Is("returns"))
            {
                if (w[i + 1].Is("table")) routine.Kind = 'T';
                while (!w[i].Is("as")) i++;
            }
            List<Token> body = w.Skip(i + 1).ToList();
            if (body.Count > 1 && body[0].Is("begin") && body[body.Count - 1].Is("end")) body = body.GetRange(1, body.Count - 2);
            if (routine.Kind != 'P')
            {
                if (body[0].Is("return")) body.RemoveAt(0);
                if (routine.Kind == 'T' && body[0].Text == "(" && Lexer.Matching(body, 0) == body.Count - 1) body = body.GetRange(1, body.Count - 2);
            }
            // the body's own text, spaces kept where the script had them
            int first = statement.IndexOf(body[0]), last = statement.LastIndexOf(body[body.Count - 1]);
            routine.Body = Lexer.Text(statement.GetRange(first, last - first + 1));

            // Creating a routine under a name that already exists silently replaces it, whereas
            // SQL Server reports that the object already exists unless CREATE OR ALTER is used.
            NpgsqlCommand save = new NpgsqlCommand("delete from stub_routines where name = @n; insert into stub_routines values (@n, @k, @p, @b)", pg);
            save.Parameters.AddWithValue("n", routine.Name);
            save.Parameters.AddWithValue("k", routine.Kind.ToString());
            save.Parameters.AddWithValue("p", string.Join(",", routine.Parameters));
            save.Parameters.AddWithValue("b", routine.Body);
            save.ExecuteNonQuery();
            Add(routine);
        }
    }

    /// <summary>
    /// Runs a T-SQL batch statement by statement on PostgreSQL. Variables (parameters, DECLARE, SET) live in a
    /// scope; EXEC runs a procedure's body in a scope of its own.
    /// </summary>
    class Executor
    {
        private readonly NpgsqlConnection pg;
        private readonly Routines routines;

        public Executor(NpgsqlConnection pg, Routines routines)
        {
            this.pg = pg;
            this.routines = routines;
        }

        public void Run(string sql, Dictionary<string, object> scope, IResults results)
        {
            List<Token> tokens = Lexer.Tokenize(sql);
            List<Token> w = tokens.Where(t => t.Kind != Kind.Space).Take(2).ToList();
            // CREATE PROCEDURE and CREATE FUNCTION take the whole batch
            if (w.Count == 2 && w[0].Is("create") && (w[1].Is("procedure") || w[1].Is("proc") || w[1].Is("function")))
            {
                Statement(tokens, scope, results);
                return;
            }
            foreach (List<Token> statement in Lexer.Statements(tokens))
                Statement(statement, scope, results);
        }

        /// <summary>
        /// A SET statement that is not a variable assignment is ignored here. So SET NOCOUNT ON has
        /// no effect, and each statement still reports its row count, unlike in SQL Server.
        /// </summary>
        private void Statement(List<Token> statement, Dictionary<string, object> scope, IResults results)
        {
            List<Token> w = statement.Where(t => t.Kind != Kind.Space).ToList();
            Token first = w[0];
            if (first.Is("declare"))
            {
                foreach (List<Token> part in Lexer.SplitCommas(statement.Skip(statement.IndexOf(first) + 1).ToList()))
                {
                    Token variable = part.First(t => t.Kind == Kind.Variable);
                    int eq = part.FindIndex(t => t.Text == "=");
                    scope[variable.Text] = eq < 0 ? null : Scalar(part.Skip(eq + 1).ToList(), scope);
                }
            }
            else if (first.Is("set"))
            {
                // SET @x = expr; other SETs are session options, which PostgreSQL has no need of
                if (w.Count > 1 && w[1].Kind == Kind.Variable)
                    scope[w[1].Text] = Scalar(statement.Skip(statement.IndexOf(w[2]) + 1).ToList(), scope);
            }
            else if (first.Is("exec") || first.Is("execute"))
            {
                Exec(statement.Skip(statement.IndexOf(first) + 1).ToList(), scope, results);
            }
            else if (first.Is("create") && (w[1].Is("procedure") || w[1].Is("proc") || w[1].Is("function")))
            {
                routines.Create(statement, pg);
                results.Done(0, false);
            }
            else if (first.Is("create") && w[1].Is("table"))
            {
                Execute(CreateTable(statement), new Translator(routines), scope, results, false);
            }
            else
            {
                Translator translator = new Translator(routines);
                Execute(translator.Translate(statement), translator, scope, results, first.Is("select"));
            }
        }

        /// <summary>
        /// CREATE TABLE, with SQL Server's computed columns (name AS (expr)) as stored generated columns.
        /// </summary>
        private string CreateTable(List<Token> statement)
        {
            int open = statement.FindIndex(t => t.Text == "(");
            int close = Lexer.Matching(statement, open);
            Translator translator = new Translator(routines);
            List<string> columns = new List<string>();
            foreach (List<Token> column in Lexer.SplitCommas(statement.GetRange(open + 1, close - open - 1)))
            {
                // A computed column becomes a stored generated column of type text. SQL Server
                // instead computes a non-persisted computed column when it is read, and types it
                // by its expression.
                List<Token> w = column.Where(t => t.Kind != Kind.Space).ToList();
                if (w.Count > 2 && w[1].Is("as") && w[2].Text == "(")
                    columns.Add(w[0].Text + " text generated always as " + translator.Translate(column.Skip(column.IndexOf(w[2])).ToList()) + " stored");
                else
                    columns.Add(translator.Translate(column));
            }
            return translator.Translate(statement.GetRange(0, open)) + " (" + string.Join(", ", columns) + ")";
        }

        /// <summary>
        /// Arguments are matched to parameters by position only. A missing argument becomes null
        /// and extra arguments are dropped, where SQL Server uses the parameter's default or
        /// reports a missing or surplus argument.
        /// </summary>
        private void Exec(List<Token> call, Dictionary<string, object> scope, IResults results)
        {
            List<Token> w = call.Where(t => t.Kind != Kind.Space).ToList();
            int i = 0;
            List<string> name = new List<string> { w[0].Text };
            while (i + 2 < w.Count && w[i + 1].Text == ".") { name.Add(w[i + 2].Text); i += 2; }
            Routine routine = routines.Find(string.Join(".", name));
            if (routine == null || routine.Kind != 'P') throw new SqlError("Could not find stored procedure '" + string.Join(".", name) + "'.");

            Dictionary<string, object> inner = new Dictionary<string, object>();
            List<Token> rest = call.Skip(call.IndexOf(w[i]) + 1).ToList();
            List<List<Token>> args = rest.Any(t => t.Kind != Kind.Space) ? Lexer.SplitCommas(rest) : new List<List<Token>>();
            for (int a = 0; a < routine.Parameters.Count; a++)
                inner[routine.Parameters[a]] = a < args.Count ? Scalar(args[a], scope) : null;
            Run(routine.Body, inner, results);
        }

        /// <summary>
        /// The value of an expression: a variable, a literal or anything PostgreSQL can select.
        /// </summary>
        private object Scalar(List<Token> expression, Dictionary<string, object> scope)
        {
            List<Token> w = expression.Where(t => t.Kind != Kind.Space).ToList();
            if (w.Count == 1 && w[0].Kind == Kind.Variable) return Lookup(scope, w[0].Text);
            if (w.Count == 1 && w[0].Kind == Kind.String) return w[0].Text.Substring(1, w[0].Text.Length - 2).Replace("''", "'");
            Translator translator = new Translator(routines);
            string sql = "select " + translator.Translate(expression);
            using (NpgsqlCommand cmd = Command(sql, translator, scope))
            {
                object value = cmd.ExecuteScalar();
                return value is DBNull ? null : value;
            }
        }

        private void Execute(string sql, Translator translator, Dictionary<string, object> scope, IResults results, bool select)
        {
            using (NpgsqlCommand cmd = Command(sql, translator, scope))
            using (NpgsqlDataReader r = cmd.ExecuteReader())
            {
                if (r.FieldCount == 0)
                {
                    results.Done(Math.Max(r.RecordsAffected, 0), false);
                    return;
                }
                ResultSet rows = new ResultSet { Names = new string[r.FieldCount], Types = new string[r.FieldCount] };
                for (int i = 0; i < r.FieldCount; i++)
                {
                    rows.Names[i] = r.GetName(i);
                    rows.Types[i] = r.GetDataTypeName(i);
                }
                while (r.Read())
                {
                    object[] row = new object[r.FieldCount];
                    r.GetValues(row);
                    rows.Rows.Add(row);
                }
                results.Rows(rows);
                results.Done(rows.Rows.Count, true);
            }
        }

        private NpgsqlCommand Command(string sql, Translator translator, Dictionary<string, object> scope)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, pg);
            foreach (string variable in translator.Variables)
                cmd.Parameters.Add(new NpgsqlParameter(variable.TrimStart('@'), NpgsqlDbType.Unknown) { Value = Text(Lookup(scope, variable)) });
            return cmd;
        }

        private static object Lookup(Dictionary<string, object> scope, string variable)
        {
            object value;
            if (!scope.TryGetValue(variable, out value)) throw new SqlError("Must declare the scalar variable \"" + variable + "\".");
            return value;
        }

        /// <summary>
        /// Values go to PostgreSQL as text of unknown type, so that it converts them to whatever the column is,
        /// as SQL Server converts a string parameter to a number column.
        /// </summary>
        private static object Text(object value)
        {
            if (value == null || value is DBNull) return DBNull.Value;
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (value is bool) return (bool)value ? "1" : "0";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
