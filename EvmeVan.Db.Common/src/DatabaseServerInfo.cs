/*
 * Holds the immutable data-contract address of a database server plus an optional password.
 * Validity checks only the host and the port range. Equality ignores the case of the host but
 * compares passwords, treating null and empty as the same.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace EvmeVan.Db.Services
{
    /// <summary>
    /// Address of a PostgreSQL database server and the password of its super user.
    /// </summary>
    [DataContract]
    public class DatabaseServerInfo
    {
        /// <summary>
        /// Server without a password: the password is not known (yet).
        /// </summary>
        public DatabaseServerInfo(string host, int port)
            : this(host, port, null)
        {
        }

        public DatabaseServerInfo(string host, int port, string password)
        {
            Host = host;
            Port = port;
            Password = password;
        }

        [DataMember]
        public string Host { get; private set; }

        [DataMember]
        public int Port { get; private set; }

        [DataMember]
        public string Password { get; private set; }

        public bool UsePassword
        {
            get { return !string.IsNullOrEmpty(Password); }
        }

        public bool IsValid
        {
            // The port must lie in 1..65535; port 0, which CreateEmptyInfo uses, is invalid.
            get { return !string.IsNullOrEmpty(Host) && Port > 0 && Port <= 65535; }
        }

        public DatabaseServerInfo CloneWithoutPassword()
        {
            // Returns the same host and port with a null password; by Equals this differs from the
            // original whenever the original had a password.
            return new DatabaseServerInfo(Host, Port);
        }

        public override bool Equals(object obj)
        {
            var other = obj as DatabaseServerInfo;
            return other != null && string.Equals(Host, other.Host, StringComparison.OrdinalIgnoreCase) && Port == other.Port &&
                   string.Equals(Password ?? string.Empty, other.Password ?? string.Empty);
        }

        public override int GetHashCode()
        {
            // Upper-casing the host matches the case-insensitive Equals. The password is left out,
            // so infos that differ only by password share a hash.
            return (Host ?? string.Empty).ToUpperInvariant().GetHashCode() ^ Port;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}:{1}", Host, Port);
        }
    }
}
