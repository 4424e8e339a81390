using System;
using System.IO.Pipes;
using System.Text;

namespace Galrivik.VPN.UI.Utilities
{
    internal class PipeClient
    {
        /// <summary>
        /// Returns false rather than throwing on any failure, such as no server connecting within
        /// TimeOut milliseconds.
        /// </summary>
        public bool Send(string SendStr, string PipeName, int TimeOut = 1000)
        {
            try
            {
                NamedPipeClientStream pipeClient = new NamedPipeClientStream(".", PipeName, PipeDirection.Out, PipeOptions.Asynchronous);

                pipeClient.Connect(TimeOut);

                // The bytes go out as written, with no length prefix or terminator.
                byte[] buffer = Encoding.UTF8.GetBytes(SendStr);
                // The write is ended here, before Send returns, so a process that ends right after
                // sending does not lose the message.
                EndSend(pipeClient.BeginWrite(buffer, 0, buffer.Length, null, pipeClient));
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Errors here are swallowed, so Send still returns true when the write fails.
        /// </summary>
        private void EndSend(IAsyncResult iar)
        {
            try
            {
                // Get pipe
                NamedPipeClientStream pipeStream = (NamedPipeClientStream)iar.AsyncState;

                // End write
                pipeStream.EndWrite(iar);
                pipeStream.Flush();
                pipeStream.Close();
                pipeStream.Dispose();
            }
            catch (System.Exception)
            {
            }
        }


    }
}
