/*
 * Holds one curve file's creation time, id, file name and content; the first three are serialized
 * as data-contract members and the content is not. The content is passed in, copied out of a
 * CurveStream, or loaded lazily. For lazy loading, the third constructor stores a CurveFileLoader
 * with a connection string and load id, and the first read of the content calls it and then drops
 * it.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.Nci;

namespace EvmeVan.EntityModel.ProcessResult
{
    [DataContract]
    public class CurveFile
    {
        public CurveFile(Timestamp creationTime, string id, string fileName, byte[] binaryContent)
        {
            CreationTime = creationTime;
            Id = id;
            FileName = fileName;
            BinaryContent = binaryContent;
        }

        public CurveFile(CurveStream curveStream)
        {
            if (curveStream == null)
            {
                throw new ArgumentNullException("curveStream");
            }

            CreationTime = new Timestamp((DateTime)curveStream.CreationTime);
            Id = curveStream.Id;
            FileName = curveStream.FileName;
            BinaryContent = curveStream.ExtractBinaryContent();
        }

        /// <summary>
        /// Leaves the content unset; it is fetched on the first GetBinaryContent call.
        /// </summary>
        public CurveFile(Timestamp creationTime, string id, string fileName, CurveFileLoader loader, string onDemandConnectionString, int onDemandLoadId)
        {
            CreationTime = creationTime;
            Id = id;
            FileName = fileName;
            Loader = loader;
            OnDemandConnectionString = onDemandConnectionString;
            OnDemandLoadId = onDemandLoadId;
        }

        [DataMember]
        public Timestamp CreationTime { get; private set; }

        [DataMember]
        public string FileName { get; private set; }

        public byte[] GetBinaryContent()
        {
            return BinaryContent;
        }

        [DataMember]
        public string Id { get; set; }

        /// <summary>
        /// Leaves the content out, so formatting never runs the loader.
        /// </summary>
        public override string ToString()
        {
            string text = string.Format(CultureInfo.InvariantCulture, "CurveFile: FileName={0} Id={1}", FileName, Id);
            return text;
        }

        /// <summary>
        /// While a loader is still pending, its result replaces the value set here on the next
        /// read.
        /// </summary>
        protected void SetBinaryContent(byte[] binaryContent)
        {
            _binaryContent = binaryContent;
        }

        private byte[] _binaryContent;

        private byte[] BinaryContent
        {
            get
            {
                LoadOnDemand();
                return _binaryContent;
            }
            set { _binaryContent = value; }
        }

        private CurveFileLoader Loader { get; set; }

        private string OnDemandConnectionString { get; set; }

        private int OnDemandLoadId { get; set; }

        /// <summary>
        /// Loader is cleared only after the call returns, so a successful load runs once, and if it
        /// throws, the next read tries again.
        /// </summary>
        private void LoadOnDemand()
        {
            if (Loader == null)
            {
                return;
            }

            BinaryContent = Loader(OnDemandConnectionString, OnDemandLoadId);
            Loader = null;
        }
    }
}
