using System;
using System.Collections;
using System.Configuration;
using System.Data;
using Npgsql;

/// <summary>
/// The ERP's data layer, on PostgreSQL. The last argument of each method is the command type
/// ("Text"); the entries of a Hashtable become the command's parameters.
/// </summary>
public class DAccess2
{
    private static string ConnectionString
    {
        get { return ConfigurationManager.ConnectionStrings["Enterprise"].ConnectionString; }
    }

    /// <summary>
    /// The first column of the first row as text; empty text when there is no row or the value is NULL.
    /// </summary>
    public string GetFunction(string sql)
    {
        using (NpgsqlConnection connection = Open())
        using (NpgsqlCommand command = Command(connection, sql, null, "Text"))
        {
            return Convert.ToString(command.ExecuteScalar());
        }
    }

    public DataSet select_method(string sql, Hashtable parameters, string commandType)
    {
        DataSet ds = new DataSet();
        using (NpgsqlConnection connection = Open())
        using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(Command(connection, sql, parameters, commandType)))
        {
            adapter.Fill(ds);
        }
        return ds;
    }

    public DataSet select_method_wo_parameter(string sql, string commandType)
    {
        return select_method(sql, null, commandType);
    }

    public int update_method_wo_parameter(string sql, string commandType)
    {
        return insert_method(sql, null, commandType);
    }

    /// <summary>
    /// Runs the statement and answers its row count. SQL Server's batch form
    /// "if exists(select …) update … else insert …" is run as its select, then the update when the
    /// select finds a row, else the insert.
    /// </summary>
    public int insert_method(string sql, Hashtable parameters, string commandType)
    {
        using (NpgsqlConnection connection = Open())
        {
            string test, update, insert;
            if (SplitIfExists(sql, out test, out update, out insert))
            {
                using (NpgsqlCommand command = Command(connection, test, parameters, commandType))
                using (IDataReader reader = command.ExecuteReader())
                {
                    sql = reader.Read() ? update : insert;
                }
            }
            using (NpgsqlCommand command = Command(connection, sql, parameters, commandType))
            {
                return command.ExecuteNonQuery();
            }
        }
    }

    private static NpgsqlConnection Open()
    {
        NpgsqlConnection connection = new NpgsqlConnection(ConnectionString);
        connection.Open();
        return connection;
    }

    private static NpgsqlCommand Command(NpgsqlConnection connection, string sql, Hashtable parameters, string commandType)
    {
        NpgsqlCommand command = new NpgsqlCommand(sql, connection);
        command.CommandType = (CommandType)Enum.Parse(typeof(CommandType), commandType, true);
        if (parameters != null)
        {
            foreach (DictionaryEntry entry in parameters)
                command.Parameters.AddWithValue(Convert.ToString(entry.Key), entry.Value ?? DBNull.Value);
        }
        return command;
    }

    /// <summary>
    /// Splits "if exists(test) update … else insert …" into its three statements. Parentheses and the
    /// word "else" count only outside quoted text.
    /// </summary>
    private static bool SplitIfExists(string sql, out string test, out string update, out string insert)
    {
        test = update = insert = null;
        string text = sql.TrimStart();
        if (!text.StartsWith("if exists", StringComparison.OrdinalIgnoreCase))
            return false;
        int open = text.IndexOf('(');
        int depth = 0, close = -1, elseAt = -1;
        bool quoted = false;
        for (int i = open; i < text.Length && elseAt < 0; i++)
        {
            char c = text[i];
            if (c == '\'')
                quoted = !quoted;
            else if (quoted)
                continue;
            else if (c == '(')
                depth++;
            else if (c == ')' && --depth == 0 && close < 0)
                close = i;
            else if (close >= 0 && depth == 0 && IsWord(text, i, "else"))
                elseAt = i;
        }
        if (close < 0 || elseAt < 0)
            return false;
        test = text.Substring(open + 1, close - open - 1);
        update = text.Substring(close + 1, elseAt - close - 1);
        insert = text.Substring(elseAt + 4);
        return true;
    }

    private static bool IsWord(string text, int at, string word)
    {
        return string.Compare(text, at, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) == 0
            && (at == 0 || !char.IsLetterOrDigit(text[at - 1]))
            && (at + word.Length == text.Length || !char.IsLetterOrDigit(text[at + word.Length]));
    }
}
