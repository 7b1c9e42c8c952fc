// Stands in for JRO.JetEngine (JetEngineClass), the Jet Replication Objects engine that clsWork.CompactDatabase
// uses to compact the project store. The store is an SQLite file here, so CompactDatabase writes a compacted
// copy of the source database to the destination file with SQLite's VACUUM INTO.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace JRO
{
	public interface JetEngine
	{
		void CompactDatabase(string SourceConnection, string Destconnection);
	}

	public class JetEngineClass : JetEngine
	{
		/// <summary>
		/// Both arguments are connection strings ("Provider=...;Data Source=file;"); the destination file must
		/// not exist yet.
		/// </summary>
		public virtual void CompactDatabase(string SourceConnection, string Destconnection)
		{
			using (SqliteConnection t_conn = new SqliteConnection("Data Source=" + DataSource(SourceConnection)))
			{
				t_conn.Open();
				using (SqliteCommand t_cmd = new SqliteCommand("VACUUM INTO @dest", t_conn))
				{
					t_cmd.Parameters.AddWithValue("@dest", DataSource(Destconnection));
					t_cmd.ExecuteNonQuery();
				}
			}
		}

		// The file named by "Data Source", with the program's Windows separators turned into this system's.
		private static string DataSource(string p_connection)
		{
			DbConnectionStringBuilder t_builder = new DbConnectionStringBuilder();
			t_builder.ConnectionString = p_connection;
			return ((string)t_builder["Data Source"]).Replace('\\', Path.DirectorySeparatorChar);
		}
	}
}
