/*
 * An event carrying a changed press control property as text, set once by the constructor and not
 * publicly settable.
 */
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.Chronological.Events
{
    [DataContract]
    public class PressControlPropertyChanged : EventBase
    {
        public PressControlPropertyChanged(string propertyValue)
        {
            PropertyValue = propertyValue;
        }

        [DataMember]
        public string PropertyValue { get; private set; }
    }
}
