/*
 * Model file provider that also supplies default elements and elements to add.
 */
namespace RenneVo.Extensibility
{
    public interface IXModelFileProvider : IFileProvider
    {

		IXModelElementInfo[] GetAddElements(string[] existingIDs);
        IXModelElementInfo[] GetDefaultElements();
    }
}
