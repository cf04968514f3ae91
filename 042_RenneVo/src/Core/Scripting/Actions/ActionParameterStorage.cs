/*
 * Keeps script action parameter values as keyed items and persists them as one XML string under
 * the ActionParameters value of RxRegistry.CurrentUser. Current loads the shared instance on first
 * access. GetValue reads from memory, while SetValue updates or appends an item and immediately
 * rewrites the whole store. Encrypted items hold DPAPI-protected text in memory and in the XML,
 * and decrypt only when Value is read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace RenneVo.Core.Scripting.Actions
{
	public class ActionParameterStorage
	{
		private static ActionParameterStorage _current;

		/// <summary>
		/// Exposed as an array so XmlSerializer can round-trip the list; the getter returns a copy
		/// and the setter replaces all contents.
		/// </summary>
		public ActionParameterStorageItem[] Items
		{
			get => _items.ToArray();
			set
			{
				_items.Clear();
				_items.AddRange(value);
			}
		}

        readonly List<ActionParameterStorageItem> _items = new List<ActionParameterStorageItem>();

		public string GetValue(string actionKey, string parameterID, string defaultValue)
		{
			// Keys take the form actionKey#parameterID, so "Mail" and "Password" give
			// "Mail#Password"; the first match wins, and a miss returns defaultValue.
			var key = actionKey + "#" + parameterID;

			foreach (var item in _items)
				if (item.Key == key)
					return item.Value;

			return defaultValue;
		}

		public void SetValue(string actionKey, string parameterID, string value, bool encrypted)
		{
			var key = actionKey + "#" + parameterID;

			foreach (var item in _items)
			{
				if (item.Key == key)
				{
					// An existing item keeps its type, so the encrypted flag only matters when a
					// new item is created.
					item.Value = value;
					Save();
					return;
				}
			}

			var newItem = encrypted
				? (ActionParameterStorageItem) new ActionParameterStorageItemEncrypted(key, value)
				: new ActionParameterStorageItem(key, value);
			_items.Add(newItem);
			Save();
		}

		public static ActionParameterStorage Current
		{
			get
			{
				if (_current == null)
					_current = Load();
				return _current;
			}
		}

		public static ActionParameterStorage Load()
		{
			try
			{
			    // A missing value, empty text or any failure while reading or deserializing falls
			    // through to a new, empty storage.
			    var xml = (string)RxRegistry.CurrentUser.GetValue("ActionParameters");

                if(!string.IsNullOrEmpty(xml))
				{
					// The item types are passed so that the derived encrypted class can appear
					// inside the Items array.
					var ser = new Serializer<ActionParameterStorage>(typeof(ActionParameterStorageItem), typeof(ActionParameterStorageItemEncrypted));
				    return ser.DeserializeFromString(xml);
				}
			}
			catch
			{
			}

			return new ActionParameterStorage();
		}

		public void Save()
		{
            var ser = new Serializer<ActionParameterStorage>(typeof(ActionParameterStorageItem), typeof(ActionParameterStorageItemEncrypted));

            string xml = ser.SerializeToString(this);

            RxRegistry.CurrentUser.SetValue("ActionParameters", xml);
		}
		
		public static string GetPath()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"AlvaDor\Commander\RenneVo.ActionParameters.xml");
		}
	}

	public class ActionParameterStorageItem
	{
		private string _key;
		private string _value;

		public ActionParameterStorageItem()
		{
		}

		public ActionParameterStorageItem(string key, string value)
		{
			_key = key;
			_value = value;
		}

		public string Key
		{
			get => _key;
			set => _key = value;
		}

		/// <summary>
		/// Value is excluded from the XML; RawValue carries the stored text, which for encrypted
		/// items is the cipher text.
		/// </summary>
		[XmlIgnore]
		public virtual string Value
		{
			get => _value;
			set => _value = value;
		}

		public string RawValue
		{
			get => _value;
			set => _value = value;
		}
	}

	public sealed class ActionParameterStorageItemEncrypted : ActionParameterStorageItem
	{
		public ActionParameterStorageItemEncrypted()
		{
		}

		public ActionParameterStorageItemEncrypted(string key, string value)
		{
			Key = key;
			Value = value;
		}

		[XmlIgnore]
		public override string Value
		{
			get => !string.IsNullOrEmpty(base.Value) ? Crypto.DecryptDataDPAPI(base.Value) : base.Value;
			// Null and empty strings pass through unchanged in both directions, so no DPAPI call
			// is made for them.
			set => base.Value = string.IsNullOrEmpty(value) ? value : Crypto.EncryptDataDPAPI(value);
		}
	}
}
