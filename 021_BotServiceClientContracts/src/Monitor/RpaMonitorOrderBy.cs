/*
 * Sort column and sort direction choices for the monitor list. Each RpaMonitorOrderBy member
 * matches an RpaMonitorListDTO property of the same name.
 */
namespace BotService.Client.Contracts.Monitor
{
	public enum RpaMonitorOrderBy
	{
		JobId,
		Status,
		CriticalLogMessage,
		AutomationName,
		BotName,
		LastUpdateTime
	}

	public enum RpaMonitorOrderDirection
	{
		Asc,
		Desc
	}
}
