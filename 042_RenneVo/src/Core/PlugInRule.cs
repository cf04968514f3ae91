/*
 * Holds a key plus two flags, IncludesRegex and Install, as plain get/set properties; nothing here
 * reads or checks them, so their meaning is left to callers.
 */
namespace RenneVo.Core
{
	/// <summary>Summary description for PlugInRule.</summary>
	public class PlugInRule
	{
		private bool _includesRegex;
		private string _key;
		private bool _install;

		public bool IncludesRegex
		{
			get
			{
				return _includesRegex;
			}
			set
			{
				_includesRegex = value;
			}
		}

		public string Key
		{
			get
			{
				return _key;
			}
			set
			{
				_key = value;
			}
		}

		public bool Install
		{
			get
			{
				return _install;
			}
			set
			{
				_install = value;
			}
		}
	}
}
