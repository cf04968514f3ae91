namespace BotGateway.Client.Dispatch.Contracts
{
    /*
     * This interface contains the list of functions provides by the service
     * destined for the client.
     */
	public interface ICreateService 
    {
        /// <summary>
        /// Service contract mirrored by the ICreateService_ message pairs.
        /// </summary>
        bool IsMaintenanceModeOn { get; set; }
        int AddTwoNums(int a, int b);
    }
}
