/*
 * Event data that carries a select-list search criterion and a date-time search criterion. Both
 * are set once in the constructor and are read-only afterwards. Neither argument is checked for
 * null, so handlers must allow for null values.
 */
using EvmeVan.Db.DataQueryModel;
using System;

namespace EvmeVan.Db.Frontend.UI.Controls
{
    public class ForceSubordinateSearchEventArgs : EventArgs
    {
        public ForceSubordinateSearchEventArgs(SearchCriteriaSelectList searchCriteriaPressControl, SearchCriteriaDateTime searchCriteriaDateTime)
        {
            this.SearchCriteriaPressControl = searchCriteriaPressControl;
            this.SearchCriteriaDateTime = searchCriteriaDateTime;
        }

        #region Properties, indexers

        public SearchCriteriaDateTime SearchCriteriaDateTime
        {
            get;
            private set;
        }

        public SearchCriteriaSelectList SearchCriteriaPressControl
        {
            get;
            private set;
        }

        #endregion
    }
}
