using System;
using System.Collections.Generic;

namespace RenneVo.Core
{
	/// <summary>
	/// The most recently used asset URLs of an editor, newest first, at most MaxEntries (the Appspace Editor has
	/// four recent-file slots). Kept in the user's RenneVo registry key under the list's name; Save writes it back.
	/// </summary>
	public class MRUFileList
	{
		public const int MaxEntries = 4;

		private readonly string _key;
		private readonly List<string> _list = new List<string>();

		public MRUFileList(string key)
		{
			_key = key;
			string[] saved = RxRegistry.CurrentUser.GetValue(_key) as string[];
			if (saved != null)
			{
				foreach (string url in saved)
					Add(url);
				_list.Reverse();
			}
		}

		public string[] GetList()
		{
			return _list.ToArray();
		}

		/// <summary>
		/// Puts url first; an equal entry (ignoring case) moves up rather than appearing twice.
		/// </summary>
		public void Add(string url)
		{
			Remove(url);
			_list.Insert(0, url);
			if (_list.Count > MaxEntries)
				_list.RemoveRange(MaxEntries, _list.Count - MaxEntries);
		}

		public void Remove(string url)
		{
			_list.RemoveAll(u => string.Equals(u, url, StringComparison.OrdinalIgnoreCase));
		}

		public void Save()
		{
			RxRegistry.CurrentUser.SetValue(_key, _list.ToArray(), Microsoft.Win32.RegistryValueKind.MultiString);
		}
	}
}
