/*
 * Static helpers for Base64 text conversion over UTF-8, parsing a query string into a dictionary,
 * and launching an external process with a bounded wait.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Web;

namespace EVVIVO.Apps.NativeClient.Host
{
    public static class Utils
    {
        public static string Base64Encode(string data)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(data));
        }

        /// <summary>
        /// Throws FormatException when the input is not valid Base64. The decoded bytes are read
        /// back as UTF-8, so this reverses Base64Encode.
        /// </summary>
        public static string Base64Decode(string data)
        {
            byte[] decodedBytes = Convert.FromBase64String(data);
            return Encoding.UTF8.GetString(decodedBytes);
        }

        public static Dictionary<string, string> GetURLParameters(Uri url)
        {
            return GetURLParameters(url.Query);
        }

        /// <summary>
        /// Expects the leading '?' that Uri.Query includes, and always drops the first character.
        /// Example: "?a=1&amp;b=x%20y&amp;c" gives a="1", b="x y" and c="". Empty segments are
        /// skipped, a repeated key keeps its last value, anything after a second '=' in a pair is
        /// dropped, and keys are not decoded.
        /// </summary>
        public static Dictionary<string, string> GetURLParameters(string queryString)
        {
            var parameters = new Dictionary<string, string>();
            
            if (string.IsNullOrEmpty(queryString)) {
                return parameters;
            }
            
            var pairs = queryString.Substring(1).Split('&');

            foreach (var pair in pairs)
            {
                if (pair.Length == 0) continue;
                var two = pair.Split('=');
                parameters[two[0]] = two.Length > 1 ? HttpUtility.UrlDecode(two[1]) : string.Empty;
            }

            return parameters;
        }

        /// <summary>
        /// With isCommandLine, the process runs hidden without the shell and the result is whether
        /// it exits within 60 seconds. Otherwise the default UseShellExecute is kept and the result
        /// is whether the process reaches input idle. If WaitForInputIdle throws because the
        /// process has no message loop, or if Process.Start returns null, the method counts it as
        /// success.
        /// </summary>
        public static bool StartProcess(string fileName, string args, bool isCommandLine = false)
        {
            var processStartInfo = new ProcessStartInfo(fileName);

            if (isCommandLine)
            {
                processStartInfo.UseShellExecute = false;
                processStartInfo.CreateNoWindow = true;
                processStartInfo.RedirectStandardError = true;
                processStartInfo.RedirectStandardOutput = true;
            }
            
            processStartInfo.Arguments = args;

            var p = Process.Start(processStartInfo);
            if (p == null)
            {
                return true;
            }

            if (isCommandLine)
            {
                // Draining both redirected streams keeps the child from blocking on a full pipe
                // buffer while WaitForExit waits.
                p.BeginOutputReadLine();
                p.BeginErrorReadLine();
                return p.WaitForExit(60 * 1000);
            }

            try
            {
                return p.WaitForInputIdle();
            }
            catch (InvalidOperationException)
            {
                return true;
            }
        }

    }
}
