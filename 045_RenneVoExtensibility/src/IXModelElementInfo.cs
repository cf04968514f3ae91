/*
 * Description of one model element and its optional initial constant.
 */
namespace RenneVo.Extensibility
{
	public interface IXModelElementInfo
	{

		string ID { get; }
		string Description { get; }
		bool ExtractOnly { get; }

		bool InitialConstantProvided { get; set; }
		string InitialConstant { get; }

    }
}
