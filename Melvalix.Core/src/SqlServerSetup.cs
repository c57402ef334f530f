using System;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.Wmi;

namespace Melvalix.Core
{
    /// <summary>
    /// Raw TCP/firewall/mixed-mode/SA-password operations that run AFTER SQL Server is installed.
    /// </summary>
    public static class SqlServerSetup
    {
        const string LocalMasterConnection = @"Integrated Security=SSPI;Persist Security Info=False;Initial Catalog=master;Data Source=.\sqlexpress";

        /// <summary>Switch the local instance's login mode to mixed mode.</summary>
        public static void EnableMixedMode()
        {
            string instanceName;
            using (var conn = new SqlConnection(LocalMasterConnection))
            using (var cmd = new SqlCommand("select @@ServerName", conn))
            {
                conn.Open();
                // @@ServerName returns the name this instance reports for itself, which SMO then
                // connects to.
                instanceName = Convert.ToString(cmd.ExecuteScalar());
            }

            var server = new Microsoft.SqlServer.Management.Smo.Server(instanceName);
            server.ConnectionContext.Connect();
            server.Settings.LoginMode = ServerLoginMode.Mixed;
            server.Settings.Alter();
        }

        /// <summary>Set sa password: 24-char random, run ALTER LOGIN DDL, then save it.</summary>
        public static string ResetSaPassword()
        {
            // The password is generated before the DDL so the same value is both applied and then
            // saved.
            var newPassword = SqlCredentialStore.GenerateRandomPassword(24);

            using (var connection = new SqlConnection(LocalMasterConnection))
            {
                var server = new Microsoft.SqlServer.Management.Smo.Server(new Microsoft.SqlServer.Management.Common.ServerConnection(connection));
                var query = "USE [master]";
                query += "\r\nGO";
                // GO is a batch separator for client tools, not T-SQL, so this script is run
                // through the SMO connection rather than a SqlCommand. Doubling single quotes
                // keeps the password inside the N'...' literal.
                query += "\r\nALTER LOGIN [sa] WITH PASSWORD=N'" + newPassword.Replace("'", "''") + "', DEFAULT_DATABASE=[master], DEFAULT_LANGUAGE=[us_english], CHECK_EXPIRATION=OFF, CHECK_POLICY=OFF";
                query += "\r\nGO";
                server.ConnectionContext.ExecuteNonQuery(query);
            }

            // Persist AFTER DDL succeeds so we never write a new password while DB still has old one.
            SqlCredentialStore.Save(newPassword);

            return newPassword;
        }

        /// <summary>Enable TCP/IP on the SQLEXPRESS instance, disable dynamic ports, set static 1433; restart the service.</summary>
        public static void EnableTcpIp(
            string architecture) // "64bit" or "32bit"
        {
            var managedComputer = new ManagedComputer();
            // Any value other than "64bit" or "32bit" leaves the provider architecture at its SMO
            // default.
            if (architecture == "64bit")
                managedComputer.ConnectionSettings.ProviderArchitecture = ProviderArchitecture.Use64bit;
            else if (architecture == "32bit")
                managedComputer.ConnectionSettings.ProviderArchitecture = ProviderArchitecture.Use32bit;

            var service = managedComputer.Services[@"MSSQL$SQLEXPRESS"];

            // The service is stopped only if it is running, and the protocol change below is made
            // while it is stopped.
            if (service.ServiceState == ServiceState.Running)
            {
                service.Stop();
                service.Alter();
                WaitForState(service, ServiceState.Stopped);
            }

            var instance = managedComputer.ServerInstances[@"SQLEXPRESS"];
            var protocol = instance.ServerProtocols["Tcp"];
            protocol.IsEnabled = true;
            // The IPAll entry holds the settings for every address. An empty TcpDynamicPorts value
            // turns off dynamic port assignment so the static TcpPort below is the one used.
            protocol.IPAddresses["IPAll"].IPAddressProperties["TcpDynamicPorts"].Value = "";
            protocol.IPAddresses["IPAll"].IPAddressProperties["TcpPort"].Value = "1433";
            protocol.Alter();

            // The service is started even if it was already stopped on entry. The new TCP settings
            // take effect only on this start.
            service.Start();
            service.Alter();
            WaitForState(service, ServiceState.Running);
        }

        // Polls the WMI service until it reaches the desired state or times out (60 s).
        static void WaitForState(Service svc, ServiceState wanted)
        {
            // Polling every 500 ms gives about 120 checks before the timeout.
            var deadline = DateTime.UtcNow.AddSeconds(60);
            while (DateTime.UtcNow < deadline)
            {
                // Without Refresh, ServiceState keeps returning the cached value and the loop
                // would never see the change.
                svc.Refresh();
                if (svc.ServiceState == wanted) return;
                System.Threading.Thread.Sleep(500);
            }
            throw new TimeoutException($"SQL Server service did not reach state {wanted} in 60 seconds.");
        }

        const int ProfileDomain = 1;
        const int ProfilePrivate = 2;

        /// <summary>
        /// Add a Windows Firewall rule opening TCP 1433 (Domain+Private profiles; NOT Public).
        /// Uses late-bound COM.
        /// </summary>
        public static void AddFirewallRule()
        {
            dynamic rule = Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwRule"));
            rule.Enabled = true;
            rule.Action = 1; // NET_FW_ACTION_ALLOW
            rule.Direction = 1; // NET_FW_RULE_DIR_IN
            rule.Protocol = 6; // TCP
            rule.LocalPorts = "1433";
            rule.Name = FirewallRuleName;
            rule.Description = "Created by Application";
            // The profile values are bit flags: 1 + 2 = 3 selects Domain and Private and leaves
            // Public out.
            rule.Profiles = ProfileDomain + ProfilePrivate;

            dynamic policy = Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwPolicy2"));
            policy.Rules.Add(rule);
        }

        const string FirewallRuleName = "sql server tcp";

        /// <summary>
        /// Removes firewall rules we previously created.
        /// Safe if no rule exists.
        /// </summary>
        public static void RemoveFirewallRule()
        {
            dynamic policy = Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwPolicy2"));
            var removed = new System.Collections.Generic.List<string>();
            foreach (dynamic rule in policy.Rules)
            {
                var name = (string)rule.Name;
                // Contains matches substrings, so any rule whose name includes this text is
                // removed, such as "sql server tcp 2".
                if (name != null && name.Contains(FirewallRuleName))
                    removed.Add(name);
            }
            // Names are collected first and removed afterwards so the Rules collection is not
            // changed while it is being enumerated.
            foreach (var name in removed)
                policy.Rules.Remove(name);
        }
    }
}
