// Stand-in for the data system's server side: users, tickets and projects come from a plain-text
// data folder, the one named by the environment variable OPENLAB_DATA, else SampleData/ beside
// this assembly. Layout:
//   users.txt                       user;password[;integrated] ("integrated": the operating-system
//                                   account of that name signs in without a password)
//   projects/<Name>/Results/...     results folders; <x>.rslt = sequence result, <x>.sirslt =
//                                   single-sample result (result.txt, *.sample, injection files)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Agilent.OpenLab.StandIn
{
    internal static class DataFolder
    {
        internal static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("OPENLAB_DATA");
                if (string.IsNullOrEmpty(root))
                    root = Path.Combine(Path.GetDirectoryName(typeof(DataFolder).Assembly.Location), "SampleData");
                return root;
            }
        }

        private static string[] FindUser(string aUser)
        {
            string path = Path.Combine(Root, "users.txt");
            if (!File.Exists(path))
                throw new DirectoryNotFoundException("No users.txt in data folder '" + Root + "'");
            return File.ReadAllLines(path)
                .Where(l => l.Trim().Length > 0 && !l.StartsWith("#"))
                .Select(l => l.Split(';').Select(f => f.Trim()).ToArray())
                .FirstOrDefault(f => f[0] == aUser);
        }

        /// <summary>A ticket is "scope:user:hash", the hash taken over scope, user, password and folder.</summary>
        internal static string Ticket(string aScope, string aUser)
        {
            string[] user = FindUser(aUser);
            string text = aScope + "\n" + aUser + "\n" + (user?.Length > 1 ? user[1] : "") + "\n" + Root;
            using (SHA256 sha = SHA256.Create())
                return aScope + ":" + aUser + ":" + BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
        }

        internal static string Login(string aUser, string aPassword)
        {
            string[] user = FindUser(aUser);
            if (user == null || user.Length < 2 || user[1] != aPassword)
                throw new SharedServices.Security.UserAuthenticationException("Invalid user name or password");
            return Ticket("session", aUser);
        }

        internal static string IntegratedLogin()
        {
            string[] user = FindUser(Environment.UserName);
            if (user == null || user.Length < 3 || user[2] != "integrated")
                throw new SharedServices.Security.UserAuthenticationException("No integrated login for '" + Environment.UserName + "'");
            return Ticket("session", Environment.UserName);
        }

        /// <summary>The user of the first valid ticket of a ";"-joined list; throws when none is valid.</summary>
        internal static string UserOfTicket(string aTickets)
        {
            foreach (string ticket in (aTickets ?? "").Split(';'))
            {
                string[] parts = ticket.Split(':');
                if (parts.Length == 3 && FindUser(parts[1]) != null && Ticket(parts[0], parts[1]) == ticket)
                    return parts[1];
            }
            throw new UnauthorizedAccessException("Invalid ticket");
        }

        internal static List<string> ProjectNames()
        {
            return Directory.GetDirectories(Path.Combine(Root, "projects"))
                .Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToList();
        }

        /// <summary>Projects are numbered from 1 in name order.</summary>
        internal static string ProjectPath(int aId)
        {
            List<string> names = ProjectNames();
            if (aId < 1 || aId > names.Count)
                throw new ArgumentOutOfRangeException(nameof(aId), "No project " + aId);
            return Path.Combine(Root, "projects", names[aId - 1]);
        }
    }
}
