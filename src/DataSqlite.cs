/*
 * Wraps one SQLite connection to the file data.hsdata in the data directory. connect must run
 * first, because the other methods use the conn field it creates. Query results come back as
 * flattened strings. Most methods catch exceptions, log them through RuntimeLog and return false,
 * an empty list or an empty string instead of throwing. DbTranscation and Commit share
 * m_dbTranscation, so at most one transaction is held at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;

using System.IO;
using System.Data;
using System.Data.Common;

namespace SoldeMex
{
    public class DataSqlite
    {
        /// <summary>
        /// Transaction started by DbTranscation, or null when none is active; Commit resets it.
        /// </summary>
        DbTransaction m_dbTranscation = null;

        private SQLiteConnection conn;
        private string strConnect;
        private string strDBFilePath;
        
        public bool connect()
        {
            bool bRet = false;
            string strPath = DataInfoManager.GetDataDirectory();
            strPath = Path.Combine(strPath, "data.hsdata");

            // OpenOrCreate makes an empty file if none exists, and SQLite opens that as a new
            // empty database; the stream is closed at once so it does not keep the file open.
            FileStream fs = new FileStream(strPath, FileMode.OpenOrCreate);
            strDBFilePath = strPath;
            fs.Close();

            if (File.Exists(strPath) == false)
            {
                return bRet;
            }
            
            strConnect = "Data Source="+strDBFilePath+";Version=3;";
            conn = new SQLiteConnection(strConnect);
            try
            {
                // If Open throws, the error is logged and false is returned, while conn stays
                // assigned but unopened.
                conn.Open();
                bRet = true;
                return bRet;
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "##打开数据库连接：" + ex.Message);
                return bRet;
            }
        }

        public void DbTranscation()
        {
            // A second call while a transaction is open does nothing, until Commit clears the
            // field.
            if (m_dbTranscation == null)
            {
                m_dbTranscation = conn.BeginTransaction();
            }
        }

        public void Commit()
        {
            // Without an open transaction this does nothing; afterwards the field is cleared so
            // the next DbTranscation begins a new one.
            if (m_dbTranscation != null)
            {
                m_dbTranscation.Commit();
                m_dbTranscation = null;
            }
        }
        public ConnectionState GetSQLiteConnectionRet()
        {
            ConnectionState state = ConnectionState.Closed;
            // Reports Closed when connect never created a connection.
            if (conn == null)
            { }
            else
            {
                state = conn.State;
            }

            return state;
        }
        public bool InsertIntoFileIndexTable(string strPath, string CTime, string strMTime, string bDir, string size, string strUser)
        {
            bool bRet = false;
            try
            {
                // When the connection is not open, nothing is inserted and false is returned
                // without logging.
                if (conn.State == ConnectionState.Open)
                {
                    string strSql = "insert into filesindex(filepath,createtime,modifytime,isdir,size,user) VALUES(@filepath,@createtime,@modifytime,@isdir,@size,@user);";
                    SQLiteCommand cmd = new SQLiteCommand(strSql, conn);
                    // Values are bound as parameters, and each null argument is stored as an empty
                    // string.
                    cmd.Parameters.AddWithValue("@filepath", strPath ?? "");
                    cmd.Parameters.AddWithValue("@createtime", CTime ?? "");
                    cmd.Parameters.AddWithValue("@modifytime", strMTime ?? "");
                    cmd.Parameters.AddWithValue("@isdir", bDir ?? "");
                    cmd.Parameters.AddWithValue("@size", size ?? "");
                    cmd.Parameters.AddWithValue("@user", strUser ?? "");
                    cmd.ExecuteNonQuery();
                    bRet = true;
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.Message);
            }

            return bRet;
        }
        public bool IsTableExist(string strTableName)
        {
            bool bRet = false;

            // A closed connection gives false; conn must be non-null, since this check sits
            // outside the try.
            if (conn.State == ConnectionState.Open)
            {
                try
                {
                    string strSql = "SELECT count(*) FROM sqlite_master WHERE type='table' AND name=@name;";
                    SQLiteCommand cmd = new SQLiteCommand(strSql, conn);
                    cmd.Parameters.AddWithValue("@name", strTableName ?? "");
                    cmd.ExecuteNonQuery();

                    // sqlite_master has one row per schema object, so a count of zero means no
                    // such table, and any other count gives true.
                    long nRet = Convert.ToInt32(cmd.ExecuteScalar());
                    if (0 == nRet)
                    {
                        bRet = false;
                    }
                    else
                    {
                        bRet = true;
                    }

                }
                catch(Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.Message);
                }
            }
            
            return bRet;
        } 
        public bool Execute(string sql)
        {
            bool bRet = false;
            // The SQL text runs as given; true is returned only when it completes without an
            // exception.
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            try
            {
                bRet = true;
                cmd.ExecuteNonQuery();
            }
            catch(Exception ex)
            {
                bRet = false;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.Message);
                return bRet;
            }
            return bRet;
        }

        private static string QuoteIdentifier(string name)
        {
            // Wraps the name in double quotes and doubles any inner quote, so my"tab becomes
            // "my""tab"; null becomes an empty quoted name.
            return "\"" + (name ?? "").Replace("\"", "\"\"") + "\"";
        }
        
        public List<string> ReadExecute(string TableName)
        {
            List<string> strByType = new List<string>();
            string sql = "select * from " + QuoteIdentifier(TableName);

            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            string strHash = "";
            try
            {
                SQLiteDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // Only the first column of each row is kept, plus a trailing space, so a value
                    // 5 yields "5 ". On an error, the rows read so far are returned.
                    strHash = reader[0] + " ";
                    strByType.Add(strHash);
                }
            }

            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.Message);
                return strByType;
            }


            return strByType;

        }


        //返回主键，如果没有设置主键则返回空格，表名为空则返回空string
        public string ReadKeyExecute(string TableName)
        {
            if (!string.IsNullOrEmpty(TableName))
            {
                DataTable dt = new DataTable();
                string sql = "pragma table_info (" + QuoteIdentifier(TableName) + ")";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                string res = "";
                string KeyName = " ";

                try
                {
       

                    SQLiteDataAdapter Adapter = new SQLiteDataAdapter(cmd);
                    if (Adapter.Fill(dt) != 0)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            res = row.ItemArray[5].ToString();
                            // Only the column with pk equal to 1 matches, so a composite key
                            // yields just its first column.
                            if (res == "1")
                            {
                                KeyName = row.ItemArray[1].ToString();
                                break;
                            }


                        }

                    }
       

                }
                catch (Exception ex)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.Message);
                    return KeyName;
                }
                
                return KeyName;
            }
            else
                return "";
        }

        public List<string> ExecuteQuery(string strSql)
        {
            List<string> listStrRet = new List<string>();
            SQLiteCommand query = new SQLiteCommand(strSql, conn);

            string strRet = "";
            try
            {
                SQLiteDataReader reader = query.ExecuteReader();
                while (reader.Read())
                {
                    strRet = "";
                    // Fields are joined with |, so a row of 1, a and NULL becomes 1|a| because
                    // DBNull concatenates as empty text.
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        if (i != 0)
                        {
                            strRet += "|";
                        }
                        strRet += reader[i];
                    }
                    listStrRet.Add(strRet);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.Message);
            }

            return listStrRet;
        }

        public string GetPassword(string sql)
        {
            string pass = "";
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            try
            {
                SQLiteDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // Each row overwrites pass, so the result is the second column of the last row
                    // followed by a space; with no rows it stays empty.
                    pass = reader[1] + " ";
                }
                return pass;
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.Message);
                return pass;
            }
        }

    }
}
