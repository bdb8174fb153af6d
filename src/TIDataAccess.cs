using System.Data;
using System.Data.Common;

namespace Dorvitec.TIDataAccess
{
    public interface IDataAccess
    {
        string ConnectionString { get; }
        /// <summary>
        /// Fills a DataSet and returns its table, so a caller can save the table through its DataSet.
        /// </summary>
        DataTable ExecuteQueryDataTable(string sql);
        DataTable ExecuteQueryDataTable(DataAccessStruct.CommandStruct cs);
        int ExecuteNonQuery(DataAccessStruct.CommandStruct cs);
        IDataAdapter NewDataAdapater(string sql);
        DbCommandBuilder NewCommandBuilder(IDataAdapter adapter);
        IDataParameter AddParameter(string name, DataAccessStruct.DataType dataType);
    }

    public class DataAccessStruct
    {
        public struct CommandStruct
        {
            public string CommandText;
            public CommandType CommandType;
            public IDataParameter[] Parameters;
        }

        public enum DataType
        {
            adVarChar,
            adInt
        }
    }

    /// <summary>
    /// The data access of the running host, set by the host at start. Parts that get no application
    /// from their caller, such as the pickers of Dorvitec.TComponents, read it here.
    /// </summary>
    public static class DataAccessContext
    {
        public static IDataAccess Current;
    }
}
