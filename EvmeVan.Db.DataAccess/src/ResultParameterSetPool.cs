/*
 * A synchronized keyed collection of parameter-list entries, each found by the
 * ResultParameterSetKey it carries.
 */
using System.Collections.Generic;

namespace EvmeVan.Db.DataAccess
{
    class ResultParameterSetPool : SynchronizedKeyedCollection<ResultParameterSetKey, ResultParameterSetPoolEntry>
    {
        #region overrides of KeyedCollection<ResultParameterSetKey,ResultParameterSetPoolEntry>

        protected override ResultParameterSetKey GetKeyForItem(ResultParameterSetPoolEntry item)
        {
            if (null != item)
            {
                return item.ResultParameterSetKey;
            }
            // A null item gets a new placeholder key, "n.a." with both ids -1. Such keys compare
            // equal by value, so all null items share one key.
            var result = new ResultParameterSetKey();
            result.ConnectionString = "n.a.";
            result.ResultParameterSetId = -1;
            result.AxisId = -1;
            return result;
        }

        #endregion
    }
}
