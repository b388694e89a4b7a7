using System.Globalization;
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel
{
    /// <summary>
    /// Represents the press control
    /// </summary>
    [DataContract]
    public class PressControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PressControl"/> class.
        /// </summary>
        /// <param name="hostName">The host name of the press control.</param>
        public PressControl(string hostName)
        {
            HostName = hostName;
            PressControlProperties = new PressControlProperties(string.Empty, string.Empty);
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            var pressControl = obj as PressControl;
            // If somebody is trying to compare with null
            if (ReferenceEquals(null, pressControl))
            {
                return false;
            }
            // just it is enough to control the host name, because a host name is unique in a network
            return HostName.Equals(pressControl.HostName);
        }

        /// <summary>
        /// Determines whether the specified <see cref="PressControl"/> is equal to this instance ignoring case.
        /// </summary>
        /// <param name="otherPressControl">The other PressControl.</param>
        /// <returns><c>true</c> if the specified <see cref="PressControl"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public bool EqualsCaseInsensitive(PressControl otherPressControl)
        {
            // If somebody is trying to compare with null
            if (ReferenceEquals(null, otherPressControl))
            {
                return false;
            }

            string left = HostName.ToUpper(CultureInfo.InvariantCulture);
            string right = otherPressControl.HostName.ToUpper(CultureInfo.InvariantCulture);
            return left.Equals(right);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current <see cref="System.Object"/>.</returns>
        public override int GetHashCode()
        {
            return HostName.GetHashCode();
        }

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// Gets or sets the host name of the press control.
        /// </summary>
        [DataMember]
        public string HostName { get; set; }

        /// <summary>
        /// Gets the key.
        /// </summary>
        public string Key
        {
            get { return string.Format(CultureInfo.InvariantCulture, "{0}{{{1}}}", HostName, GetHashCode()); }
        }

        /// <summary>
        /// Gets the press control properties.
        /// </summary>
        [DataMember]
        public PressControlProperties PressControlProperties { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            return HostName;
        }

        #endregion Public Methods
    }
}
