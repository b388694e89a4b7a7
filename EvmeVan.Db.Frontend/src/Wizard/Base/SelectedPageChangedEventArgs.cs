/*
 * Carries the previous and new page indexes of a wizard page selection change, fixed at
 * construction and read-only afterwards.
 */
using System;

namespace EvmeVan.Db.Frontend.UI.Wizard.Base
{
    public class SelectedPageChangedEventArgs : EventArgs
    {
        public SelectedPageChangedEventArgs( int indexOld, int indexNew)
        {
            IndexOld = indexOld;
            IndexNew = indexNew;
        }

        public int IndexNew { get; private set; }

        public int IndexOld { get; private set; }
    }
}
