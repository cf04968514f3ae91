namespace RenneVo.Extensibility
{
    public interface IActionFileProvider : IFileProvider, IRegisterProvider
    {
    }
}
