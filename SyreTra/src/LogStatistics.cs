/*
 * One usage statistic of the SDK, posted to the common database through the _pStatistics
 * procedure (PostStatistics). DatabaseContext.CommitLogin posts a Login statistic once per company
 * connection, after the licence has been validated. The statistic is the EvolutionStats XML
 * document (Stats.cs): client type and version, company database and statistic type, and for a
 * login the LoginStats of the company, its registration and the calling application. A statistic
 * is a side record: a failure to build or post it is traced and never stops the connection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Posts a usage statistic of the given type to the common database.
    /// </summary>
    internal class LogStatistics
    {
        private readonly StatLogType logType;

        internal LogStatistics(StatLogType logType)
        {
            this.logType = logType;
        }

        /// <summary>
        /// Builds the statistic's XML and executes _pStatistics on the common connection.
        /// </summary>
        internal void Post()
        {
            try
            {
                PostStatistics proc = new PostStatistics();
                proc.xContainer = Utils.StringToSqlXML(ToXml(Build()));
                proc.Execute();
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(Defaults.TraceSwitch.TraceError, "Could not post the " + logType + " statistic. " + ex.Message);
            }
        }

        private EvolutionStats Build()
        {
            EvolutionStats stats = new EvolutionStats();
            stats.ClientType = ((int)StatClientType.PastelSDK).ToString();
            stats.ClientVersion = typeof(DatabaseContext).Assembly.GetName().Version.ToString();
            stats.Database = DatabaseContext.DBConnection.Database;
            stats.StatsType = ((int)logType).ToString();

            if (logType == StatLogType.Login)
            {
                LoginStats login = new LoginStats();
                login.CompanyName = DatabaseContext.CompanyName;
                login.CompanyID = DatabaseContext.CompanyID;
                login.RegistrationKey = RegistrationUtil.GetRegistrationCodeNoSep();
                login.EvolutionVersion = DatabaseContext.GetSystemValue("Ver_App", string.Empty);
                login.SQLVersion = DatabaseContext.DBConnection.ServerVersion;
                login.Serial = EvoSqlApiBase.LicenseCode;
                Assembly caller = Assembly.GetEntryAssembly();
                login.APICaller = caller == null ? string.Empty : caller.GetName().Name;
                stats.LoginStats = login;
            }

            return stats;
        }

        private static string ToXml(EvolutionStats stats)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            XmlSerializerNamespaces noNamespaces = new XmlSerializerNamespaces();
            noNamespaces.Add(string.Empty, string.Empty);

            using (StringWriter text = new StringWriter())
            {
                using (XmlWriter writer = XmlWriter.Create(text, settings))
                    new XmlSerializer(typeof(EvolutionStats)).Serialize(writer, stats, noNamespaces);
                return text.ToString();
            }
        }
    }
}
