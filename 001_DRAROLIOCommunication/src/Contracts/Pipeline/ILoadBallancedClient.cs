namespace DRAROLIO.Communication.Contracts.Pipeline
{
    /// <summary>
    /// Marks a client that spreads its sends over several inner pipelines.
    /// </summary>
    public interface ILoadBallancedClient
    {
    }
}
