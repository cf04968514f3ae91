using RenneVo.AccessibleObject;

namespace RenneVo.Core
{
    /// <summary>
    /// NodeLink asks its FindIt host whether a path depends on a FindIt (such paths are not cached). The host
    /// interface (027's IFindItHost) does not declare that question, so it is answered here: by the host itself
    /// when it is a registered window, else from the path.
    /// </summary>
    internal static class FindItHostExtensions
    {
        public static bool FindItDependencyExists(this IFindItHost host, string path)
        {
            RegWin regWin = host as RegWin;
            if (regWin != null)
                return regWin.FindItDependencyExists(path);
            return path != null && path.Contains("(FindIt=");
        }
    }
}
