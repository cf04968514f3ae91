using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Text.RegularExpressions;
using RenneVo.Common;
using RenneVo.Common.Logger;
using RenneVo.Common.TextScraper;
using RenneVo.DMS.Service.Log;

namespace RenneVo.DMS.Service.Plugins.TextScraper
{
    /// <summary>
    /// Scrapes the text that windows draw inside a screen region: the text-output hook is set,
    /// the windows chosen by the redraw type repaint, and the caught text becomes a TextResult
    /// (lines top to bottom, left to right, with their blocks). A hook that cannot be set is
    /// answered with FaultException&lt;TextResult&gt; "failed in installing hook".
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class TextScraperService : ITextScraperService
    {
        private const int COORD_OFFSET = 3;
        private RedrawWindowType _redrawType = RedrawWindowType.TopWindow;
        private readonly object _subcriberLock = new object();
        private readonly Dictionary<Subscriber, IEventNotificationCallback> _subscribers = new Dictionary<Subscriber, IEventNotificationCallback>();

        public TextScraperService()
        {
            LogHelper.InitLog(LogType.Diagnostic | LogType.Callback);
            LogHelper.SubcribeLog(LogType.Diagnostic, MessageType.All);
            LogHelper.SubcribeLog(LogType.Callback, MessageType.All);
            var callBackLog = LogHelper.GetSubcribeLog(LogType.Callback) as CallBackLogger;
            if (callBackLog != null)
                callBackLog.OnReceiveLog += OnSendLog;
        }

        public TextResult ScrapeText(Rectangle screenCoordinate)
        {
            return ToResult(Scrape(screenCoordinate));
        }

        public TextResult ScrapeAndFindRegex(Rectangle screenCoordinate, string targetRegex)
        {
            List<Block> blocks = Scrape(screenCoordinate);
            if (!string.IsNullOrEmpty(targetRegex))
                blocks = blocks.Where(b => Regex.IsMatch(b.Text, targetRegex)).ToList();
            return ToResult(blocks);
        }

        public TextResult ScrapeAndFindText(Rectangle screenCoordinate, string searchText)
        {
            List<Block> blocks = Scrape(screenCoordinate);
            if (!string.IsNullOrEmpty(searchText))
                blocks = blocks.Where(b => b.Text.Contains(searchText)).ToList();
            return ToResult(blocks);
        }

        public void SetConfiguration(RedrawWindowType redrawType)
        {
            _redrawType = redrawType;
        }

        public void CloseService()
        {
        }

        public void Ping()
        {
            LogHelper.Logger.TraceDebug("----------Client pings");
        }

        public void SetClientProcessID(int processID)
        {
            ClientMonitor.Instance.AddClientProcessId(processID);
        }

        public void Subscribe(Guid subID)
        {
            var client = OperationContext.Current.GetCallbackChannel<IEventNotificationCallback>();
            lock (_subcriberLock)
            {
                var subscriber = new Subscriber { SubID = subID };
                if (!_subscribers.ContainsKey(subscriber))
                    _subscribers.Add(subscriber, client);
            }
        }

        public void UnSubscribe(Guid subID)
        {
            lock (_subcriberLock)
                _subscribers.Remove(new Subscriber { SubID = subID });
        }

        public void EnableLog(MessageType types)
        {
            LogHelper.SubcribeLog(LogType.Callback, types);
            LogHelper.SubcribeLog(LogType.Diagnostic, types);
        }

        public void DisableLog(MessageType types)
        {
            LogHelper.UnSubcribeLog(LogType.Callback, types);
            LogHelper.UnSubcribeLog(LogType.Diagnostic, types);
        }

        #region Private Methods
        /// <summary>
        /// TryAll repaints the top window, then the window under the zone, then the zone alone, and
        /// stops at the first repaint that gives text.
        /// </summary>
        private List<Block> Scrape(Rectangle screenCoordinate)
        {
            LogHelper.Logger.TraceInfo(string.Format("Scrape text at {0} {1} {2} {3}, redraw {4}",
                screenCoordinate.Left, screenCoordinate.Top, screenCoordinate.Width, screenCoordinate.Height, _redrawType));
            RedrawWindowType[] redrawTypes = _redrawType == RedrawWindowType.TryAll
                ? new[] { RedrawWindowType.TopWindow, RedrawWindowType.SmallestWindow, RedrawWindowType.ScrapeZone }
                : new[] { _redrawType };
            List<Block> blocks = new List<Block>();
            foreach (RedrawWindowType redrawType in redrawTypes)
            {
                using (var hook = new TextOutHook())
                {
                    if (!hook.Install(screenCoordinate))
                    {
                        var failed = new TextResult { Message = "Text scrape failed in installing hook" };
                        LogHelper.Logger.TraceError(failed.Message);
                        throw new FaultException<TextResult>(failed, failed.Message);
                    }
                    Redraw(screenCoordinate, redrawType);
                    blocks = hook.GetBlocks().Where(b => b.Location.IntersectsWith(screenCoordinate) && !string.IsNullOrWhiteSpace(b.Text)).ToList();
                }
                if (blocks.Count > 0)
                    break;
            }
            return blocks;
        }

        private static void Redraw(Rectangle screenCoordinate, RedrawWindowType redrawType)
        {
            const uint flags = RedrawNative.RDW_INVALIDATE | RedrawNative.RDW_ERASE | RedrawNative.RDW_ALLCHILDREN | RedrawNative.RDW_UPDATENOW;
            switch (redrawType)
            {
                case RedrawWindowType.TopWindow:
                    RedrawNative.RedrawWindow(RedrawNative.GetForegroundWindow(), IntPtr.Zero, IntPtr.Zero, flags);
                    break;
                case RedrawWindowType.SmallestWindow:
                    IntPtr window = Utility.WindowFromPoint(screenCoordinate.Left + screenCoordinate.Width / 2, screenCoordinate.Top + screenCoordinate.Height / 2);
                    RedrawNative.RedrawWindow(window, IntPtr.Zero, IntPtr.Zero, flags);
                    break;
                default:
                    var rect = new RedrawNative.RECT { Left = screenCoordinate.Left, Top = screenCoordinate.Top, Right = screenCoordinate.Right, Bottom = screenCoordinate.Bottom };
                    RedrawNative.RedrawWindow(IntPtr.Zero, ref rect, IntPtr.Zero, flags);
                    break;
            }
        }

        /// <summary>
        /// Blocks whose tops lie within COORD_OFFSET pixels share a line; lines run top to bottom
        /// and their blocks left to right, separated by a space.
        /// </summary>
        private static TextResult ToResult(List<Block> blocks)
        {
            var lines = new List<List<Block>>();
            foreach (Block block in blocks.OrderBy(b => b.Location.Y).ThenBy(b => b.Location.X))
            {
                List<Block> line = lines.FirstOrDefault(l => Math.Abs(l[0].Location.Y - block.Location.Y) <= COORD_OFFSET);
                if (line == null)
                    lines.Add(line = new List<Block>());
                line.Add(block);
            }
            return new TextResult
            {
                Value = string.Join(Environment.NewLine, lines.Select(l => string.Join(" ", l.OrderBy(b => b.Location.X).Select(b => b.Text)))),
                Success = blocks.Count > 0,
                Blocks = lines.SelectMany(l => l.OrderBy(b => b.Location.X)).ToList()
            };
        }

        private void OnSendLog(object sender, LogEventArgs e)
        {
            lock (_subcriberLock)
            {
                var closed = new List<Subscriber>();
                foreach (var pair in _subscribers)
                {
                    if (((ICommunicationObject)pair.Value).State == CommunicationState.Opened)
                        pair.Value.OnSendLog(e.Type, e.Message);
                    else
                        closed.Add(pair.Key);
                }
                foreach (Subscriber subscriber in closed)
                    _subscribers.Remove(subscriber);
            }
        }
        #endregion
    }

    /// <summary>
    /// user32 calls that make the windows under the scrape zone repaint.
    /// </summary>
    internal static class RedrawNative
    {
        public const uint RDW_INVALIDATE = 0x0001;
        public const uint RDW_ERASE = 0x0004;
        public const uint RDW_ALLCHILDREN = 0x0080;
        public const uint RDW_UPDATENOW = 0x0100;
        public const uint GA_ROOT = 2;

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left, Top, Right, Bottom;
        }

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr GetAncestor(IntPtr hwnd, uint flags);

        [DllImport("user32.dll")]
        public static extern bool RedrawWindow(IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, uint flags);

        [DllImport("user32.dll")]
        public static extern bool RedrawWindow(IntPtr hWnd, ref RECT lprcUpdate, IntPtr hrgnUpdate, uint flags);
    }
}
