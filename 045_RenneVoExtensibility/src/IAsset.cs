/*
 * An asset stored as XML text at a URL, possibly read-only.
 */
namespace RenneVo.Extensibility
{
	public interface IAsset
	{

		string URL { get; set;}
		string XML { get; set;}

        string Name { get; }

        bool ReadOnly { get; }
    }
}
