/*
 * A placeholder transformer for a step not yet chosen: it is always valid and returns its input
 * unchanged.
 */
namespace RenneVo.Core.StringTransformer
{
	public class TransformerNew : Transformer
	{
		public override string Caption => "<Select a Tranformer>";

		public override string Description => "Use the combobox to select a transformation";

		public override string FullDescription => "<New>";

		public override bool Valid() => true;

		public override string Perform(string data) => data;
	}
}
