/*
 * Binding is the abstract base for what a paster/extractor is attached to: nothing, a snippet key,
 * or a constant. The XmlInclude attributes let XmlSerializer write and read any of the three
 * subclasses wherever a Binding-typed member is serialized. KeyUpdate lets a snippet binding
 * follow a key rename, and Clone gives each caller its own copy, except for BindingNone.
 */
using System;
using System.Xml.Serialization;

namespace RenneVo.Core
{
	/// <summary>Summary description for Binding.  Pastor (paste-er/extractor) can be bound to a snippet or contant or null.</summary>
	[XmlInclude(typeof(BindingNone))]
	[XmlInclude(typeof(BindingSnippet))]
	[XmlInclude(typeof(BindingConstant))]
	public abstract class Binding : ICloneable
	{
		/// <summary>
		/// BindingNone holds no state, so this one shared instance can stand for every unbound
		/// element.
		/// </summary>
		private static readonly BindingNone _none = new BindingNone();

		/// <summary>
		/// Called with the old and new snippet key after a rename; only BindingSnippet changes
		/// anything.
		/// </summary>
		public abstract void KeyUpdate(string oldKey, string newKey);


		public static BindingNone None
		{
			get
			{
				return _none;
			}
		}

		public abstract string Key { get; set; }

		public abstract object Clone();
	}

	public class BindingNone : Binding
	{
		public override void KeyUpdate(string oldKey, string newKey)
		{
			
		}

		/// <summary>
		/// The getter always yields null and the setter discards the value, so an unbound element
		/// has no key.
		/// </summary>
		public override string Key
		{
			get
			{
				return null;
			}
			set
			{

			}
		}

		/// <summary>
		/// Returns itself because there is no state to copy.
		/// </summary>
		public override object Clone()
		{
			return this;
		}
	}

	public class BindingSnippet : Binding
	{
		private string _key;


		public BindingSnippet()
		{
		}

		public BindingSnippet(string snippetKey)
		{
			_key = snippetKey;
		}


		public override string Key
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

		public override void KeyUpdate(string oldKey, string newKey)
		{
			// Matches the whole key or keys nested under it with "/". With _key "A/B",
			// KeyUpdate("A", "X") gives "X" + "/B" = "X/B". A key "AB" is left alone because it
			// neither equals "A" nor starts with "A/".
			if (_key != null && (_key == oldKey || _key.StartsWith(oldKey + "/")))
				_key = newKey + _key.Substring(oldKey.Length);
		}

		public override object Clone()
		{
			return new BindingSnippet(Key);
		}
	}

	public class BindingConstant : Binding
	{
		private ConstantExtractorPastor _constantExtractorPastor;

		public BindingConstant()
		{
		}

		public BindingConstant(ConstantExtractorPastor constant)
		{
			_constantExtractorPastor = constant;
		}

		public ConstantExtractorPastor ConstantExtractorPastor
		{
			get
			{
				return _constantExtractorPastor;
			}
			set
			{
				_constantExtractorPastor = value;
			}
		}


		/// <summary>
		/// The getter reads the wrapped constant's Value, so a constant must be set first. The
		/// setter replaces the constant object rather than changing the existing one.
		/// </summary>
		public override string Key
		{
			get
			{
				return _constantExtractorPastor.Value;
			}
			set
			{
				_constantExtractorPastor = new ConstantExtractorPastor(value);
			}
		}

		public override void KeyUpdate(string oldKey, string newKey)
		{
		}

		/// <summary>
		/// Builds a new ConstantExtractorPastor from the value, so the copy does not share the
		/// constant object.
		/// </summary>
		public override object Clone()
		{
			return new BindingConstant(new ConstantExtractorPastor(_constantExtractorPastor.Value));
		}
	}
}
