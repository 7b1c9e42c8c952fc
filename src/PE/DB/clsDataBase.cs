using System;
using System.Data;
using Mono.Data.Sqlite;
using System.IO;

namespace PE.DB
{
	public class clsDataBase
	{
		public clsDataBase(string p_DBPath)
		{
			BDPath=p_DBPath;
		}
		// FailIfMissing: SQLite would otherwise create an empty file in place of a missing one.
		private string m_ConnAddStr="Version=3;FailIfMissing=True;";

		private string m_DBPath="C:\\Program Files\\蓝博软件" +
			"\\蓝博计价管理\\SDAZ\\AZ.mdb";
		public string BDPath
		{
			get
			{
				return m_DBPath;
			}
			set
			{
				// A missing file or an unchanged path leaves the connection and cache as they are.
				if(m_DBPath!=value)
				{
					if(File.Exists(value))
					{
						if(m_Conn.State!=ConnectionState.Closed)
						{
							m_Conn.Close();
						}
						m_DBPath=value;
						for(int i=0;i<m_DS.Tables.Count;i++)
						{
							if(m_DS.Tables[i]!=null)
								m_DS.Tables[i].Dispose();
						}
						m_DS.Tables.Clear();
					}
				}
			}
		}
		
		private string ConnStr
		{
			get
			{
				return m_ConnAddStr+"Data Source="+m_DBPath;
			}
		}

		private SqliteCommand m_Cmd=new SqliteCommand();

		private SqliteConnection m_Conn=new SqliteConnection();

		public SqliteConnection Conn
		{
			get
			{
				if(m_Conn.State==ConnectionState.Closed)
				{
					m_Conn.ConnectionString=ConnStr;
					m_Conn.Open();
					m_Cmd.Connection=m_Conn;
					m_DA.SelectCommand=m_Cmd;
					// The builder registers with m_DA and generates insert, update and delete
					// commands from the current select text, which is why UpdateTable sets the
					// table's own select and refreshes the builder before it runs.
					m_Builder = 
						new SqliteCommandBuilder(m_DA);
				}
				return m_Conn;
			}
		}

		private SqliteCommandBuilder m_Builder;

		private DataSet m_DS=new DataSet();
		
		private SqliteDataAdapter m_DA=new SqliteDataAdapter();

		public DataTable ExeQuery(string p_SQL)
		{
			DataTable dt=new DataTable();
			m_Cmd.Connection=Conn;
			m_Cmd.CommandText=p_SQL;
			try
			{
				m_DA.Fill(dt);
				dt.ExtendedProperties["SelectSQL"]=p_SQL;
				return dt;
			}
			catch(Exception e)
			{
				throw new Exception(e.Message);
			}
		}
		
		public DataTable GetTable(string p_TableName)
		{
			try
			{
				if(m_DS.Tables.Contains(p_TableName))
				{
					// Resets the shared select text to this table even on a cache hit, so a later
					// UpdateTable targets it rather than the last query.
					m_Cmd.CommandText="Select * FROM ["+p_TableName.Replace("]","]]")+"]";
					return m_DS.Tables[p_TableName];
				}
				else
				{
					m_Cmd.Connection=Conn;
					m_Cmd.CommandText="Select * FROM ["+p_TableName.Replace("]","]]")+"]";
					// The filled table is cached under its name, so later calls return the same
					// instance without rereading.
					m_DA.Fill(m_DS,p_TableName);
					m_DS.Tables[p_TableName].ExtendedProperties["SelectSQL"]=m_Cmd.CommandText;
					return m_DS.Tables[p_TableName];
				}
			}
			catch(Exception e)
			{
				throw new Exception(e.Message);
			}
		}
		
		public void UpdateTable(DataTable p_DataTable)
		{
			// The builder keeps the commands of the first table it saw; the table's own select
			// and a refresh make it generate them for this table.
			m_Cmd.CommandText=(string)p_DataTable.ExtendedProperties["SelectSQL"];
			m_Builder.RefreshSchema();
			m_DA.Update(p_DataTable);
		}

		public void Close()
		{
			m_Cmd.Dispose();
			m_DA.Dispose();
			m_DS.Dispose();
			m_Conn.Close();
			m_Conn.Dispose();
			// Fresh objects let the next Conn access reopen and rewire everything.
			m_Cmd=new SqliteCommand();
			m_Conn=new SqliteConnection();
			m_DS=new DataSet();
			m_DA=new SqliteDataAdapter();
		}
	}
}
