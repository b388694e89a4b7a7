/*
 * Passes one binary base folder to each ToleranceRefFile entry in turn, so each resolves its own
 * references; SystemDataSet.ResolveBinaryFileRefs calls this for its tolerance package.
 */
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.Communication.Simulation.Xsd
{
    partial class TolerancePackage
    {
        internal void ResolveBinaryFileRefs(string binaryBaseFolderPath)
        {
            for (int axisIndex = 0; axisIndex < ToleranceRefFile.Length; axisIndex++)
            {
                ToleranceRefFile[axisIndex].ResolveBinaryFileRefs(binaryBaseFolderPath);
            }
        }
    }
}
