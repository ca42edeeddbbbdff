// Stand-in for the MillenniumToolkit COM server (the chromatography database toolkit), which cannot
// be had here. It serves a database kept as plain text: <root>/<service>/ with users.txt, options.txt
// and projects/<project>/<subproject>/..., each project holding injections.txt and one
// <InjectionId>.txt per injection. <root> is the MILLENNIUM_DATABASE environment variable, else the
// SampleDatabase folder beside this assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace MillenniumToolkit {
    /// <summary>
    /// The login of this process (the toolkit keeps one session, which the viewers use).
    /// </summary>
    internal static class Session {
        internal static string ServiceDir;
        internal static string ProjectDir;

        internal static string Root {
            get {
                string wRoot = Environment.GetEnvironmentVariable("MILLENNIUM_DATABASE");
                if (string.IsNullOrEmpty(wRoot)) {
                    wRoot = Path.Combine(Path.GetDirectoryName(typeof(Session).Assembly.Location), "SampleDatabase");
                }
                return wRoot;
            }
        }

        /// <summary>
        /// HRESULT 0x80040000 + code, as the server reports its errors.
        /// </summary>
        internal static COMException Error(int aCode, string aMessage) {
            return new COMException(aMessage, unchecked((int)0x80040000) + aCode);
        }

        internal static IEnumerable<string[]> ReadTable(string aFile) {
            foreach (string wLine in File.ReadAllLines(aFile)) {
                if (wLine.Trim().Length > 0 && !wLine.StartsWith("#")) {
                    yield return wLine.Split(';').Select(x => x.Trim()).ToArray();
                }
            }
        }
    }

    [Guid("19F37CF2-C7C2-11D0-8714-0020AFEE2C2A")]
    public class Project {
        /// <summary>
        /// The database services (the folders of the root), as an array of strings.
        /// </summary>
        public dynamic Services {
            get {
                if (!Directory.Exists(Session.Root)) {
                    return new object[0];
                }
                return Directory.GetDirectories(Session.Root).Select(Path.GetFileName).OrderBy(x => x, StringComparer.Ordinal).Cast<object>().ToArray();
            }
        }

        /// <summary>
        /// Every project of the logged-in database, levels joined with '\'; DBNull when there is none.
        /// </summary>
        public dynamic Names {
            get {
                if (Session.ServiceDir == null) {
                    throw Session.Error(0x200, "Not logged in");
                }
                string wProjects = Path.Combine(Session.ServiceDir, "projects");
                if (!Directory.Exists(wProjects)) {
                    return DBNull.Value;
                }
                string[] wNames = Directory.GetDirectories(wProjects, "*", SearchOption.AllDirectories)
                    .Select(x => x.Substring(wProjects.Length + 1).Replace(Path.DirectorySeparatorChar, '\\'))
                    .OrderBy(x => x, StringComparer.Ordinal).ToArray();
                if (wNames.Length == 0) {
                    return DBNull.Value;
                }
                return wNames;
            }
        }

        /// <summary>
        /// Logs into a database (an empty service is the first one) and, when aProject is not empty,
        /// into that project (levels separated by '\').
        /// </summary>
        public void Login(string aService, string aProject, string aUser, string aPassword) {
            Logoff();
            string wService = string.IsNullOrEmpty(aService) ? ((object[])Services).Cast<string>().FirstOrDefault() : aService;
            string wServiceDir = wService == null ? null : Path.Combine(Session.Root, wService);
            if (wServiceDir == null || !Directory.Exists(wServiceDir)) {
                throw Session.Error(0x208, "Invalid database");
            }
            string wOptions = Path.Combine(wServiceDir, "options.txt");
            if (!File.Exists(wOptions) || !File.ReadAllLines(wOptions).Any(x => x.Trim() == "Base")) {
                throw Session.Error(0x321, "Base option not enabled");
            }

            // users.txt: name;password;state (active, disabled, removed, expired, usertype).
            string[] wUser = Session.ReadTable(Path.Combine(wServiceDir, "users.txt"))
                .FirstOrDefault(x => string.Equals(x[0], aUser, StringComparison.OrdinalIgnoreCase));
            if (wUser == null) {
                throw Session.Error(0x26F, "Unknown user");
            }
            if (wUser[1] != aPassword) {
                throw Session.Error(0x207, "Invalid password");
            }
            switch (wUser[2]) {
                case "active": break;
                case "disabled": throw Session.Error(0x26D, "Account disabled");
                case "removed": throw Session.Error(0x26E, "Account removed");
                case "expired": throw Session.Error(0x275, "Account expired");
                default: throw Session.Error(0x292, "User type without toolkit access");
            }

            string wProjectDir = null;
            if (!string.IsNullOrEmpty(aProject)) {
                wProjectDir = Path.Combine(new[] { wServiceDir, "projects" }.Concat(aProject.Split('\\')).ToArray());
                if (!Directory.Exists(wProjectDir)) {
                    throw Session.Error(0x206, "Invalid project");
                }
            }
            Session.ServiceDir = wServiceDir;
            Session.ProjectDir = wProjectDir;
        }

        public void Logoff() {
            Session.ServiceDir = null;
            Session.ProjectDir = null;
        }
    }
}
