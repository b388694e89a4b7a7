/*
 * Holds one tolerance file: its name, tolerances, optional binary content, force and stroke
 * resolutions, and axis id. Tolerances come from a constructor or from the Start, Add, Finish
 * filling sequence. Binary content is either given directly or fetched lazily. The loader
 * constructor stores a delegate with a connection string and load id, and the first read of
 * BinaryContent calls it once and then drops it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using EvmeVan.EntityModel.Nci;

namespace EvmeVan.EntityModel.ProcessPreset
{
    /// <summary>
    /// A tolerance file
    /// </summary>
    /// <remarks>May be ForceTolerance or StrokeTolerance based</remarks>
    [DataContract]
    [KnownType(typeof (ForceTolerance))]
    [KnownType(typeof (StrokeTolerance))]
    public class ToleranceFile
    {
        public ToleranceFile(string fileName, Tolerance[] tolerances, byte[] binaryToleranceFileContent)
        {
            FileName = fileName;
            Tolerances = tolerances;
            BinaryContent = binaryToleranceFileContent;
        }

        /// <summary>
        /// No binary content is stored here; it is fetched on first access through the loader.
        /// </summary>
        public ToleranceFile(string fileName, Tolerance[] tolerances, ToleranceFileLoader loader, string onDemandConnectionString, int onDemandLoadId)
        {
            FileName = fileName;
            Tolerances = tolerances;
            Loader = loader;
            OnDemandConnectionString = onDemandConnectionString;
            OnDemandLoadId = onDemandLoadId;
        }

        [DataMember]
        public string FileName { get; set; }
        
        private byte[] _binaryContent;

        private double _ResolutionForce;

        /// <summary>
        /// Backed by an explicit field, while ResolutionStroke uses an auto-property; both
        /// serialize the same way.
        /// </summary>
        [DataMember]
        public double ResolutionForce
        {
            get { return _ResolutionForce; }
            set { _ResolutionForce = value; }
        }

        [DataMember]
        public double ResolutionStroke { set; get; }

        [DataMember]
        public int AxisId { set; get; }


        /// <summary>
        /// As a data member, this getter also runs during serialization, which triggers the
        /// on-demand load before the bytes are written.
        /// </summary>
        [DataMember]
        private byte[] BinaryContent
        {
            get
            {
                LoadOnDemand();
                return _binaryContent;
            }
            set { _binaryContent = value; }
        }

        [DataMember]
        private Tolerance[] Tolerances { get; set; }

        private List<Tolerance> TemporaryToleranceList { get; set; }

        /// <summary>
        /// Sets only the axis id; name, tolerances and content stay null until set or filled.
        /// </summary>
        public ToleranceFile(int axisNr)
        {
            AxisId = axisNr;
        }

        public void Add(Tolerance tolerance)
        {
            // Requires StartDynamicFilling first, since the list is null otherwise.
            TemporaryToleranceList.Add(tolerance);
        }

        public void FinishDynamicFilling()
        {
            // Replaces any tolerances from the constructor with the collected list, in Add order.
            Tolerances = TemporaryToleranceList.ToArray();
            TemporaryToleranceList = null;
        }

        public byte[] GetBinaryContent()
        {
            return BinaryContent;
        }

        public Tolerance[] GetTolerances()
        {
            return Tolerances;
        }

        public void StartDynamicFilling()
        {
            TemporaryToleranceList = new List<Tolerance>();
        }

        /// <summary>
        /// These are not data members, so a deserialized file has no loader and returns whatever
        /// bytes were serialized.
        /// </summary>
        private ToleranceFileLoader Loader { get; set; }

        private string OnDemandConnectionString { get; set; }
        
        private int OnDemandLoadId { get; set; }

        private void LoadOnDemand()
        {
            if (Loader == null)
            {
                return;
            }

            // The setter caches the loaded bytes, and clearing Loader afterwards makes later reads
            // return the cache without calling the loader again. If the loader throws, Loader
            // stays set and the next read retries.
            BinaryContent = Loader(OnDemandConnectionString, OnDemandLoadId);
            Loader = null;
        }
    }
}
