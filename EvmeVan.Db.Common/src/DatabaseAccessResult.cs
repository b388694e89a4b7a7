using System;

namespace EvmeVan.Db.Services
{
    /// <summary>
    /// Result of a database access check.
    /// </summary>
    public class DatabaseAccessResult
    {
        /// <summary>
        /// A new, failed result; the checker sets <see cref="Succeeded"/> when the check passes.
        /// </summary>
        public static DatabaseAccessResult Failure
        {
            get { return new DatabaseAccessResult(); }
        }

        public bool Succeeded { get; set; }

        public bool Failed
        {
            get { return !Succeeded; }
        }

        /// <summary>
        /// Why the check failed, or null.
        /// </summary>
        public string ErrorDetails { get; private set; }

        public void SetErrorDetails(Exception exception, string details)
        {
            if (exception == null)
            {
                ErrorDetails = details;
            }
            else
            {
                ErrorDetails = string.IsNullOrEmpty(details) ? exception.Message : exception.Message + " (" + details + ")";
            }
        }
    }
}
