using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.ProcessPreset
{
    /// <summary>
    /// Represents a project archive.
    /// </summary>
    /// <remarks>
    /// A project archive encapsulates binary data of an archive file (*.zip) which was created by a press control.
    /// </remarks>
    [DataContract]
    public class ProjectArchiveFile
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectArchiveFile" /> class.
        /// </summary>
        /// <param name="fileName">The original file name of the archive.</param>
        /// <param name="binaryProjectArchiveFileContent">The archive file content.</param>
        public ProjectArchiveFile(string fileName, byte[] binaryProjectArchiveFileContent)
        {
            FileName = fileName;
            BinaryProjectArchiveFileContent = binaryProjectArchiveFileContent;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets the original file name of the archive.
        /// </summary>
        [DataMember]
        public string FileName { get; private set; }

        #region Methods

        /// <summary>
        /// Obtains the archive file content.
        /// </summary>
        public byte[] GetBinaryProjectArchiveFileContent()
        {
            return BinaryProjectArchiveFileContent;
        }

        #endregion

        #endregion Public Properties

        #region Private Properties

        /// <summary>
        /// Gets the archive file content.
        /// </summary>
        private byte[] BinaryProjectArchiveFileContent { get; set; }

        #endregion
    }
}
