// Stand-in for the data system SDK (Thermo.Chromeleon.Sdk.Common): scope, logon and factories,
// served from a local data folder instead of a server.
using System;
using System.IO;
using Thermo.Chromeleon.Sdk.Interfaces.Data;
using Thermo.Chromeleon.Sdk.Interfaces.UserInterface;
using Thermo.Chromeleon.Sdk.Interfaces.UserManagement;

namespace Thermo.Chromeleon.Sdk.Common
{
    /// <summary>
    /// Opens the SDK session; disposing it logs off.
    /// </summary>
    public sealed class CmSdkScope : IDisposable
    {
        public CmSdkScope()
        {
        }

        public void Dispose()
        {
            CmSdk.Logon.DoLogoff();
        }
    }

    public static class CmSdk
    {
        private static readonly Logon logon = new();

        /// <summary>
        /// The data root: the folder named by the environment variable CHROMELEON_DATA, else
        /// ChromeleonData beside this assembly. Its users.txt lists the users, each other
        /// subfolder is a data vault.
        /// </summary>
        internal static string DataRoot
        {
            get
            {
                string root = Environment.GetEnvironmentVariable( "CHROMELEON_DATA" );
                return string.IsNullOrEmpty( root )
                    ? Path.Combine( Path.GetDirectoryName( typeof( CmSdk ).Assembly.Location ), "ChromeleonData" )
                    : root;
            }
        }

        public static ILogon Logon => logon;

        public static IItemFactory GetItemFactory()
        {
            if ( !logon.IsLoggedOn ) { throw new InvalidOperationException( "Not logged on" ); }
            return new ItemFactory();
        }

        public static IUserInterfaceFactory GetUserInterfaceFactory()
        {
            return new UserInterfaceFactory();
        }
    }
}
