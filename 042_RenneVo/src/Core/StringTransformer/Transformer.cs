using System;
using System.Collections.Generic;
using System.Reflection;

namespace RenneVo.Core.StringTransformer
{
	/// <summary>
	/// One step of a string transformation Pipeline: Perform turns the input into the output. Steps are saved as XML
	/// (Serializers.TransformerSerializer), so every public property of a subclass is persisted.
	/// </summary>
	public abstract class Transformer
	{
		public abstract string Caption { get; }

		public abstract string Description { get; }

		public abstract string FullDescription { get; }

		public abstract bool Valid();

		public abstract string Perform(string data);

		/// <summary>
		/// The transformer types of this assembly, as extra types for the XML serializer. Only public, non-abstract
		/// subclasses are listed.
		/// </summary>
		public static Type[] GetAllTypes()
		{
			var results = new List<Type>();

			foreach (var t in Assembly.GetExecutingAssembly().GetExportedTypes())
			{
				if (t.IsSubclassOf(typeof(Transformer)) && !t.IsAbstract)
				{
					results.Add(t);
				}
			}

			return results.ToArray();
		}
	}
}
