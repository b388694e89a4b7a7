using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using EvmeVan.EntityModel.Chronological;

namespace EvmeVan.Communication.Simulation.Xsd
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [XmlRoot(Namespace = "MELRERO/Zentanor/Communication/Simulation", IsNullable = false)]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    public class CurveFile
    {
        private string fileNameField;
        private BinaryCurveFileRef binaryCurveFileRefField;
        private string curveIdField;
        private DateTime creationTimeField;

        public CurveFile()
        {
            this.curveIdField = "DefaultCurveId";
            this.creationTimeField = new DateTime(630822384000000000L);
        }

        public string FileName
        {
            get { return this.fileNameField; }
            set { this.fileNameField = value; }
        }

        public BinaryCurveFileRef BinaryCurveFileRef
        {
            get { return this.binaryCurveFileRefField; }
            set { this.binaryCurveFileRefField = value; }
        }

        [XmlAttribute]
        [DefaultValue("DefaultCurveId")]
        public string CurveId
        {
            get { return this.curveIdField; }
            set { this.curveIdField = value; }
        }

        [DefaultValue(typeof(DateTime), "1999-12-31T12:00:00")]
        [XmlAttribute]
        public DateTime CreationTime
        {
            get { return this.creationTimeField; }
            set { this.creationTimeField = value; }
        }

        private byte[] BinaryCurveFileContent { get; set;  }

        internal void ResolveBinaryFileRefs(string binaryBaseFolderPath)
        {
            BinaryCurveFileContent = BinaryCurveFileRef.Resolve(binaryBaseFolderPath);
        }

        internal EntityModel.ProcessResult.CurveFile ToEntity()
        {
            var entityCurveFile = new EntityModel.ProcessResult.CurveFile2(new Timestamp(CreationTime),
                                                                        CurveId,
                                                                        FileName,
                                                                        BinaryCurveFileContent);

            return entityCurveFile;
        }

    }

    [Serializable]
    [XmlRoot(Namespace = "MELRERO/Zentanor/Communication/Simulation", IsNullable = false)]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "MELRERO/Zentanor/Communication/Simulation")]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    public class BinaryCurveFileRef : ExternalBinaryFileRef
    {
    }
}
