/*
 * Pairs an observer's definition with its measured value, and the constructor refuses a missing
 * part or two parts carrying different ids.
 */
using System;

using System.Runtime.Serialization;

using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.EntityModel.ProcessResult
{
    [DataContract]
    public class Observer
    {
        public Observer(ObserverDefinition definition, ObserverValue value)
        {
            if (definition == null)
            {
                throw new ArgumentNullException("definition");
            }

            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Makes Id, which is read from Definition, also name the value; for example definition
            // 4 with value 5 throws.
            if (definition.Id != value.Id)
            {
                throw new ArgumentException("Id mismatch");
            }

            Definition = definition;
            Value = value;
        }

        [DataMember]
        public ObserverDefinition Definition { get; private set; }

        public int Id
        {
            get { return Definition.Id; }
        }

        [DataMember]
        public ObserverValue Value { get; private set; }
    }
}
