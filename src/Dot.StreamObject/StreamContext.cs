using System;
using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
    /// <summary>
    /// One connection to the database that the connectionStrings entry dbName names. Writeable =
    /// true begins a transaction that lasts until Commit, RollBack or Close; outside a transaction
    /// the connection is opened for each statement only.
    /// </summary>
    public class StreamContext
    {
        private SqliteConnection _Connection;
        private SqliteTransaction _Transaction;

        public StreamContext(string dbName)
        {
            _Connection = new SqliteConnection(ConfigurationManager.ConnectionStrings[dbName].ConnectionString);
        }

        public bool Writeable
        {
            set
            {
                if (value && _Transaction == null)
                {
                    _Connection.Open();
                    _Transaction = _Connection.BeginTransaction();
                }
            }
            get { return _Transaction != null; }
        }

        public void Commit()
        {
            if (_Transaction != null) _Transaction.Commit();
            _Transaction = null;
        }

        public void RollBack()
        {
            if (_Transaction != null) _Transaction.Rollback();
            _Transaction = null;
        }

        public void Close()
        {
            RollBack();
            _Connection.Close();
        }

        /// <summary>Runs a select; values are bound in order to @p0, @p1, ...</summary>
        public DataTable Query(string sql, params object[] values)
        {
            DataTable oTable = new DataTable();
            Run(sql, values, oCommand => { using (IDataReader oReader = oCommand.ExecuteReader()) oTable.Load(oReader); return 0; });
            return oTable;
        }

        /// <summary>Runs an insert, update or delete and returns the rows it touched.</summary>
        public int Execute(string sql, params object[] values)
        {
            return Run(sql, values, oCommand => oCommand.ExecuteNonQuery());
        }

        private int Run(string sql, object[] values, Func<SqliteCommand, int> work)
        {
            bool bOpened = _Connection.State != ConnectionState.Open;
            if (bOpened) _Connection.Open();
            try
            {
                using (SqliteCommand oCommand = new SqliteCommand(sql, _Connection, _Transaction))
                {
                    for (int i = 0; i < values.Length; i++)
                        oCommand.Parameters.AddWithValue("@p" + i, values[i]);
                    return work(oCommand);
                }
            }
            finally
            {
                if (bOpened && _Transaction == null) _Connection.Close();
            }
        }
    }
}
