/*
 * One row of the monitor list: job id and status, critical log message, automation name, bot name
 * and last update time. Status is a plain string here, not an RpaJobStatus.
 */
using System;

namespace BotService.Client.Contracts.Monitor
{
	public class RpaMonitorListDTO
	{
		// Job
		public int JobId { get; set; }
		public string Status { get; set; }

		// Critical Log
		public string CriticalLogMessage { get; set; }

		// Automation
		public string AutomationName { get; set; }

		// Bot
		public string BotName { get; set; }

		public DateTime LastUpdateTime { get; set; }
	}
}
