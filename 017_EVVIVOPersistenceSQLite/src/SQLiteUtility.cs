/*
 * Prepares a SQLite database file for the store. It resolves the path, creates the folder and an
 * empty file when the file is missing, then opens a short-lived connection to create the
 * JSONObjectStore table if it does not exist. The store uses the returned connection string for
 * its long-lived connection.
 */
using System.Data.SQLite;
using System.IO;
using System.Threading;


namespace EVVIVO.Persistence.SQLite;

public static class SQLiteUtility
{
	/// <summary>
	/// Serializes table creation among callers of this class; it is separate from the store's own
	/// lock.
	/// </summary>
	private static readonly ReaderWriterLockSlim DatabaseLock = new ReaderWriterLockSlim();

	private const string createDbCommand = "CREATE TABLE IF NOT EXISTS JSONObjectStore (\r\n                                       [ScopeKey] TEXT NOT NULL,                                       \r\n                                       [EntryKey] TEXT NOT NULL,\r\n                                       [JSONEntry] TEXT NOT NULL,\r\n                                       PRIMARY KEY (ScopeKey, EntryKey));";

	public static string EnsureSQLiteDatabaseExists(string dbFilePath)
	{
		string fullPath = Path.GetFullPath(dbFilePath);
		string directoryName = Path.GetDirectoryName(fullPath);
		if (!File.Exists(fullPath))
		{
			Directory.CreateDirectory(directoryName);
			SQLiteConnection.CreateFile(fullPath);
		}
		return fullPath;
	}

	public static string CreateSQLiteDatabase(string dbFilePath)
	{
		string fullPath = EnsureSQLiteDatabaseExists(dbFilePath);
		string connectionString = "Data Source=" + fullPath + ";";
		DatabaseLock.EnterWriteLock();
		try
		{
			using (SQLiteConnection sQLiteConnection = new SQLiteConnection(connectionString))
			{
				sQLiteConnection.Open();
				using (SQLiteCommand sQLiteCommand = new SQLiteCommand(createDbCommand, sQLiteConnection))
				{
					sQLiteCommand.ExecuteNonQuery();
				}
				sQLiteConnection.Close();
				return connectionString;
			}
		}
		finally
		{
			DatabaseLock.ExitWriteLock();
		}
	}
}
