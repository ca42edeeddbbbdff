// Stand-in for the data system SDK (Thermo.Chromeleon.Sdk.Interfaces.UserManagement): users, roles
// and logon checked against users.txt of the data root (lines "user;password;role,role").
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Thermo.Chromeleon.Sdk.Common;

namespace Thermo.Chromeleon.Sdk.Interfaces.UserManagement
{
    public interface IRole
    {
        string Name { get; }
    }

    public interface ILogon
    {
        IEnumerable<IRole> AvailableRoles { get; }
        bool IsLoggedOn { get; }
        string LoggedOnUserName { get; }
        void DoSilentLogon( string userName, string password, IRole role );
        void DoLogon();
        void DoLogoff();
    }

    public class UserManagementException : Exception
    {
        public UserManagementException( string message ) : base( message )
        {
        }
    }

    internal class Role : IRole
    {
        public string Name { get; }

        internal Role( string name )
        {
            Name = name;
        }
    }

    internal class Logon : ILogon
    {
        private string user;

        public bool IsLoggedOn => user != null;
        public string LoggedOnUserName => user ?? "";

        /// <summary>
        /// Every role named in users.txt.
        /// </summary>
        public IEnumerable<IRole> AvailableRoles =>
            ReadUsers().SelectMany( u => u.Roles ).Distinct().Select( r => new Role( r ) ).ToList();

        /// <summary>
        /// Logs on when the user exists, the password matches and the user holds the role (any
        /// role when it is null); otherwise throws UserManagementException.
        /// </summary>
        public void DoSilentLogon( string userName, string password, IRole role )
        {
            var match = ReadUsers().FirstOrDefault( u => u.Name == userName && u.Password == password );
            if ( string.IsNullOrEmpty( userName ) || match == null )
            {
                throw new UserManagementException( $"Invalid user name or password for '{userName}'" );
            }
            if ( role != null && !match.Roles.Contains( role.Name ) )
            {
                throw new UserManagementException( $"User '{userName}' does not hold the role '{role.Name}'" );
            }
            user = userName;
        }

        /// <summary>
        /// Asks for user, password and role in a dialog until the logon succeeds or the user
        /// cancels.
        /// </summary>
        public void DoLogon()
        {
            using Form form = new() { Text = "Logon", ClientSize = new Size( 300, 150 ), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, MaximizeBox = false, MinimizeBox = false };
            TextBox name = new() { Location = new Point( 90, 12 ), Width = 195 };
            TextBox password = new() { Location = new Point( 90, 40 ), Width = 195, UseSystemPasswordChar = true };
            ComboBox roles = new() { Location = new Point( 90, 68 ), Width = 195, DropDownStyle = ComboBoxStyle.DropDownList };
            Label message = new() { Location = new Point( 10, 96 ), Size = new Size( 280, 18 ), ForeColor = Color.Red };
            Button ok = new() { Text = "OK", Location = new Point( 130, 118 ) };
            Button cancel = new() { Text = "Cancel", Location = new Point( 210, 118 ), DialogResult = DialogResult.Cancel };
            roles.Items.AddRange( AvailableRoles.Select( r => r.Name ).ToArray() );
            if ( roles.Items.Count > 0 ) { roles.SelectedIndex = 0; }
            ok.Click += ( s, e ) =>
            {
                try
                {
                    DoSilentLogon( name.Text, password.Text, roles.SelectedItem == null ? null : new Role( ( string )roles.SelectedItem ) );
                    form.DialogResult = DialogResult.OK;
                }
                catch ( UserManagementException ex )
                {
                    message.Text = ex.Message;
                }
            };
            form.Controls.AddRange( [ new Label { Text = "User", Location = new Point( 10, 15 ), AutoSize = true }, name,
                                      new Label { Text = "Password", Location = new Point( 10, 43 ), AutoSize = true }, password,
                                      new Label { Text = "Role", Location = new Point( 10, 71 ), AutoSize = true }, roles,
                                      message, ok, cancel ] );
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.ShowDialog();
        }

        public void DoLogoff()
        {
            user = null;
        }

        private class UserEntry
        {
            internal string Name;
            internal string Password;
            internal string[] Roles;
        }

        private static List<UserEntry> ReadUsers()
        {
            string file = Path.Combine( CmSdk.DataRoot, "users.txt" );
            return File.ReadAllLines( file )
                .Where( l => l.Trim().Length > 0 && !l.StartsWith( "#" ) )
                .Select( l => l.Split( ';' ) )
                .Select( p => new UserEntry { Name = p[ 0 ].Trim(), Password = p.Length > 1 ? p[ 1 ].Trim() : "", Roles = p.Length > 2 ? p[ 2 ].Split( ',' ).Select( r => r.Trim() ).ToArray() : [] } )
                .ToList();
        }
    }
}
