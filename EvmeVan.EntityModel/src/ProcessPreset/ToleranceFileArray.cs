/*
 * Wraps an array of tolerance files that is given at construction or built by the Start, Add,
 * Finish filling sequence. Callers can enumerate it non-generically, and AxisCount is simply the
 * array length.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.ProcessPreset
{
    [DataContract]
    public sealed class ToleranceFileArray : IEnumerable
    {
        [DataMember(Name = "ToleranceFileArray")]
        private ToleranceFile[] _tolFileArray;

        public ToleranceFileArray(ToleranceFile[] tolFileArray)
        {
            _tolFileArray = tolFileArray;
        }

        /// <summary>
        /// Leaves the array null, so AxisCount and enumeration throw until FinishDynamicFilling has
        /// run.
        /// </summary>
        public ToleranceFileArray()
        {
        }

        public void Add(ToleranceFile tolFile)
        {
            TemporaryTolFileList.Add(tolFile);
        }

        public int AxisCount
        {
            get { return _tolFileArray.Length; }
        }

        public void FinishDynamicFilling()
        {
            // The file order follows the order of the Add calls.
            _tolFileArray = TemporaryTolFileList.ToArray();
            TemporaryTolFileList = null;
        }

        public ToleranceFile[] GetToleranceFiles()
        {
            return _tolFileArray;
        }

        public void GetTest1()
        {
        }

        public void StartDynamicFilling()
        {
            TemporaryTolFileList = new List<ToleranceFile>();
        }

        /// <summary>
        /// Explicit non-generic implementation, so foreach yields items typed as object, which need
        /// a cast to ToleranceFile.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _tolFileArray.GetEnumerator();
        }

        private List<ToleranceFile> TemporaryTolFileList { get; set; }
    }
}
