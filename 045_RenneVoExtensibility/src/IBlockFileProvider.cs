namespace RenneVo.Extensibility
{
    public interface IBlockFileProvider : IFileProvider, IRegisterProvider
    {
    }
}
