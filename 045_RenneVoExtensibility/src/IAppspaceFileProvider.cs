namespace RenneVo.Extensibility
{
    public interface IAppspaceFileProvider : IFileProvider, IRegisterProvider
    {
    }
}
