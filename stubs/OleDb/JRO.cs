// Stand-in for JRO (Microsoft Jet and Replication Objects): CompactDatabase writes a compacted
// copy of the source SQLite file to the destination with VACUUM INTO (see JetSql.cs).
using System.Data.OleDb;
using Mono.Data.Sqlite;

namespace JRO
{
    public interface JetEngine
    {
        void CompactDatabase(string SourceConnection, string Destconnection);
    }

    public class JetEngineClass : JetEngine
    {
        public void CompactDatabase(string SourceConnection, string Destconnection)
        {
            using (SqliteConnection source = new SqliteConnection(JetSql.SqliteConnectionString(SourceConnection)))
            {
                source.Open();
                using (SqliteCommand command = source.CreateCommand())
                {
                    command.CommandText = "VACUUM INTO @file";
                    command.Parameters.AddWithValue("@file", JetSql.FileOf(Destconnection));
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
