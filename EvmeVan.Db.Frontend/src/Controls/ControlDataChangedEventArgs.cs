/*
 * Event data that carries one flag, fixed at construction, telling whether a control's data has
 * changed.
 */
using System;

namespace EvmeVan.Db.Frontend.UI.Controls
{
    public class ControlDataChangedEventArgs : EventArgs
    {
        public ControlDataChangedEventArgs(bool hasDataChanged)
        {
            this.HasDataChanged = hasDataChanged;
        }
        public bool HasDataChanged
        {
            get;
            private set;
        }
    }
}
