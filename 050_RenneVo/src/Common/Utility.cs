using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Automation;
using System.Xml;
using RenneVo.DMS.Utilities;

namespace RenneVo.Common
{
    /// <summary>
    /// Helpers shared by the text-scraper, accessibility and service-host parts.
    /// </summary>
    public static class Utility
    {
        [DllImport("user32.dll")]
        public static extern IntPtr WindowFromPoint(int xPoint, int yPoint);

        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        private const int LOGPIXELSX = 88;

        private static bool? _isWin81AndAbove;

        #region Blocks

        /// <summary>
        /// Reads the Block elements (Value and Location with Left, Top, Width, Height) at any depth.
        /// Empty or malformed XML gives an empty list.
        /// </summary>
        public static List<Block> XMLToBlocks(string xml)
        {
            List<Block> blocks = new List<Block>();
            if (string.IsNullOrEmpty(xml))
            {
                return blocks;
            }

            try
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.LoadXml(xml);
                foreach (XmlNode blockNode in document.SelectNodes("//Block"))
                {
                    Block block = new Block();
                    block.Text = blockNode["Value"] != null ? blockNode["Value"].InnerText : string.Empty;
                    XmlElement location = blockNode["Location"];
                    if (location != null)
                    {
                        block.Location = new Rectangle(Convert.ToInt32(location["Left"].InnerText), Convert.ToInt32(location["Top"].InnerText),
                            Convert.ToInt32(location["Width"].InnerText), Convert.ToInt32(location["Height"].InnerText));
                    }
                    block.Index = blocks.Count;
                    blocks.Add(block);
                }
            }
            catch (Exception)
            {
                blocks.Clear();
            }

            return blocks;
        }

        /// <summary>
        /// Writes the blocks in the form XMLToBlocks reads; null gives an empty string.
        /// </summary>
        public static string BlocksToXML(List<Block> blocks)
        {
            if (blocks == null)
            {
                return string.Empty;
            }

            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("Blocks");
            document.AppendChild(root);
            foreach (Block block in blocks)
            {
                XmlElement blockElement = document.CreateElement("Block");
                AddElement(blockElement, "Value", block.Text);
                XmlElement location = document.CreateElement("Location");
                AddElement(location, "Left", block.Location.Left.ToString());
                AddElement(location, "Top", block.Location.Top.ToString());
                AddElement(location, "Width", block.Location.Width.ToString());
                AddElement(location, "Height", block.Location.Height.ToString());
                blockElement.AppendChild(location);
                root.AppendChild(blockElement);
            }

            return document.OuterXml;
        }

        private static void AddElement(XmlElement parent, string name, string value)
        {
            XmlElement element = parent.OwnerDocument.CreateElement(name);
            element.InnerText = value ?? string.Empty;
            parent.AppendChild(element);
        }

        /// <summary>
        /// Start indexes of every occurrence of value in text (ordinal, overlapping allowed).
        /// </summary>
        public static IList<int> AllIndexesOf(string text, string value)
        {
            List<int> indexes = new List<int>();
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(value))
            {
                return indexes;
            }

            for (int index = text.IndexOf(value, StringComparison.Ordinal); index >= 0; index = text.IndexOf(value, index + 1, StringComparison.Ordinal))
            {
                indexes.Add(index);
            }

            return indexes;
        }

        #endregion

        #region Accessibility

        /// <summary>
        /// UI Automation control types keyed by programmatic name (for example "ControlType.Button").
        /// </summary>
        public static IDictionary<string, ControlType> GetAllAccessibilityControlTypes()
        {
            return typeof(ControlType).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.FieldType == typeof(ControlType))
                .Select(f => (ControlType)f.GetValue(null))
                .ToDictionary(t => t.ProgrammaticName, t => t);
        }

        /// <summary>
        /// Accepts "ControlType.Button" or "Button"; an unknown name gives null.
        /// </summary>
        public static ControlType StringToAccessibilityControlType(string controlType)
        {
            if (string.IsNullOrEmpty(controlType))
            {
                return null;
            }

            IDictionary<string, ControlType> types = GetAllAccessibilityControlTypes();
            ControlType type;
            if (types.TryGetValue(controlType, out type) || types.TryGetValue("ControlType." + controlType, out type))
            {
                return type;
            }

            return null;
        }

        /// <summary>
        /// UI Automation reports an infinite bounding rectangle, which arrives here as extreme
        /// integer values.
        /// </summary>
        public static bool IsRectangleInfinity(Rectangle rect)
        {
            return rect.X == int.MinValue || rect.Y == int.MinValue || rect.Width == int.MinValue || rect.Height == int.MinValue
                || rect.Width == int.MaxValue || rect.Height == int.MaxValue;
        }

        #endregion

        #region Process

        public static int GetSessionID()
        {
            return Process.GetCurrentProcess().SessionId;
        }

        /// <summary>
        /// The running process with the given name in this session, or null.
        /// </summary>
        public static Process GetRunningProcess(string processName)
        {
            int sessionId = GetSessionID();
            return Process.GetProcessesByName(processName).FirstOrDefault(p => p.SessionId == sessionId);
        }

        /// <summary>
        /// True when a process with the given name other than this one runs in this session.
        /// </summary>
        public static bool IsProcessIsRunning(string processName)
        {
            int sessionId = GetSessionID();
            int currentId = Process.GetCurrentProcess().Id;
            return Process.GetProcessesByName(processName).Any(p => p.SessionId == sessionId && p.Id != currentId);
        }

        #endregion

        #region DPI

        /// <summary>
        /// Decided once by trying a per-monitor DPI call; a failing call means false.
        /// </summary>
        public static bool IsWin81AndAbove()
        {
            if (!_isWin81AndAbove.HasValue)
            {
                try
                {
                    Point point = Point.Empty;
                    DPiHelpers.GetPhysicalPointForPerMonitorDPI(IntPtr.Zero, ref point);
                    _isWin81AndAbove = true;
                }
                catch
                {
                    _isWin81AndAbove = false;
                }
            }

            return _isWin81AndAbove.Value;
        }

        /// <summary>
        /// Horizontal DPI of the window's device context (IntPtr.Zero: the screen).
        /// </summary>
        public static float GetWindowDpi(IntPtr hWnd)
        {
            IntPtr hdc = GetDC(hWnd);
            try
            {
                return GetDeviceCaps(hdc, LOGPIXELSX);
            }
            finally
            {
                ReleaseDC(hWnd, hdc);
            }
        }

        #endregion
    }
}
