/*
 * Starts logging, then opens three service hosts concurrently when the form is built, and starts
 * the client keep-alive once every open task has completed. The hosts live in static fields, so
 * they stay referenced for as long as the process runs.
 */
using RenneVo.Common.Logger;
using RenneVo.DMS.Service;
using RenneVo.DMS.Service.Log;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RenneVo.DMS.ServiceHost
{
    public partial class ServiceHostForm : Form
    {
        private static OCRServiceHost _scarServiceHost;

        private static TextScraperServiceHost _textScraperServiceHost;

        private static AccessibilityServiceHost _accessibilityServiceHost;

        public ServiceHostForm()
        {
            InitializeComponent();
            // Logging is set up before any host opens, so messages from opening are captured.
            LogHelper.InitLog(LogType.ServiceLog, null, null);
            LogHelper.SubcribeLog(LogType.ServiceLog, MessageType.Success | MessageType.Failed | MessageType.Warning | MessageType.Info);
            _scarServiceHost = new OCRServiceHost();
            Task<bool> ts1 = _scarServiceHost.OpenAsync();

            _textScraperServiceHost = new TextScraperServiceHost();
            Task<bool> ts2 = _textScraperServiceHost.OpenAsync();

            _accessibilityServiceHost = new AccessibilityServiceHost();
            Task<bool> ts3 = _accessibilityServiceHost.OpenAsync();
            // The continuation runs whatever the opens return, true, false or faulted, because the
            // bool results are never read.
            Task.WhenAll(ts1, ts2, ts3).ContinueWith(task => ClientMonitor.Instance.StartKeepAlive());
        }
    }
}
