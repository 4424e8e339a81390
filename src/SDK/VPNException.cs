using Atom.SDK.Core.Enumerations;
using System;

namespace Galrivik.VPN.UI.SDK
{
    /// <summary>
    /// A failure of the VPN SDK. VPNExceptionBody.Exception wraps the SDK's own exception as its
    /// InnerException, whose message carries the SDK's error code.
    /// </summary>
    public class VPNException : Exception
    {
        public enum VPNExceptionCode
        {
            enmAuthFailed = 1,
        }

        /// <summary>
        /// sdkException must not be null; its message becomes both this exception's message and
        /// that of the wrapper in VPNExceptionBody.
        /// </summary>
        public VPNException(Exception sdkException) : base(sdkException.Message)
        {
            VPNExceptionBody = new VPNExceptionBody { Exception = new Exception(sdkException.Message, sdkException) };
        }

        public VPNExceptionBody VPNExceptionBody { get; }

        /// <summary>
        /// The constructor does not set this, so it stays 0, which names no member of
        /// VPNExceptionCode.
        /// </summary>
        public VPNExceptionCode VPNExceptionReason { get; set; }
    }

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
