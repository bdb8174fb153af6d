// Stand-in for the host's SQL Server data access, which can't be had here: the same IDataAccess over a
// SQLite file through Mono.Data.Sqlite. SQL is passed on as written, except T-SQL's SELECT TOP n,
// which SQLite lacks and which becomes LIMIT n.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Dorvitec.TIDataAccess
{
    public class SqliteDataAccess : IDataAccess
    {
        private static readonly Regex SelectTop = new Regex(@"^(\s*SELECT\s+)TOP\s+(\d+)\s+(.*?)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        public SqliteDataAccess(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; private set; }

        public DataTable ExecuteQueryDataTable(string sql)
        {
            DataAccessStruct.CommandStruct cs = new DataAccessStruct.CommandStruct();
            cs.CommandText = sql;
            cs.CommandType = CommandType.Text;
            return ExecuteQueryDataTable(cs);
        }

        public DataTable ExecuteQueryDataTable(DataAccessStruct.CommandStruct cs)
        {
            DataSet dataSet = new DataSet();
            using (SqliteDataAdapter adapter = (SqliteDataAdapter)NewDataAdapater(cs.CommandText))
            {
                if (cs.Parameters != null) adapter.SelectCommand.Parameters.AddRange(cs.Parameters);
                adapter.Fill(dataSet);
            }
            return dataSet.Tables[0];
        }

        public int ExecuteNonQuery(DataAccessStruct.CommandStruct cs)
        {
            using (SqliteConnection connection = new SqliteConnection(ConnectionString))
            using (SqliteCommand command = new SqliteCommand(ToSqlite(cs.CommandText), connection))
            {
                if (cs.Parameters != null) command.Parameters.AddRange(cs.Parameters);
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        public IDataAdapter NewDataAdapater(string sql)
        {
            return new SqliteDataAdapter(ToSqlite(sql), ConnectionString);
        }

        public DbCommandBuilder NewCommandBuilder(IDataAdapter adapter)
        {
            return new SqliteCommandBuilder((SqliteDataAdapter)adapter);
        }

        public IDataParameter AddParameter(string name, DataAccessStruct.DataType dataType)
        {
            return new SqliteParameter(name, dataType == DataAccessStruct.DataType.adInt ? DbType.Int32 : DbType.String);
        }

        private static string ToSqlite(string sql)
        {
            // Only a TOP n directly after the statement's first SELECT, with n written as bare
            // digits, is rewritten. A parenthesised TOP (n), or a TOP in a subquery, reaches
            // SQLite unchanged, whereas SQL Server would accept it.
            Match match = SelectTop.Match(sql);
            if (!match.Success) return sql;
            return match.Groups[1].Value + match.Groups[3].Value + " LIMIT " + match.Groups[2].Value;
        }
    }
}
