using System;
using System.Runtime.ExceptionServices;
using Microsoft.Extensions.Logging;
using Telvonex.SagePastel.Bridge.Host.Hosting;

namespace Telvonex.SagePastel.Bridge.Host.Sdk
{
    /// <summary>
    /// The SDK session: the common database, the licence and the company database, opened
    /// through SyreTra.DatabaseContext with the configured server, databases and agent. The
    /// SDK's session state is per thread, so every member is called on the
    /// <see cref="SdkSerializer"/>'s thread only.
    /// </summary>
    public sealed class PastelV10_1SessionFactory
    {
        private readonly BridgeConfig.PastelSection _pastel;
        private readonly ICompanyDatabaseResolver _databases;
        private readonly ILogger<PastelV10_1SessionFactory> _logger;

        private bool _commonOpen;
        private string _openDatabase;
        private ExceptionDispatchInfo _licenceRefusal;

        public PastelV10_1SessionFactory(
            BridgeConfig config,
            ICompanyDatabaseResolver databases,
            ILogger<PastelV10_1SessionFactory> logger)
        {
            _pastel = config.Pastel;
            _databases = databases;
            _logger = logger;
        }

        /// <summary>The product version of the open company database; empty before the first open.</summary>
        public string EvolutionVersion { get; private set; } = string.Empty;

        /// <summary>True while both connections are open on this thread.</summary>
        public bool IsHealthy =>
            _openDatabase != null
            && SyreTra.DatabaseContext.IsCommonConnectionOpen
            && SyreTra.DatabaseContext.IsConnectionOpen;

        /// <summary>Opens the session on the default company database.</summary>
        public void EnsureOpen()
        {
            Open(_databases.Default.CompanyDatabase);
        }

        /// <summary>Opens the session on the company database that keeps <paramref name="currency"/>.</summary>
        public void EnsureOpen(string currency)
        {
            Open(_databases.Resolve(currency).CompanyDatabase);
        }

        /// <summary>Forgets the session, so the next EnsureOpen opens both connections and sets the licence again.</summary>
        public void MarkDisconnected()
        {
            _commonOpen = false;
            _openDatabase = null;
        }

        private void Open(string companyDatabase)
        {
            if (IsHealthy && string.Equals(_openDatabase, companyDatabase, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            bool trusted = _pastel.IntegratedSecurity;
            string user = trusted ? string.Empty : _pastel.SqlUser ?? string.Empty;
            string password = trusted ? string.Empty : _pastel.SqlPassword ?? string.Empty;

            if (!_commonOpen || !SyreTra.DatabaseContext.IsCommonConnectionOpen)
            {
                _openDatabase = null;
                SyreTra.DatabaseContext.CreateCommonDBConnection(
                    _pastel.SqlServer, _pastel.CommonDatabase, user, password, trusted);
                _commonOpen = true;

                // The licence check is the SDK's own: SetLicense validates the keys against the
                // registration in the common database. A refusal is kept and reported when the
                // company connection, which the SDK opens only for a licensed thread, refuses.
                try
                {
                    SyreTra.DatabaseContext.SetLicense(_pastel.SdkLicenceKey1, _pastel.SdkLicenceKey2);
                    _licenceRefusal = null;
                }
                catch (SyreTra.EvolutionException ex)
                {
                    _licenceRefusal = ExceptionDispatchInfo.Capture(ex);
                    _logger.LogWarning("Pastel SDK licence refused: {Reason}", ex.Message);
                }
            }

            try
            {
                SyreTra.DatabaseContext.CreateConnection(
                    _pastel.SqlServer, companyDatabase, user, password, trusted);
            }
            catch (SyreTra.EvolutionException) when (_licenceRefusal != null)
            {
                _licenceRefusal.Throw();
            }

            _openDatabase = companyDatabase;
            EvolutionVersion = SyreTra.DatabaseContext.GetProductVersion(SyreTra.DatabaseContext.DBConnection)
                .FullVersionNumber().TrimEnd('.');

            // The configured agent posts; with none, the SDK posts as itself.
            string agentName = _pastel.EvolutionUser?.Trim() ?? string.Empty;
            if (agentName.Length > 0)
            {
                SyreTra.Agent agent = SyreTra.Agent.GetByName(agentName);
                if (agent == null)
                {
                    throw new InvalidOperationException(
                        "Evolution agent '" + agentName + "' (Pastel.EvolutionUser) does not exist in company database '" +
                        companyDatabase + "'.");
                }

                SyreTra.DatabaseContext.CurrentAgent = agent;
            }
        }
    }
}
