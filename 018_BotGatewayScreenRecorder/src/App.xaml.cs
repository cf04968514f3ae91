/*
 * Runs a tray-only WPF app. The constructor refuses to run when another copy is already running,
 * sets up file logging and logs first-chance and unhandled exceptions. Startup then finds the tray
 * icon and starts the named-pipe RecorderServiceHost. Static UpdateStatus lets any thread swap the
 * tray icon between recording and idle, and the tray menu handlers show the version, restart or
 * quit; App_Exit flushes the log and hides the icon.
 */
using BotGateway.Services.Logger;
using Hardcodet.Wpf.TaskbarNotification;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Extensions.Logging;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace BotGateway.ScreenRecorder
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
	{
		private ILogger _logger;
        private static TaskbarIcon _tb;
		private TaskScheduler _UISyncContext;

		public App()
		{
            // Prevent multiple instance
            if (TrayAppIsRunning())
            {
                // Wait 3s then check again. There is a bug where restarted applications take an extra moment to shut the old instance down.
                System.Threading.Thread.Sleep(3000);
                if (TrayAppIsRunning())
                {
                    // Shutting down here returns before logging and the Exit handler are set up.
                    Application.Current.Shutdown();
                    return;
                }
            }

            Exit += App_Exit;

            LogHelper.InitLog();
            LogHelper.SubcribeLog(LogType.File, MessageType.Info | MessageType.Debug | MessageType.Error | MessageType.Warning);
			_logger = LogFactory.Current;

			// Every first-chance exception is logged at debug level, including ones that are
			// caught later, so the log can hold entries for errors that were handled.
			AppDomain.CurrentDomain.FirstChanceException +=
			(object o, FirstChanceExceptionEventArgs e) =>
			{
				_logger.LogDebug("First Chance Exception msg:{0}", e.Exception.Message);
			};
			AppDomain.CurrentDomain.UnhandledException +=
			(object o, UnhandledExceptionEventArgs e) =>
			{
				_logger.LogError("Unhandled exception, ex:{0}", e.ExceptionObject.ToString());
			};
		}

		private void App_OnStartup(object sender, StartupEventArgs e)
		{
            _tb = (TaskbarIcon)FindResource("MyNotifyIcon");
			_UISyncContext = TaskScheduler.FromCurrentSynchronizationContext();

			try
			{
				// A failure to start the host is logged and shown to the user, but the app keeps
				// running in the tray.
				RecorderServiceHost.Start();
			}
			catch (Exception ex)
			{
				_logger.LogError(ex.ToString());
				System.Windows.MessageBox.Show("Unable to host named pipe service successfully.");
			}
		}

        public static bool TrayAppIsRunning()
        {
            // The current process is always in the list, so a count above one means another
            // process with the same name exists.
            return Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1;
        }

        private void App_Exit(object sender, ExitEventArgs e)
        {
            try
            {
                _logger.LogInformation("Completed Shutdown, Releasing Log");
                // The half-second pause comes before releasing the log, and any error from logging
                // or release is swallowed so the icon still gets hidden.
                System.Threading.Thread.Sleep(500);
                LogHelper.ReleaseLog();
            }
            catch
            {
            }

            if (_tb != null)
            {
                _tb.Visibility = Visibility.Collapsed;
            }
        }

		public static void UpdateStatus(bool isRecording)
		{
			// BeginInvoke queues the icon change on the UI dispatcher without waiting, so worker
			// threads can call this; the icon is loaded again from the pack resource on each call.
			Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
			{
			    if (isRecording)
				{
                    var recordingIconStream = Application.GetResourceStream(new Uri("pack://application:,,,/Icons/recording.ico")).Stream;
				    _tb.Icon = new Icon(recordingIconStream);
				    return;
				}
			    var idleIconStream = Application.GetResourceStream(new Uri("pack://application:,,,/Icons/idle.ico")).Stream;
			    _tb.Icon = new Icon(idleIconStream);
			    return;
			}));
		}

		private void About_OnClick(object sender, RoutedEventArgs e)
		{
			_tb.ShowBalloonTip("AlvaDor BotGateway ScreenRecorder", this.GetVersionDescriptionText(), BalloonIcon.Info);
		}

		private string GetVersionDescriptionText()
		{
			return "Version " + typeof(App).Assembly.GetName().Version.ToString();
		}

		private void Restart_OnClick(object sender, RoutedEventArgs e)
		{
			// The new copy starts while this one is still running, which the constructor's delayed
			// recheck allows for.
			Process.Start(Application.ResourceAssembly.Location);
			Shutdown(0);
		}

		private void Quit_OnClick(object sender, RoutedEventArgs e)
		{
			Shutdown(0);
		}

		public void RunAction(Action act)
		{
			Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, act);
		}
	}
}
