/*
 * Sends one UTF-8 string to a named pipe on the local machine without waiting for the result: Send
 * connects and starts an asynchronous write, and AsyncSend finishes the write and disposes the
 * stream on the callback.
 */
using System;
using System.IO.Pipes;
using System.Text;

namespace RenneVo.Common
{
    public class PipeClient
    {
        public void Send(string SendStr, string PipeName, int TimeOut = 1000)
        {
            try
            {
                var nps = new NamedPipeClientStream(".", PipeName, PipeDirection.Out, PipeOptions.Asynchronous);                
                // Waits up to TimeOut milliseconds; if no server answers, the TimeoutException is
                // swallowed and nothing is sent.
                nps.Connect(TimeOut);
                byte[] _Buffer = UTF8Encoding.UTF8.GetBytes(SendStr);
                // The stream is passed as the async state so the callback can end the write and
                // close it.
                nps.BeginWrite(_Buffer, 0, _Buffer.Length, new AsyncCallback(AsyncSend), nps);
            }
            catch (TimeoutException)
            {
                ;
            }
        }

        private void AsyncSend(IAsyncResult iar)
        {
            try
            {
                var nps = (NamedPipeClientStream)iar.AsyncState;
                nps.EndWrite(iar);
                nps.Flush();
                nps.Close();
                nps.Dispose();
            }
            catch (Exception)
            {
                ;
            }
        }
    }
}
