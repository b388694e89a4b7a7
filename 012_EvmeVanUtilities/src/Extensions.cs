using System;

namespace EvmeVan.Utilities
{
    /// <summary>
    /// The toolkit methods that the frontend calls in extension form on the objects they work on.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Creates a deep copy of the object, see <see cref="XmlToolkit.Clone{T}"/>.
        /// </summary>
        public static T Clone<T>(this T objectToClone) where T : class
        {
            return XmlToolkit.Clone(objectToClone);
        }

        /// <summary>
        /// Serializes the object into the file, see <see cref="XmlToolkit.SerializeObjectToFile{T}(T, string)"/>.
        /// </summary>
        public static void SerializeObjectToFile<T>(this T objectToSerialize, string outputXmlFilePath) where T : class
        {
            XmlToolkit.SerializeObjectToFile(objectToSerialize, outputXmlFilePath);
        }

        /// <summary>
        /// Determines whether the date is the smallest date, see <see cref="DateTimeExtensions.IsMinDate"/>.
        /// </summary>
        public static bool IsMinDate(this DateTime dateTime)
        {
            return DateTimeExtensions.IsMinDate(dateTime);
        }

        /// <summary>
        /// Determines whether the date is the largest date, see <see cref="DateTimeExtensions.IsMaxDate"/>.
        /// </summary>
        public static bool IsMaxDate(this DateTime dateTime)
        {
            return DateTimeExtensions.IsMaxDate(dateTime);
        }
    }
}
