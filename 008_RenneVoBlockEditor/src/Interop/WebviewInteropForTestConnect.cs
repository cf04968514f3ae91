/*
 * Decodes JSON messages from a webview into a method name and a data string, then runs the
 * matching TestElementEditor action on that editor's UI thread. TestElementEditor must be assigned
 * before the first message arrives.
 */
using System;
using Newtonsoft.Json;
using RenneVo.BlockEditor.ScreenDialogs;
using RenneVo.Core;

namespace RenneVo.BlockEditor.Interop
{
    public static class WebviewInteropForTestConnect
    {
        public static TestElementEditor TestElementEditor { get; set; }
        public static void HandleMessageFromWebview(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return;
            }
            // Malformed JSON throws here, on the calling thread, before any work is queued.
            var wm = JsonConvert.DeserializeObject<WebMessage>(json);


            string method = wm.Method;
            string data = wm.Data;
            // BeginInvoke queues the work and returns at once; method names other than the two
            // below are ignored.
            TestElementEditor.BeginInvoke(new System.Action(() =>
            {
                // сontinued execution in UI thread

                if (method == "testConnector")
                {
					var variablesForTestConnect = JsonConvert.DeserializeObject<VariablesForTestConnectDTO>(data);
                    TestElementEditor.TestConnector(variablesForTestConnect.Variables);
				}
                else if (method == "closeTestConnector")
                {
                    TestElementEditor.CloseTestConnector();
                }
			}));
            
        }
    }
}
