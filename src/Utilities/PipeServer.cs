using System;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace Galrivik.VPN.UI.Utilities
{
    public delegate void DelegateMessage(string message);

    /// <summary>
    /// Serves one message on a named pipe: Listen returns at once, and PipeMessage is raised on a
    /// pipe thread when a client has written its message.
    /// </summary>
    internal class PipeServer
    {
        public event DelegateMessage PipeMessage;

        public void Listen(string PipeName)
        {
            var pipeServer = new NamedPipeServerStream(PipeName, PipeDirection.In,
                NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            pipeServer.BeginWaitForConnection(WaitForConnectionCallBack, pipeServer);
        }

        private void WaitForConnectionCallBack(IAsyncResult iar)
        {
            try
            {
                string message;
                using (var pipeServer = (NamedPipeServerStream)iar.AsyncState)
                {
                    pipeServer.EndWaitForConnection(iar);
                    message = new StreamReader(pipeServer, Encoding.UTF8).ReadToEnd();
                }

                PipeMessage?.Invoke(message);
            }
            catch (Exception)
            {
            }
        }
    }
}
