using Atom.SDK.Core.Enumerations;
using System;

namespace Galrivik.VPN.UI.SDK
{
    public class VPNExceptionBody: Exception
    {
        public string RawResult { get; }

        public int Result { get; }

        public Exception Exception { get; set; }
    }

    public class VPNExceptionEventArgs: EventArgs
    {
        public DialErrorType? ServiceError { get; set; }

        public VPNException VPNException { get; set; }
    }
}
