/*
 * Gives the program one shared object for reading and writing the SQLite file data.db in the
 * application's base directory, opening a new connection on each call. Queries fill a DataSet,
 * single statements return affected rows, and a list of statements runs inside one transaction.
 * Errors are caught, so callers get an empty result or 0 instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;


namespace SELDANOR.USBLogger.DataAccess
{
    public class DataOpt
    {
        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static DataOpt _instance;
        private string _connString = "";
        private DataOpt()
        {
            // Built from the base directory, so the file's location does not depend on the current
            // working directory.
            _connString = "Data Source=" + System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.db");
        }
        /// <summary>
        /// 实例化
        /// </summary>
        public static DataOpt Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new DataOpt();
                return _instance;
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sql"></param>
        /// <returns>返回 DataSet</returns>
        public DataSet QueryData(string sql)
        {
            DataSet ds = new DataSet();
            using (SQLiteConnection conn = new SQLiteConnection(_connString))
            {
                try
                {
                    conn.Open();
                    SQLiteDataAdapter dda = new SQLiteDataAdapter(sql, conn);
                    // Fill adds one table for each result set. If an error occurs, ds keeps
                    // whatever was filled before it, often nothing.
                    dda.Fill(ds);
                }
                catch (Exception)
                {
                }
                conn.Close();
            }
            return ds;
        }
        /// <summary>
        /// Sums the affected rows of every non-blank statement. For example, updates touching 3
        /// rows and 2 rows return 5. Any failure in the loop or the commit rolls back all of them.
        /// </summary>
        public int ExecuteSQLTran(List<string> sqlList)
        {
            return ExecuteSQLTran(sqlList.ConvertAll(sql => new KeyValuePair<string, object[]>(sql, new object[0])));
        }
        /// <summary>
        /// Runs each statement with its values bound in order to its "?" placeholders, all inside
        /// one transaction, and sums the affected rows the same way.
        /// </summary>
        public int ExecuteSQLTran(List<KeyValuePair<string, object[]>> sqlList)
        {
            int result = 0;
            using (SQLiteConnection conn = new SQLiteConnection(_connString))
            {
                SQLiteCommand cmd = new SQLiteCommand();
                SQLiteTransaction tx = null;
                try
                {
                    // Opening and beginning inside the try: a file that cannot be opened or is
                    // locked also returns 0.
                    conn.Open();
                    tx = conn.BeginTransaction();
                    cmd.Connection = conn;
                    cmd.Transaction = tx;
                    foreach (KeyValuePair<string, object[]> sql in sqlList)
                    {
                        if (sql.Key.Trim() != "")
                        {
                            cmd.CommandText = sql.Key;
                            cmd.Parameters.Clear();
                            foreach (object value in sql.Value)
                                cmd.Parameters.Add(new SQLiteParameter { Value = value });
                            result += cmd.ExecuteNonQuery();
                        }
                    }
                    tx.Commit();
                }
                catch (Exception)
                {
                    if (tx != null)
                        tx.Rollback();
                    // Reset to 0 because the rows counted before the failure were rolled back.
                    result = 0;
                }
                conn.Close();
            }
            return result;
        }
        /// <summary>
        /// 执行增删改
        /// </summary>
        /// <param name="sql"></param>
        /// <returns>被影响的行数</returns>
        public int ExecuteSQL(string sql)
        {
            int result = 0;
            using (SQLiteConnection conn = new SQLiteConnection(_connString))
            {
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                try
                {
                    conn.Open();
                    // If opening or executing fails, result stays 0, so a return of 0 can mean an
                    // error.
                    result = cmd.ExecuteNonQuery();

                }
                catch (Exception)
                {
                }
                conn.Close();
            }
            return result;
        }

    }
}
