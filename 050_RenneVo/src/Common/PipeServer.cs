/*
 * Listens on a named pipe and raises PipeMessage with each string a client sends. Listen creates
 * an inbound server stream and waits for a connection asynchronously. WaitForConnectionCallBack
 * reads one message, raises the event, then opens a new stream under the name kept in _pipeName
 * and waits again, so clients are served one at a time in a continuing loop.
 */
using System;
using System.IO.Pipes;
using System.Text;

namespace RenneVo.Common
{
    public delegate void DelegateMessage(string message);

    public class PipeServer
    {
        private string _pipeName; 
        public event DelegateMessage PipeMessage;

        public void Listen(string PipeName)
        {
            try
            {
                _pipeName = PipeName;

                // Only one server instance is allowed for this name, so only one client can be
                // connected at a time.
                var nps = new NamedPipeServerStream(PipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                nps.BeginWaitForConnection(new AsyncCallback(WaitForConnectionCallBack), nps);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void WaitForConnectionCallBack(IAsyncResult iar)
        {
            try
            {
                var nps = (NamedPipeServerStream)iar.AsyncState;
                nps.EndWaitForConnection(iar);
                
                //Read Data
                byte[] _Buffer = new byte[255];
                // A single Read of up to 255 bytes is made, so a message is taken from at most the
                // first 255 bytes sent.
                nps.Read(_Buffer, 0, 255);
                string _Result = UTF8Encoding.UTF8.GetString(_Buffer, 0, _Buffer.Length);
                // The whole buffer was decoded, so unused zero bytes become '\0' characters, which
                // Trim removes from both ends.
                _Result = _Result.Trim('\0');

                //Send Data to Delegate
                PipeMessage.Invoke(_Result);

                //Next Loop Procedure
                nps.Close();
                nps = null;                
                // After each message a new server stream is created to accept the next client; if
                // anything earlier in the callback throws, the catch reports it and starts listening
                // again.
                nps = new NamedPipeServerStream(_pipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                nps.BeginWaitForConnection(new AsyncCallback(WaitForConnectionCallBack), nps);
            }
            catch (System.Exception ex)
            {
                // Failures from reading, from a handler, or from raising PipeMessage with no
                // subscriber land here; the current stream is closed before Listen opens a new one
                // with the same name.
                Console.WriteLine(ex.Message);
                ((NamedPipeServerStream)iar.AsyncState).Close();
                Listen(_pipeName);
            }
        }
    }
}
