/*
 * Keeps a curve file's binary content across data-contract serialization. Both constructors copy
 * what GetBinaryContent returns into a serialized private backup member. Once deserialization
 * finishes, the backup is handed back to the base class through SetBinaryContent.
 */
using System.Runtime.Serialization;

using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.Nci;

namespace EvmeVan.EntityModel.ProcessResult
{
    [DataContract]
    public class CurveFile2 : CurveFile
    {
        public CurveFile2(Timestamp creationTime, string id, string fileName, byte[] binaryContent)
            : base(creationTime, id, fileName, binaryContent)
        {
            this.BinaryContentBackup = GetBinaryContent();
        }

        /// <summary>
        /// Constructor used when CurveFile is sent to datahandling
        /// </summary>
        /// <param name="curveStream"></param>
        public CurveFile2(CurveStream curveStream)
            : base(curveStream)
        {
            this.BinaryContentBackup = GetBinaryContent();
        }
        

        [DataMember]
        private byte[] BinaryContentBackup { get; set; }

        /// <summary>
        /// Runs after the serializer has filled BinaryContentBackup, so the restored bytes come
        /// from the payload.
        /// </summary>
        [OnDeserialized]
        private void InitializeAfterDeserialization(StreamingContext context)
        {
            //Hacks are BAD!!!
            SetBinaryContent(this.BinaryContentBackup);
        }
    }
}
