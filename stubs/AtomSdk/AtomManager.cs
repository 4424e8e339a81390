// Stand-in for the VPN SDK that DralaTor dials through. It dials no system VPN: it reads its
// countries from countries.txt beside the program, "connects" and "disconnects" after a short
// delay, and while "connected" reports the bytes that the machine's network interfaces move.
// A run can make a connect fail by setting ATOM_STUB_CONNECT_ERROR to an SDK error code
// (for example 1005) or to a DialErrorType name (for example ERR_PPTP_CONTROL). With
// ATOM_STUB_DROP_AFTER=N a connected tunnel drops N seconds after it came up, as a broken line
// would, and the line stays down for N seconds, during which a dial fails with ERR_PPTP_CONTROL.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using Atom.SDK.Core.Enumerations;
using Atom.SDK.Core.Models;

namespace Atom.SDK.Core.Enumerations
{
    public enum DialErrorType
    {
        ERR_PPTP_CONTROL,
        ERR_INTERNAL,
        ERR_CONNECT_FALSE,
        ERROR_ACCOUNT_NOT_CONNECTED,
        UNCAUGHT_EXCEPTION,
    }
}

namespace Atom.SDK.Core.Models
{
    public class Country
    {
        public string ISOCode { get; set; }

        public int DataCenters { get; set; }
    }
}

namespace Atom.SDK.Net
{
    /// <summary>The event data of a disconnect; Requested is false when the tunnel dropped.</summary>
    public class StateChangedEventArgs : EventArgs
    {
        public bool Requested { get; set; }
    }

    public class DialErrorEventArgs : EventArgs
    {
        public DialErrorType ErrorType { get; set; }
    }

    /// <summary>Bytes moved since the last report.</summary>
    public class PacketsTransmittedEventArgs : EventArgs
    {
        public long BytesSent { get; set; }

        public long BytesReceived { get; set; }
    }

    /// <summary>A coded SDK failure; its message starts with the code, as in "1005 - ...".</summary>
    public class AtomException : Exception
    {
        public AtomException(string message) : base(message)
        {
        }
    }

    public class AtomDependenciesMissingException : Exception
    {
        public AtomDependenciesMissingException(string message) : base(message)
        {
        }
    }

    public class AtomManager
    {
        public const string ConnectErrorVariable = "ATOM_STUB_CONNECT_ERROR";
        public const string DropAfterVariable = "ATOM_STUB_DROP_AFTER";
        const string CountriesFile = "countries.txt";
        const int StateChangeDelay = 700;

        enum State { Disconnected, Connecting, Connected }

        readonly List<Country> countries;
        readonly object sync = new object();
        State state = State.Disconnected;
        int dial;
        Timer trafficTimer, dropTimer;
        DateTime lineDownUntil;
        long lastSent, lastReceived;
        string uuid, pid;

        public event EventHandler Connected;
        public event EventHandler<StateChangedEventArgs> Disconnected;
        public event EventHandler<DialErrorEventArgs> DialError;
        public event EventHandler<PacketsTransmittedEventArgs> PacketsTransmitted;

        AtomManager(List<Country> countries)
        {
            this.countries = countries;
        }

        /// <summary>Reads the countries; throws AtomDependenciesMissingException when the data file is absent.</summary>
        public static AtomManager Initialize()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CountriesFile);
            if (!File.Exists(path))
            {
                throw new AtomDependenciesMissingException(path + " is missing");
            }

            var countries = File.ReadAllLines(path)
                .Select(line => line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                .Where(parts => parts.Length == 2)
                .Select(parts => new Country { ISOCode = parts[0], DataCenters = int.Parse(parts[1]) })
                .ToList();
            return new AtomManager(countries);
        }

        public List<Country> GetCountries()
        {
            return countries.Select(c => new Country { ISOCode = c.ISOCode, DataCenters = c.DataCenters }).ToList();
        }

        /// <summary>
        /// Dials the country after a short delay. A coded failure is thrown as AtomException, a
        /// dial failure is reported by DialError. A Disconnect during the delay cancels the dial.
        /// The kill switch is accepted and not enforced: a stand-in has no firewall.
        /// </summary>
        public async Task Connect(Country country, string uuid, string pid, bool killSwitch)
        {
            int myDial;
            lock (sync)
            {
                this.uuid = uuid;
                this.pid = pid;
                state = State.Connecting;
                myDial = ++dial;
            }

            await Task.Delay(StateChangeDelay).ConfigureAwait(false);

            string error = Environment.GetEnvironmentVariable(ConnectErrorVariable);
            lock (sync)
            {
                if (myDial != dial || state != State.Connecting)
                {
                    return;
                }

                if (string.IsNullOrEmpty(error) && DateTime.Now < lineDownUntil)
                {
                    error = nameof(DialErrorType.ERR_PPTP_CONTROL);
                }

                if (!string.IsNullOrEmpty(error))
                {
                    state = State.Disconnected;
                }
                else
                {
                    state = State.Connected;
                    ReadCounters(out lastSent, out lastReceived);
                    trafficTimer = new Timer(ReportTraffic, null, 1000, 1000);
                    if (int.TryParse(Environment.GetEnvironmentVariable(DropAfterVariable), out int seconds) && seconds > 0)
                    {
                        dropTimer = new Timer(unused => DropLine(myDial, seconds), null, seconds * 1000, Timeout.Infinite);
                    }
                }
            }

            if (string.IsNullOrEmpty(error))
            {
                Connected?.Invoke(this, EventArgs.Empty);
            }
            else if (Enum.IsDefined(typeof(DialErrorType), error))
            {
                DialError?.Invoke(this, new DialErrorEventArgs { ErrorType = (DialErrorType)Enum.Parse(typeof(DialErrorType), error) });
            }
            else
            {
                throw new AtomException(error + " - the stand-in refused to connect to " + country.ISOCode);
            }
        }

        /// <summary>Takes the tunnel down after a short delay and reports it, whether or not one was up.</summary>
        public async Task Disconnect(bool keepKillSwitch)
        {
            lock (sync)
            {
                dial++;
            }

            await Task.Delay(StateChangeDelay).ConfigureAwait(false);
            Stop(true);
        }

        public bool Logout()
        {
            lock (sync)
            {
                uuid = null;
                pid = null;
            }

            return true;
        }

        void Stop(bool requested)
        {
            lock (sync)
            {
                state = State.Disconnected;
                trafficTimer?.Dispose();
                trafficTimer = null;
            }

            Disconnected?.Invoke(this, new StateChangedEventArgs { Requested = requested });
        }

        /// <summary>The line breaks under the tunnel of that dial, if it is still up, for the given seconds.</summary>
        void DropLine(int connectedDial, int seconds)
        {
            lock (sync)
            {
                if (connectedDial != dial || state != State.Connected)
                {
                    return;
                }

                lineDownUntil = DateTime.Now.AddSeconds(seconds);
            }

            Stop(false);
        }

        void ReportTraffic(object unused)
        {
            long sent, received;
            var args = new PacketsTransmittedEventArgs();
            lock (sync)
            {
                if (state != State.Connected)
                {
                    return;
                }

                ReadCounters(out sent, out received);
                args.BytesSent = Math.Max(0, sent - lastSent);
                args.BytesReceived = Math.Max(0, received - lastReceived);
                lastSent = sent;
                lastReceived = received;
            }

            PacketsTransmitted?.Invoke(this, args);
        }

        static void ReadCounters(out long sent, out long received)
        {
            sent = 0;
            received = 0;
            foreach (var adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                var statistics = adapter.GetIPv4Statistics();
                sent += statistics.BytesSent;
                received += statistics.BytesReceived;
            }
        }
    }
}
