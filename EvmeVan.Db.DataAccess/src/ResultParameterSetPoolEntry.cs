/*
 * Pairs a list of Parameters with the key the pool files it under.
 */
using System.Collections.Generic;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.Db.DataAccess
{
    class ResultParameterSetPoolEntry
    {
        internal List<Parameter> Parameters { get; set; }
        internal ResultParameterSetKey ResultParameterSetKey { get; set; }
    }
}
