/*
 * Wraps a login to the Empower toolkit for the lifetime of a using block. Each constructor creates
 * a toolkit Project and logs in at once, IsLogged and ErrorMessage report the outcome, and Dispose
 * logs off. Callers must check IsLogged before using EmpowerProject, since a failed login raises
 * no exception and only sets ErrorMessage.
 */
using System;
using System.Runtime.InteropServices;
using MillenniumToolkit;

namespace empower2mcds
{
    class TEmpowerSession : IDisposable
    {
        #region VARIABLES Y PROPIEDADES

        internal MillenniumToolkit.Project EmpowerProject { get; private set; }

        internal string ErrorMessage { get; private set; }

        /// <summary>
        /// Set true only after Login returns without an exception; Logoff resets it.
        /// </summary>
        internal bool IsLogged { get; private set; }

        #endregion

        #region CONSTRUCTORS Y DESTRUCTORES
        public TEmpowerSession(string service, string userName, string password, string aProjectPath) {
            EmpowerProject = new MillenniumToolkit.Project();
            LogIntoToolkit(service, userName, password, aProjectPath);
        }

        /// <summary>
        /// Takes service, user and password from the options; the password follows the same
        /// decryption rule as in LogIntoToolkit.
        /// </summary>
        public TEmpowerSession(string aProjectPath, TOptions aOptions) {
            EmpowerProject = new MillenniumToolkit.Project();
            LogIntoToolkit(aOptions.Service, aOptions.UserName, aOptions.Password, aProjectPath);
        }
        #endregion

        #region METODOS AUXILIARES
        private void LogIntoToolkit(string service, string userName, string password, string aProjectPath) {
            if (IsLogged) {
                return;
            }

            IsLogged = false;

            try {
                // An empty service skips the check. Any other service must appear in the toolkit's
                // service list, or login is not tried and ErrorMessage becomes "Unknown Database".
                if( string.IsNullOrEmpty(service) || TEmpowerInstance.Services().Contains(service)) {
                    // In interactive mode the stored password is decrypted first; otherwise it is
                    // passed as given.
                    EmpowerProject.Login(service, aProjectPath, userName, (TOptions.Interactive ? Utils_Crypt.DecryptString(password) : password));
                    ErrorMessage = "";
                    IsLogged = true;
                }
                else {
                    ErrorMessage = "Unknown Database";
                }
            }
            catch (COMException ex) {
                // Known toolkit codes map to readable messages; anything else ends in a generic
                // failure text.
                if (ToolkitErrorCode(ex.ErrorCode).ToString() == "206") {
                    ErrorMessage = "Invalid project name";
                }
                else if (ToolkitErrorCode(ex.ErrorCode).ToString() == "207") {
                    ErrorMessage = "Invalid password";
                }
                else if (ToolkitErrorCode(ex.ErrorCode).ToString() == "208") {
                    ErrorMessage = "Invalid Database";
                }
                else if (ToolkitErrorCode(ex.ErrorCode).ToString() == "26F") {
                    ErrorMessage = "Invalid user name - does not exist";
                }
                else if (ToolkitErrorCode(ex.ErrorCode).ToString() == "26D") {
                    ErrorMessage = "User account disabled";
                }
                else if (ToolkitErrorCode(ex.ErrorCode).ToString() == "26E") {
                    ErrorMessage = "User account removed";
                }
                else if (ToolkitErrorCode(ex.ErrorCode).ToString() == "275") {
                    ErrorMessage = "User account expired";
                }
                else if (ToolkitErrorCode(ex.ErrorCode).ToString() == "292") {
                    ErrorMessage = "Invalid Usertype";
                }
                else if (ToolkitErrorCode(ex.ErrorCode).ToString() == "321") {
                    ErrorMessage = "Empower base option not enabled";
                }
                else {
                    ErrorMessage = string.Format(@"Login Failed", ToolkitErrorCode(ex.ErrorCode).ToString(), ex.ErrorCode.ToString(), ex.Message);
                }
                TLogger.Error("Empower login failed: " + ErrorMessage);
            }
        }

        private void Logoff() {
            // Failures while logging off are logged and not rethrown, so leaving a using block
            // does not raise them.
            try {
                if (IsLogged) {
                    EmpowerProject.Logoff();
                }
                IsLogged = false;
            }
            catch(Exception e) {
                TLogger.Error(e.Message);
            }
        }
        
        /// <summary>
        /// Formats the COM error number as hex and strips "80040". For example, an ErrorCode of
        /// 0x80040207 becomes "80040207" and then "207", matching the cases above.
        /// </summary>
        internal static string ToolkitErrorCode(int errorNumber) {
            return errorNumber.ToString("X").Replace("80040", "");
        }
        #endregion

        #region IDisposable Members
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool aDisposing) {
            Logoff();
        }
        #endregion
    }
}
