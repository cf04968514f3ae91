namespace RenneVo.Core
{
    /// <summary>
    /// The connector manager of the running program (AppspaceManager in Commander, the editors' own in the editors),
    /// through which snippets, ClickIts, markers and button locations resolve their connectors.
    /// </summary>
    public static class GlobalConnector
    {
        public static IConnectorManager Manager { get; set; }
    }
}
