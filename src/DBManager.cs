/*
 * Keeps a fixed pool of 199 SQL Server connection slots, held in parallel arrays that all share
 * one slot index. A caller gets a slot from GetFreeDBConn, which marks it used and opens it
 * through OpenDBConn with the stored server and credentials. The caller then runs commands,
 * readers, tables or transactions on that index and hands the slot back with FreeDBConn. The
 * overloads that take a database name do this get, run and free cycle themselves. Failures are
 * logged through owner.myLogManager and reported as false or -1, and successful calls stamp
 * owner.fMap with the time of the last connection.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DetectorThinClient
{
	/// <summary>
	/// Connects to DB, accepts user login info
	/// </summary>
	public class DBManager
	{
		/// <summary>
		/// Server used to build every connection string; if it already contains 60850, it is used
		/// as written.
		/// </summary>
		public string ServerName = "";
		/// <summary>
		/// One entry per line of SQLFile, filled by the constructor; it stays empty when the file
		/// is absent.
		/// </summary>
		public string[] Servers = new string[0];
		/// <summary>
		/// In this class DbName only appears in log text; the catalog actually opened comes from
		/// DBNames for each slot.
		/// </summary>
		public string DbName;
		public string UserName = "";
		public string Password = "";
		/// <summary>
		/// When true and ServerName lacks 60850, ",60850" is appended to the server, which is SQL
		/// Server's server,port form.
		/// </summary>
		public bool isremote;
		public string SQLFile = @"C:\DetectorThinClient\Servers\Servers.txt";
		/// <summary>
		/// Holds the most recent connection string built by either open method, credentials
		/// included.
		/// </summary>
		public string PublicConStr = "";
		/// <summary>
		/// dbConns, dbTran, dbConnNames, DBNames and connUsed are indexed alike, so slot i's
		/// connection, transaction, owner name, catalog and busy flag sit at index i in each array.
		/// </summary>
		public System.Data.SqlClient.SqlConnection[] dbConns = new System.Data.SqlClient.SqlConnection[199];
		public System.Data.SqlClient.SqlTransaction[] dbTran = new System.Data.SqlClient.SqlTransaction[199];
		public string[] dbConnNames = new string[199];
		public string[] DBNames = new string[199];
		private bool[] connUsed = new bool[199];
		/// <summary>
		/// Set by GetFreeDBConn(connName, DBName) to the index of the slot it last handed out, so
		/// after handing out slot 4 it holds 4.
		/// </summary>
		public int TotalConnectionsUsed = -1;
		private Program owner;

		/// <summary>
		/// initilize dbManager
		/// </summary>
		/// <param name="obj1">program handle</param>
		public DBManager(Program obj1)
		{
			try
			{
				owner = obj1;
				// All 199 slots get an empty connection before any caller can ask for one.
				InitDbConns();
				if (System.IO.File.Exists(SQLFile))
				{
					string[] lines = System.IO.File.ReadAllLines(SQLFile);
					Servers = lines;
				}
			}
			catch (Exception E)
			{
				owner.myLogManager.AddLine2LogFile(E.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
			}
		}

		/// <summary>
		/// Initilize DB connections
		/// </summary>
		/// <returns>true to indicate the function has compeleted successfully</returns>
		public bool InitDbConns()
		{
			try
			{
				// Resets every slot to an unopened connection marked free with no owner, so a
				// second call also discards the current connection objects.
				for (int i = 0; i < 199; i++)
				{
					dbConns[i] = new System.Data.SqlClient.SqlConnection();
					connUsed[i] = false;
					dbConnNames[i] = "";
				}
				return true;
			}
			catch (Exception E)
			{
				owner.myLogManager.AddLine2LogFile(E.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
				return false;
			}
		}

		/// <summary>
		/// set DB connection parameters
		/// </summary>
		/// <returns>true to indicate the parameters were set successfully</returns>
		public bool SetDBManagerConnParams(string ServerName, string DatabaseName, string UserName, string Password)
		{
			try
			{
				// These values feed OpenDBConn, so set them before GetFreeDBConn or OpenDBConn is
				// called.
				this.ServerName = ServerName;
				DbName = DatabaseName;
				this.UserName = UserName;
				this.Password = Password;
				return true;
			}
			catch (Exception E)
			{
				owner.myLogManager.AddLine2LogFile(E.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
				return false;
			}
		}

		/// <summary>
		/// Descriptin: Openning a DB connection at login time
		/// </summary>
		public bool LoginOpenDBConn(int conIdx, string ConnOwner, string username,string password)
		{
			
			string connectionString = "";
			try
			{
				// The caller must fill DBNames[conIdx] first, because this method does not set it;
				// a null or empty name gives false without any logging.
				if (DBNames[conIdx] == null)
					return false;

				if (DBNames[conIdx].Equals(""))
					return false;
				
				// Example: ServerName "srv" with isremote true gives "Server = srv,60850; Initial
				// Catalog =db;UID=u;Password=p;Connection Timeout=900; Max Pool Size = 1000".
				if (ServerName.Contains("60850"))
				{
					connectionString = "Server = " + ServerName.Trim();
				}
				else
				{
					if (isremote == true)
					{
						connectionString = "Server = " + ServerName.Trim() + ",60850";
					}
					else
					{
						connectionString = "Server = " + ServerName.Trim();
					}
				}

				connectionString += "; Initial Catalog =" + DBNames[conIdx].Trim();
				// Unlike OpenDBConn, this method uses the username and password passed in, not the
				// stored UserName and Password.
				connectionString += ";UID=" + username + ";Password=" + password + ";Connection Timeout=900; Max Pool Size = 1000";
				PublicConStr = connectionString;
				if (dbConns[conIdx] == null)
				{
					dbConns[conIdx] = new System.Data.SqlClient.SqlConnection(connectionString);
				}

				// ConnectionString can only be changed on a closed connection, so an open slot is
				// closed before the new string is assigned.
				if (dbConns[conIdx].State != System.Data.ConnectionState.Closed)
				{
					dbConns[conIdx].Close();
				}

				dbConns[conIdx].ConnectionString = connectionString;
				int trials = 0;
				// Up to three passes are made, but an exception from Open ends the call with false
				// at once, so only a connection that comes back from Open without being Open leads
				// to another pass.
				while (trials < 3)
				{
					try
					{
						dbConns[conIdx].Open();
					}
					catch (Exception E)
					{
						return false;
					}

					if (dbConns[conIdx].State == System.Data.ConnectionState.Open)
					{
						// This records the owner name but does not set connUsed, so GetFreeDBConn
						// can still hand this slot out.
						dbConnNames[conIdx] = ConnOwner;
						if (owner.fMap != null)
						{
							owner.fMap.LastConnection = DateTime.Now;
							owner.fMap.LastConnectionStatus = true;
						}
						return true;
					}
					else
					{						
						owner.myLogManager.AddLine2LogFile("DatabaseName source is Not responding", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
						dbConns[trials] = null;
						dbConns[trials] = new System.Data.SqlClient.SqlConnection();
						Thread.Sleep(10);
					}
					trials += 1;
				}
				return false;
			}
			catch (Exception E)
			{
				owner.myLogManager.AddLine2LogFile(E.Message, GetType().Name + "." + ConnOwner, "OpenDBConn Owner:" + ConnOwner + " Server:" + ServerName + " DB:" + DbName + "  User:" + UserName, 5, Thread.CurrentThread.Name);
				return false;

			}
		}


		/// <summary>
		/// Descriptin: Openning a DB connection
		/// </summary>
		/// <param name="conIdx">Description: connection index</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public bool OpenDBConn(int conIdx, string ConnOwner)
		{
			string connectionString = "";
			try
			{
				if (DBNames[conIdx] == null)
					return false;

				if (DBNames[conIdx].Equals(""))
					return false;

                // The server text is built the same way as in LoginOpenDBConn, but with the stored
                // UserName and Password.
                if (ServerName.Contains("60850"))
                {
                    connectionString = "Server = " + ServerName.Trim();
                }
                else
                {
                    if (isremote == true)
                    {
                        connectionString = "Server = " + ServerName.Trim() + ",60850";
                    }
                    else
                    {
                        connectionString = "Server = " + ServerName.Trim();
                    }
                }
				connectionString += "; Initial Catalog =" + DBNames[conIdx].Trim();
				connectionString += ";UID=" + UserName + ";Password=" + Password + ";Connection Timeout=900; Max Pool Size = 1000";
				PublicConStr = connectionString;
				if (dbConns[conIdx] == null)
				{
					dbConns[conIdx] = new System.Data.SqlClient.SqlConnection(connectionString);
				}

				if (dbConns[conIdx].State != System.Data.ConnectionState.Closed)
				{
					dbConns[conIdx].Close();
				}

				dbConns[conIdx].ConnectionString = connectionString;
				int trials = 0;
				while (trials < 3)
				{
					// Open runs on a worker task so that the wait can be bounded at 5 seconds; a
					// timeout throws, and the catch below logs it and returns false.
					Action act = () => dbConns[conIdx].Open();
					if (!Task.Run(act).Wait(5000))
					{
						throw new TimeoutException();
					}


					if (dbConns[conIdx].State == System.Data.ConnectionState.Open)
					{
						dbConnNames[conIdx] = ConnOwner;
						if (owner.fMap != null)
						{
							owner.fMap.LastConnection = DateTime.Now;
							owner.fMap.LastConnectionStatus = true;
						}
						return true;
					}
					else
					{
						owner.myLogManager.AddLine2LogFile("DatabaseName source is Not responding", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
						dbConns[trials] = null;
						dbConns[trials] = new System.Data.SqlClient.SqlConnection();
						Thread.Sleep(10);
					}
					trials += 1;
				}
				return false;
			}
			catch (Exception E)
			{
				// Any failure, including an index outside 0..198, is logged with the owner,
				// server, database and user names and reported as false.
				owner.myLogManager.AddLine2LogFile(E.Message, GetType().Name + "." + ConnOwner, "OpenDBConn Owner:" + ConnOwner + " Server:" + ServerName + " DB:" + DbName + "  User:" + UserName, 5, Thread.CurrentThread.Name);
				return false;

			}
		}

		/// <summary>
		/// Descriptin: get free connection
		/// </summary>
		/// <param name="connName">Description: the connection owner name for log writing purpose</param>
		/// <returns>the index of the opened connection, -1 on failure</returns>
		public int GetFreeDBConn(string connName)
		{
			// The catalog defaults to the name shown here.
			return GetFreeDBConn(connName, "MindsetDetectorSystem");
		}
				

		/// <summary>
		/// Descriptin: get free connection
		/// </summary>
		/// <param name="connName">Description: the connection owner name for log writing purpose</param>
		/// <returns>the index of the opened connection, -1 on failure</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public int GetFreeDBConn(string connName,string DBName)
		{
			string connections = "";
			// An empty owner name gets -1 at once, before any slot is touched.
			if (connName.Equals(""))
				return -1;

			try
			{
				// The lock on connUsed is re-entered when OpenDBConn is called on the same thread,
				// because monitors are re-entrant, so opening inside the scan cannot deadlock.
				lock (connUsed)
				{
					connections = "";
					for (int i = 0; i < 199; i++)
					{
						// The scan takes the lowest free slot; if opening it fails, -1 is returned
						// at once and no later slot is tried.
						if (!connUsed[i])
						{
							if (dbConns[i] == null)
							{
								dbConns[i] = new System.Data.SqlClient.SqlConnection();
							}
							DBNames[i] = DBName;
							if (OpenDBConn(i, connName) == false)
							{
								return -1;
							}
							// The slot is marked used only after it opens, so a failed open leaves
							// it free for the next caller.
							connUsed[i] = true;
							dbConnNames[i] = connName;
							TotalConnectionsUsed = i;
							return i;
						}
						else
						{
							if (dbConnNames[i] != null)
								connections += dbConnNames[i] + "  ;  ";
							else
								connections += i.ToString() + "  ;  ";
						}

					}
					// Reached when all 199 slots are marked used.
					return -1;
				}
			}
			catch (Exception E)
			{
				owner.myLogManager.AddLine2LogFile(E.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
				return -1;
			}
		}

		/// <summary>
		/// Descriptin: open the connection at a given index
		/// </summary>
		/// <param name="connName">Description: the connection owner name for log writing purpose</param>
		/// <returns>the index of the opened connection, -1 on failure</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public int GetFreeDBConn(string connName, int connIdx, string DBName)
		{
			try
			{
				lock (connUsed)
				{
					// A slot that is already in use is never reopened; the call returns -1 and
					// leaves its current owner alone.
					if (!connUsed[connIdx])
					{
						if (dbConns[connIdx] == null)
						{
							dbConns[connIdx] = new System.Data.SqlClient.SqlConnection();
						}
						DBNames[connIdx] = DBName;
						if (OpenDBConn(connIdx, connName) == false)
						{
							return -1;
						}
						connUsed[connIdx] = true;
						dbConnNames[connIdx] = connName;
						return connIdx;
					}
					return -1;
				}
			}
			catch (Exception E)
			{
				owner.myLogManager.AddLine2LogFile(E.Message, GetType().Name, " Server:" + ServerName + " DB:" + DbName + "  User:" + UserName, 5, Thread.CurrentThread.Name);
				return -1;
			}
		}

		/// <summary>
		/// Descriptin: Free a DB connection
		/// </summary>
		/// <param name="i">Description: connection idx</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void FreeDBConn(int i)
		{
			try
			{
				// Indexes outside 0..198, including the -1 that the acquire methods return on
				// failure, are ignored, so callers may pass a failed index here without harm.
				if (i >= 0 && i < connUsed.Length)
				{
					lock (connUsed)
					{
						connUsed[i] = false;
						dbConnNames[i] = "";
						// ClearPool drops pooled physical connections for this connection's string
						// before the close, so the next open to the same string starts a new
						// physical connection.
						System.Data.SqlClient.SqlConnection.ClearPool(dbConns[i]);
						dbConns[i].Close();
						DBNames[i] = "";
					}
				}
			}
			catch (Exception E)
			{
				owner.myLogManager.AddLine2LogFile(E.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
			}
		}

		/// <summary>
		/// Desc: start Transaction
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public bool StartTransaction(int idx)
		{
			try
			{
				// The transaction is kept in dbTran[idx] and must exist before EndTransaction or
				// RollBackTransaction is called for the same index; an error there is caught,
				// logged and returned as false.
				dbTran[idx] = dbConns[idx].BeginTransaction();
				return true;
			}
			catch (Exception E)
			{
				owner.myLogManager.AddLine2LogFile(E.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
				return false;
			}
		}

		/// <summary>
		/// Desc: end Transaction
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public bool EndTransaction(int idx)
		{
			try
			{
				dbTran[idx].Commit();
				return true;
			}
			catch (Exception E)
			{
				owner.myLogManager.AddLine2LogFile(E.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
				return false;
			}
		}

		/// <summary>
		/// Desc: roll back a transaction
		/// </summary>
		public bool RollBackTransaction(int idx)
		{
			try
			{
				dbTran[idx].Rollback();
				return true;
			}
			catch (Exception E)
			{
				owner.myLogManager.AddLine2LogFile(E.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
				return false;
			}
		}

		/// <summary>
		/// Desc: execute a SQL cmd on a given connection
		/// </summary>
		public bool ExeCmd(string sqlcmd, int connIdx, ref int rows)
		{
			System.Data.SqlClient.SqlCommand myCom = null;
			try
			{
				// Runs on a slot the caller already holds and leaves it open; rows gets the
				// affected-row count, which ExecuteNonQuery reports as -1 for statements that
				// change no rows.
				myCom = new System.Data.SqlClient.SqlCommand(sqlcmd, dbConns[connIdx]);
				myCom.CommandTimeout = 30;
				rows = myCom.ExecuteNonQuery();
				if (owner.fMap != null)
				{
					owner.fMap.LastConnection = DateTime.Now;
					owner.fMap.LastConnectionStatus = true;
				}
				return true;
			}
			catch (Exception E)
			{
				owner.myLogManager.AddLine2LogFile(E.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
				return false;
			}
		}


		/// <summary>
		/// Desc: execute a SQL cmd on a a free index
		/// </summary>
		public bool ExeCmd(string sqlcmd, ref int rows,string DBName)
		{
			int connIdx = -1;
			System.Data.SqlClient.SqlCommand myCom = null;
			try
			{
				// Takes its own slot and frees it on both the success and the failure path, so the
				// caller never sees the index.
				connIdx = GetFreeDBConn("exeCmd", DBName);
				if (connIdx == -1)
					return false;
				myCom = new System.Data.SqlClient.SqlCommand(sqlcmd, dbConns[connIdx]);
				myCom.CommandTimeout = 30;
				rows = myCom.ExecuteNonQuery();
				FreeDBConn(connIdx);
				if (owner.fMap != null)
				{
					owner.fMap.LastConnection = DateTime.Now;
					owner.fMap.LastConnectionStatus = true;
				}
				return true;
			}
			catch (Exception E)
			{
				if (connIdx > -1) { FreeDBConn(connIdx); }
				owner.myLogManager.AddLine2LogFile(E.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
				return false;
			}
		}

		/// <summary>
		/// Descriptin: get datareader from DatabaseName
		/// </summary>
		/// <param name="sqlcmd">Description: the SQL to execute</param>
		/// <param name="connIdx">Description: the connection idx that was used to execute the SQL</param>
		/// <param name="dr">Description: the datareder to write into with results</param>
		/// <returns>true to indicate the function was completed successfully</returns>
		public bool GetDataReader(string sqlcmd, int connIdx, ref System.Data.SqlClient.SqlDataReader dr)
		{
			System.Data.SqlClient.SqlCommand myCMD = null;
			try
			{

				// A slot that is not Open is closed and reopened with its stored connection string
				// before the command runs.
				if (dbConns[connIdx].State != System.Data.ConnectionState.Open)
				{
					dbConns[connIdx].Close();
					dbConns[connIdx].Open();
				}
				myCMD = new System.Data.SqlClient.SqlCommand(sqlcmd, dbConns[connIdx]);
				myCMD.CommandTimeout = 30;
				DateTime start = DateTime.Now;
				// The reader holds this connection until the caller closes it; the connection
				// string does not enable multiple active result sets, so close dr before running
				// anything else on this slot.
				dr = myCMD.ExecuteReader();
				DateTime stop = DateTime.Now;
				TimeSpan total = stop - start;
				if (owner.fMap != null)
				{
					owner.fMap.LastConnection = DateTime.Now;
					owner.fMap.LastConnectionStatus = true;
				}
				return true;
			}
			catch (Exception E)
			{
				owner.myLogManager.AddLine2LogFile(E.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
				return false;
			}
		}

		/// <summary>
		/// Desc: Get a datareader using SP
		/// </summary>
		public bool GetDataReaderSP(string sqlcmd, int connIdx, ref System.Data.SqlClient.SqlDataReader dr)
		{
			try
			{

				if (dbConns[connIdx].State != System.Data.ConnectionState.Open)
				{
					dbConns[connIdx].Close();
					dbConns[connIdx].Open();
				}
				// This goes through owner.myDBManager, the program's shared DBManager, not
				// necessarily this instance.
				owner.myDBManager.GetDataReader(sqlcmd, connIdx, ref dr);
				owner.fMap.LastConnection = DateTime.Now;
				owner.fMap.LastConnectionStatus = true;
				return true;
			}
			catch (Exception E)
			{
				owner.myLogManager.AddLine2LogFile(E.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
				return false;
			}
		}

		public bool DBExists(string dbname)
		{
			System.Data.SqlClient.SqlDataReader myDr = null;
			// Quotes in the name are doubled before it is placed in the literal, so a'b becomes
			// 'a''b'.
			string SQL = "SELECT database_id FROM sys.databases with(nolock) WHERE Name  = '" + (dbname ?? "").Replace("'", "''") + "'";
			try
			{
				// If no slot can be taken, connIdx is -1 and GetDataReader fails inside its own
				// catch, so the later FreeDBConn(-1) does nothing and false is returned.
				int connIdx = owner.myDBManager.GetFreeDBConn("DBExists", "master");
				bool res = owner.myDBManager.GetDataReader(SQL, connIdx, ref myDr);

				if (res == true)
				{
					while (myDr.Read() == true)
					{
						if (!(myDr["database_id"] is System.DBNull))
						{
							// The method returns true on the first row with a non-null database_id
							// other than -1 and frees the slot before returning.
							if (!myDr["database_id"].ToString().Equals("-1"))
							{
								owner.myDBManager.FreeDBConn(connIdx);
								return true;

							}
						}
					}
				}
				owner.myDBManager.FreeDBConn(connIdx);
				return false;
			}
			catch (Exception E)
			{
				// Unlike the other methods, an exception here is not logged; the method just
				// returns false.
				return false;
			}
		}

		/// <summary>
		/// get DB data by Table
		/// </summary>
		public bool GetDataTable(string sqlcmd, int connIdx, ref System.Data.DataTable dt)
		{
			System.Data.SqlClient.SqlDataAdapter myDA = null;
			try
			{

				// SqlDataAdapter.Fill opens a closed connection for the call and leaves it as it
				// found it, so the slot need not be open beforehand; rows are added to the
				// caller's dt, which must not be null.
				myDA = new System.Data.SqlClient.SqlDataAdapter(sqlcmd, dbConns[connIdx]);
				myDA.Fill(dt);
				if (owner.fMap != null)
				{
					owner.fMap.LastConnection = DateTime.Now;
					owner.fMap.LastConnectionStatus = true;
				}
				return true;
			}
			catch (Exception E)
			{
				owner.myLogManager.AddLine2LogFile(E.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
				return false;
			}
		}

		/// <summary>
		/// get DB data by Table
		/// </summary>
		public bool GetDataTable(string sqlcmd, ref System.Data.DataTable dt,string DBName)
		{
			System.Data.SqlClient.SqlDataAdapter myDA = null;
			int connIdx = -1;
			try
			{
				// Acquires, fills and frees its own slot; on failure connIdx may still be -1,
				// which FreeDBConn ignores.
				connIdx = GetFreeDBConn("GetDataTable",DBName);
				if (connIdx == -1)
					return false;
				myDA = new System.Data.SqlClient.SqlDataAdapter(sqlcmd, dbConns[connIdx]);
				myDA.Fill(dt);
				FreeDBConn(connIdx);
				if (owner.fMap != null)
				{
					owner.fMap.LastConnection = DateTime.Now;
					owner.fMap.LastConnectionStatus = true;
				}
				return true;
			}
			catch (Exception E)
			{
				FreeDBConn(connIdx);
				owner.myLogManager.AddLine2LogFile(E.Message, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 5, Thread.CurrentThread.Name);
				return false;
			}
		}
	}
}
