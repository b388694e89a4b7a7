using System;
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel
{
    /// <summary>
    /// Represents properties of the press control
    /// </summary>
    [DataContract]
    public class PressControlProperties
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PressControlProperties"/> class.
        /// </summary>
        /// <param name="loggedInUserRole">The user role.</param>
        /// <param name="loggedInUserName">Name of the user.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <para>The user role is null.</para>
        /// <para>The user name.</para>
        /// </exception>
        public PressControlProperties(string loggedInUserRole, string loggedInUserName)
        {
            if (loggedInUserRole == null)
            {
                throw new ArgumentNullException("loggedInUserRole");
            }
            if (loggedInUserName == null)
            {
                throw new ArgumentNullException("loggedInUserName");
            }
            LoggedInUserRole = loggedInUserRole;
            LoggedInUserName = loggedInUserName;
        }

        /// <summary>
        /// Gets the user name of the logged in user.
        /// </summary>
        [DataMember]
        public string LoggedInUserName { get; private set; }

        /// <summary>
        /// Gets the user role of the logged in user.
        /// </summary>
        [DataMember]
        public string LoggedInUserRole { get; private set; }
    }
}
