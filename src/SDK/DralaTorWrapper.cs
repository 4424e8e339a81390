using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Atom.SDK.Core.Models;
using Atom.SDK.Net;

namespace Galrivik.VPN.UI.SDK
{
    /// <summary>
    /// Drives the tunnel through the VPN SDK for the views and keeps the free account's daily
    /// traffic limit.
    /// </summary>
    public class DralaTorWrapper
    {
        /// <summary>The free version's 50 MB a day.</summary>
        public const long DailyTrafficLimit = 50L * 1024 * 1024;

        private AtomManager atomManager;
        private Country currentCountry;
        private bool redialing;

        public event EventHandler Connected;
        public event EventHandler Disconnected;
        public event EventHandler Reconnecting;
        public event EventHandler ConnectException;
        public event EventHandler VPNRemainingTrafficExceeded;
        public event EventHandler AtomDependenciesMissing;
        public event EventHandler AtomSDKInitialized;

        /// <summary>The user wants the tunnel up; a drop while set is dialed again.</summary>
        public bool ShouldBeConnected { get; set; }

        /// <summary>Set before a disconnect that is wanted, so that no new dial follows it.</summary>
        public bool Retrying { get; set; }

        /// <summary>Set while switching servers, so that the switch does not show as a disconnect.</summary>
        public bool ChangingServers { get; set; }

        public List<Country> Nodes { get; private set; }

        /// <summary>
        /// Starts the SDK. The outcome is raised through the caller's synchronization context, so
        /// it reaches the form once its message loop runs.
        /// </summary>
        public void InitializeAtomSDK()
        {
            var context = SynchronizationContext.Current ?? new SynchronizationContext();
            try
            {
                atomManager = AtomManager.Initialize();
            }
            catch (AtomDependenciesMissingException)
            {
                context.Post(state => AtomDependenciesMissing?.Invoke(this, EventArgs.Empty), null);
                return;
            }

            atomManager.Connected += (sender, e) =>
            {
                redialing = false;
                Connected?.Invoke(this, e);
            };
            atomManager.Disconnected += AtomManager_Disconnected;
            atomManager.DialError += AtomManager_DialError;
            atomManager.PacketsTransmitted += AtomManager_PacketsTransmitted;
            context.Post(state => AtomSDKInitialized?.Invoke(this, EventArgs.Empty), null);
        }

        public bool HasPID()
        {
            return !string.IsNullOrEmpty(AppProperties.PID);
        }

        /// <summary>
        /// Fills Nodes from the SDK's countries; an unpaid account gets only the countries that
        /// check_paid named, when it named any.
        /// </summary>
        public void LoadNodes()
        {
            var countries = atomManager.GetCountries();
            var basicCountries = (AppProperties.basicCountries ?? string.Empty).ToLower()
                .Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (!AppProperties.IsPaidUser && basicCountries.Length > 0)
            {
                countries = countries.Where(c => basicCountries.Contains(c.ISOCode.ToLower())).ToList();
            }

            Nodes = countries;
        }

        /// <summary>
        /// Dials the country with the account. An unpaid account past its daily traffic is not
        /// dialed. A coded SDK failure is raised as ConnectException; anything else is thrown with
        /// a VPNException inside.
        /// </summary>
        public async Task Connect(Country country)
        {
            if (!AppProperties.IsPaidUser && AppProperties.TrafficUsed >= DailyTrafficLimit)
            {
                ShouldBeConnected = false;
                VPNRemainingTrafficExceeded?.Invoke(this, EventArgs.Empty);
                return;
            }

            currentCountry = country;
            try
            {
                await atomManager.Connect(country, AppProperties.UUID, AppProperties.PID,
                    AppProperties.IsPaidUser && AppProperties.KillSwitch).ConfigureAwait(false);
            }
            catch (AtomException ex)
            {
                ConnectException?.Invoke(this, new VPNExceptionEventArgs { VPNException = new VPNException(ex) });
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, new VPNException(ex));
            }
        }

        public async Task Disconnect(bool enableKillSwitchWhileReconnecting)
        {
            await atomManager.Disconnect(enableKillSwitchWhileReconnecting).ConfigureAwait(false);
        }

        public Task<bool> Logout()
        {
            return Task.FromResult(atomManager != null && atomManager.Logout());
        }

        private void AtomManager_Disconnected(object sender, StateChangedEventArgs e)
        {
            if (ShouldBeConnected && !Retrying)
            {
                // Nobody asked for this drop: dial the same country again until the tunnel is up.
                redialing = true;
                Reconnecting?.Invoke(this, e);
                Task.Run(() => Connect(currentCountry));
                return;
            }

            redialing = false;
            Retrying = false;
            if (!ChangingServers)
            {
                Disconnected?.Invoke(this, e);
            }
        }

        /// <summary>A redial after a drop that fails is dialed again while the user still wants the tunnel.</summary>
        private void AtomManager_DialError(object sender, DialErrorEventArgs e)
        {
            ConnectException?.Invoke(this, new VPNExceptionEventArgs { ServiceError = e.ErrorType });
            if (redialing && ShouldBeConnected && !Retrying)
            {
                Task.Run(() => Connect(currentCountry));
            }
        }

        private void AtomManager_PacketsTransmitted(object sender, PacketsTransmittedEventArgs e)
        {
            AppProperties.SaveTrafficUsed(AppProperties.TrafficUsed + e.BytesSent + e.BytesReceived);
            if (!AppProperties.IsPaidUser && AppProperties.TrafficUsed >= DailyTrafficLimit && ShouldBeConnected)
            {
                ShouldBeConnected = false;
                Retrying = true;
                VPNRemainingTrafficExceeded?.Invoke(this, EventArgs.Empty);
                Task.Run(() => Disconnect(false));
            }
        }
    }
}
