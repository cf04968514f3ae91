/*
 * Column names used by the JSON object store table.
 */
namespace EVVIVO.Persistence.SQLite;

public static class JsonSQLiteConstants
{
	public const string Col_JSONEntry = "JSONEntry";

	public const string Col_ScopeKey = "ScopeKey";

	public const string Col_EntryKey = "EntryKey";
}
