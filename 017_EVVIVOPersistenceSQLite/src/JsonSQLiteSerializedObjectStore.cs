/*
 * Stores JSON text in one SQLite table keyed by scope and entry key, and converts it to and from
 * typed objects with Json.NET. The constructor makes sure the file and table exist, then keeps one
 * connection open until Dispose closes it. Typed methods serialize or deserialize and then call
 * the string-level methods, which run parameterized SQL under a process-wide reader/writer lock.
 * Field updates read the matching rows first, release the read lock, edit the JSON, and write each
 * row back separately.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Threading;
using EVVIVO.Persistence.Contracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace EVVIVO.Persistence.SQLite;

public class JsonSQLiteSerializedObjectStore : ISerializedObjectStore, IQueryableObjectStore, IDisposable
{
	/// <summary>
	/// Static, so every instance in the process shares it: reads on any instance run together,
	/// while a save or delete waits for all readers and blocks everyone else. It is created without
	/// recursion support, so no method here calls another while it holds the lock.
	/// </summary>
	private static readonly ReaderWriterLockSlim DatabaseLock = new ReaderWriterLockSlim();

	private readonly JsonSerializerSettings _serializerSettings;

	private readonly SQLiteConnection _connection;

	public JsonSQLiteSerializedObjectStore(string dbFilePath)
	{
		// Auto writes a type name only where the runtime type differs from the declared one, so a
		// derived object stored under a base type comes back as the derived type; Simple leaves
		// version details out of the assembly name.
		_serializerSettings = new JsonSerializerSettings
		{
			TypeNameHandling = TypeNameHandling.Auto,
			TypeNameAssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple
		};
		string connectionString = SQLiteUtility.CreateSQLiteDatabase(dbFilePath);
		_connection = new SQLiteConnection(connectionString);
		_connection.Open();
	}

	public bool TryGetConfigurationEntry<T>(string scopeKey, string entryKey, out T entry)
	{
		string json;
		if (!TryGetConfigurationEntry(scopeKey, entryKey, out json))
		{
			entry = default(T);
			return false;
		}
		// Deserialization errors throw from here; only a missing row gives false.
		entry = JsonConvert.DeserializeObject<T>(json, _serializerSettings);
		return true;
	}

	public bool TryGetConfigurationEntry(string scopeKey, string entryKey, out string entry)
	{
		DatabaseLock.EnterReadLock();
		try
		{
			// A null key drops its condition, so a null scope with entryKey "a" matches "a" in any
			// scope, and both null match any row; only the first row read is returned, in whatever
			// order SQLite gives.
			using (SQLiteCommand sQLiteCommand = new SQLiteCommand("SELECT * FROM JSONObjectStore\r\n                        WHERE (@ScopeKey IS NULL OR JSONObjectStore.ScopeKey = @ScopeKey) \r\n                        AND (@EntryKey IS NULL OR JSONObjectStore.EntryKey = @EntryKey)", _connection))
			{
				sQLiteCommand.Parameters.AddWithValue("ScopeKey", scopeKey);
				sQLiteCommand.Parameters.AddWithValue("EntryKey", entryKey);
				using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
				{
					if (!sQLiteDataReader.HasRows)
					{
						entry = null;
						return false;
					}
					while (sQLiteDataReader.Read())
					{
						entry = sQLiteDataReader["JSONEntry"] as string;
						return true;
					}
				}
			}
		}
		finally
		{
			DatabaseLock.ExitReadLock();
		}
		entry = null;
		return false;
	}

	/// <summary>
	/// Returns false only when no row matches; every matching row is deserialized as T, so the
	/// scope should hold only that shape.
	/// </summary>
	public bool TryGetConfigurationScopeEntries<T>(string scopeKey, out IEnumerable<T> entries)
	{
		IEnumerable<PersistedValue> scopeEntries = GetScopeEntries(scopeKey);
		if (scopeEntries == null)
		{
			entries = null;
			return false;
		}
		List<T> list = new List<T>();
		foreach (PersistedValue persistedValue in scopeEntries)
		{
			T item = JsonConvert.DeserializeObject<T>(persistedValue.Value, _serializerSettings);
			list.Add(item);
		}
		entries = list;
		return true;
	}

	public bool TryGetConfigurationScopeEntries(string scopeKey, out IEnumerable<PersistedValue> entries)
	{
		IEnumerable<PersistedValue> scopeEntries = GetScopeEntries(scopeKey);
		entries = scopeEntries;
		return entries != null;
	}

	public bool TryGetConfigurationEntries(string scopeKey, string keySearchPattern, out IEnumerable<PersistedValue> entries)
	{
		DatabaseLock.EnterReadLock();
		try
		{
			// The key filter always goes through LIKE, so unlike the single-entry lookup a null
			// pattern is not a wildcard; keySearchPattern must not be null, because Replace is
			// called on it.
			using (SQLiteCommand sQLiteCommand = new SQLiteCommand("SELECT * FROM JSONObjectStore\r\n                        WHERE (@ScopeKey IS NULL OR JSONObjectStore.ScopeKey = @ScopeKey)\r\n                        AND JSONObjectStore.EntryKey LIKE @EntryKey;", _connection))
			{
				sQLiteCommand.Parameters.AddWithValue("ScopeKey", scopeKey);
				// A star becomes the SQL wildcard, so "user*" becomes "user%" and matches "user1"
				// and "users"; percent and underscore already in the pattern also act as
				// wildcards, and SQLite LIKE ignores ASCII case by default.
				sQLiteCommand.Parameters.AddWithValue("EntryKey", keySearchPattern.Replace("*", "%"));
				using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
				{
					if (!sQLiteDataReader.HasRows)
					{
						entries = null;
						return false;
					}
					List<PersistedValue> list = new List<PersistedValue>();
					while (sQLiteDataReader.Read())
					{
						string jsonNativeType = sQLiteDataReader["JSONEntry"] as string;
						string text = sQLiteDataReader["EntryKey"] as string;
						PersistedValue item = new PersistedValue
						{
							Scope = sQLiteDataReader["ScopeKey"] as string,
							Key = text,
							Value = jsonNativeType
						};
						list.Add(item);
					}
					entries = list;
					return true;
				}
			}
		}
		finally
		{
			DatabaseLock.ExitReadLock();
		}
	}

	/// <summary>
	/// Uses the same query and pattern rules as the string overload, but deserializes each
	/// JSONEntry straight to TObj; no match gives false and null, not an empty list.
	/// </summary>
	public bool TryGetConfigurationEntries<TObj>(string scopeKey, string searchPattern, out IEnumerable<TObj> entries)
	{
		DatabaseLock.EnterReadLock();
		try
		{
			using (SQLiteCommand sQLiteCommand = new SQLiteCommand("SELECT * FROM JSONObjectStore\r\n                        WHERE (@ScopeKey IS NULL OR JSONObjectStore.ScopeKey = @ScopeKey)\r\n                        AND JSONObjectStore.EntryKey LIKE @EntryKey;", _connection))
			{
				sQLiteCommand.Parameters.AddWithValue("ScopeKey", scopeKey);
				sQLiteCommand.Parameters.AddWithValue("EntryKey", searchPattern.Replace("*", "%"));
				using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
				{
					if (!sQLiteDataReader.HasRows)
					{
						entries = null;
						return false;
					}
					List<TObj> list = new List<TObj>();
					while (sQLiteDataReader.Read())
					{
						TObj item = JsonConvert.DeserializeObject<TObj>(sQLiteDataReader["JSONEntry"] as string, _serializerSettings);
						list.Add(item);
					}
					entries = list;
					return true;
				}
			}
		}
		finally
		{
			DatabaseLock.ExitReadLock();
		}
	}

	/// <summary>
	/// Reads the whole scope and keeps only scope and key; a null scope lists keys across all
	/// scopes.
	/// </summary>
	public bool TryGetValuelessScopeKeyEntries(string scope, out IEnumerable<PersistedScopeAndKey> entries)
	{
		if (!TryGetConfigurationScopeEntries(scope, out IEnumerable<PersistedValue> scopeValues))
		{
			entries = null;
			return false;
		}
		List<PersistedScopeAndKey> list = new List<PersistedScopeAndKey>();
		foreach (PersistedValue persistedValue in scopeValues)
		{
			list.Add(new PersistedScopeAndKey
			{
				Scope = persistedValue.Scope,
				Key = persistedValue.Key
			});
		}
		entries = list;
		return true;
	}

	public bool TryGetValuelessScopeKeyEntries(string scope, string searchPattern, out IEnumerable<PersistedScopeAndKey> entries)
	{
		if (!TryGetConfigurationEntries(scope, searchPattern, out IEnumerable<PersistedValue> matchingValues))
		{
			entries = null;
			return false;
		}
		List<PersistedScopeAndKey> list = new List<PersistedScopeAndKey>();
		foreach (PersistedValue persistedValue in matchingValues)
		{
			list.Add(new PersistedScopeAndKey
			{
				Scope = persistedValue.Scope,
				Key = persistedValue.Key
			});
		}
		entries = list;
		return true;
	}

	/// <summary>
	/// Serializes with the same settings used for reads, so type names written here can be resolved
	/// when the entry is loaded.
	/// </summary>
	public bool TrySaveConfigurationEntry<T>(string scopeKey, string entryKey, T entry, StorageMethod storageMethod = StorageMethod.json, int? ttlSeconds = null)
	{
		string persistEntry = JsonConvert.SerializeObject(entry, _serializerSettings);
		return TrySaveConfigurationEntry(scopeKey, entryKey, persistEntry);
	}

	public bool TrySaveConfigurationEntry(string scopeKey, string entryKey, string entry, StorageMethod storageMethod = StorageMethod.json, int? ttlSeconds = null)
	{
		DatabaseLock.EnterWriteLock();
		try
		{
			// The table's primary key is (ScopeKey, EntryKey), so saving an existing pair replaces
			// its JSON instead of adding a row; NOT NULL columns make a null key or entry fail the
			// statement with an exception.
			using (SQLiteCommand sQLiteCommand = new SQLiteCommand("INSERT OR REPLACE INTO JSONObjectStore (ScopeKey, EntryKey, JSONEntry)\r\n                                VALUES (@ScopeKey, @EntryKey, @JSONEntry)", _connection))
			{
				sQLiteCommand.Parameters.AddWithValue("EntryKey", entryKey);
				sQLiteCommand.Parameters.AddWithValue("ScopeKey", scopeKey);
				sQLiteCommand.Parameters.AddWithValue("JSONEntry", entry);
				// Any count other than one gives false; finally still releases the lock.
				if (sQLiteCommand.ExecuteNonQuery() == 1)
				{
					return true;
				}
			}
		}
		finally
		{
			DatabaseLock.ExitWriteLock();
		}
		return false;
	}

	/// <summary>
	/// Entries are saved one at a time without a transaction, so when one fails the earlier ones
	/// stay written and the rest are not attempted.
	/// </summary>
	public bool TrySaveConfigurationEntries(string scopeKey, Dictionary<string, string> entries, StorageMethod storageMethod = StorageMethod.json, int? ttlSeconds = null)
	{
		foreach (KeyValuePair<string, string> item in entries)
		{
			if (!TrySaveConfigurationEntry(scopeKey, item.Key, item.Value))
			{
				return false;
			}
		}
		return true;
	}

	public bool TryDeleteConfigurationEntry(string scopeKey, string entryKey)
	{
		DatabaseLock.EnterWriteLock();
		try
		{
			// Both keys are compared by equality, so wildcards and nulls match nothing here; true
			// means the delete reported at least one affected row.
			using (SQLiteCommand sQLiteCommand = new SQLiteCommand("DELETE FROM JSONObjectStore\r\n\t                            WHERE JSONObjectStore.ScopeKey = @ScopeKey \r\n\t\t                        AND JSONObjectStore.EntryKey = @EntryKey;\r\n\t                            SELECT changes()", _connection))
			{
				sQLiteCommand.Parameters.AddWithValue("EntryKey", entryKey);
				sQLiteCommand.Parameters.AddWithValue("ScopeKey", scopeKey);
				if (sQLiteCommand.ExecuteNonQuery() != 0)
				{
					return true;
				}
			}
		}
		finally
		{
			DatabaseLock.ExitWriteLock();
		}
		return false;
	}

	public void Dispose()
	{
		_connection.Close();
		_connection.Dispose();
	}

	/// <summary>
	/// Shared reader behind both scope-entry methods; it returns null instead of an empty list when
	/// nothing matches, and callers turn that into false.
	/// </summary>
	private IEnumerable<PersistedValue> GetScopeEntries(string scopeKey)
	{
		DatabaseLock.EnterReadLock();
		try
		{
			// With a null scopeKey the condition holds for every row, so the whole table is
			// returned.
			using (SQLiteCommand sQLiteCommand = new SQLiteCommand("SELECT * FROM JSONObjectStore\r\n                        WHERE (@ScopeKey IS NULL OR JSONObjectStore.ScopeKey = @ScopeKey)", _connection))
			{
				sQLiteCommand.Parameters.AddWithValue("ScopeKey", scopeKey);
				using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
				{
					if (!sQLiteDataReader.HasRows)
					{
						return null;
					}
					List<PersistedValue> list = new List<PersistedValue>();
					while (sQLiteDataReader.Read())
					{
						string jsonNativeType = sQLiteDataReader["JSONEntry"] as string;
						string text = sQLiteDataReader["EntryKey"] as string;
						PersistedValue item = new PersistedValue
						{
							Scope = sQLiteDataReader["ScopeKey"] as string,
							Key = text,
							Value = jsonNativeType
						};
						list.Add(item);
					}
					return list;
				}
			}
		}
		finally
		{
			DatabaseLock.ExitReadLock();
		}
	}

	/// <summary>
	/// Loads every match into memory and then pages it: skip 10 with take 5 yields matches 11 to 15
	/// in database order; no match gives an empty sequence, not null.
	/// </summary>
	public IEnumerable<TObj> GetQueryableConfigurationEntries<TObj>(string scopeKey, string keySearchPattern, int skip, int take, string orderBy = null, bool ascending = true, string filterField = null, string filterQuery = null)
	{
		IEnumerable<TObj> entries;
		if (!TryGetConfigurationEntries<TObj>(scopeKey, keySearchPattern, out entries))
		{
			return Enumerable.Empty<TObj>();
		}
		return entries.Skip(skip).Take(take);
	}

	/// <summary>
	/// The read lock is released before each save takes the write lock, so a row changed in between
	/// can be overwritten.
	/// </summary>
	public bool UpdateQueryableConfigurationEntries<TObj>(string scopeKey, string keySearchPattern, string updateField, TObj updateValue)
	{
		TryGetConfigurationEntries(scopeKey, keySearchPattern, out IEnumerable<PersistedValue> entries);
		// No match leaves entries null, so the loop runs zero times and the method returns true.
		foreach (PersistedValue item in entries ?? Enumerable.Empty<PersistedValue>())
		{
			// Each stored value must be a JSON object that already contains updateField, or the
			// parse or the property lookup throws; for example {"a":1} with updateField "a" and
			// value 2 is saved as {"a":2}.
			JObject jObject = JObject.Parse(item.Value);
			// updateValue must be a primitive JSON value such as a string, number or bool, since
			// JValue rejects other objects.
			jObject.Property(updateField).Value = new JValue(updateValue);
			if (!TrySaveConfigurationEntry(item.Scope, item.Key, jObject.ToString(Formatting.None)))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// The single entryKey is still used as a LIKE pattern, so "*" or "%" in it can update several
	/// rows; otherwise this works like the queryable update.
	/// </summary>
	public bool UpdateNativeConfigurationEntry<T>(string scopeKey, string entryKey, string updateField, T updateValue)
	{
		TryGetConfigurationEntries(scopeKey, entryKey, out IEnumerable<PersistedValue> entries);
		foreach (PersistedValue item in entries ?? Enumerable.Empty<PersistedValue>())
		{
			JObject jObject = JObject.Parse(item.Value);
			jObject.Property(updateField).Value = new JValue(updateValue);
			if (!TrySaveConfigurationEntry(item.Scope, item.Key, jObject.ToString(Formatting.None)))
			{
				return false;
			}
		}
		return true;
	}
}
