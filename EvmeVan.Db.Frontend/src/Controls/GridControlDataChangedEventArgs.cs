using System;

namespace EvmeVan.Db.Frontend.UI.Controls
{
    /// <summary>
    /// Eigenschaften für das Ereignis <see cref="ProcessResultFilterControl.DataChanged"/>.
    /// </summary>
    public class GridControlDataChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="GridControlDataChangedEventArgs"/>-Klasse.
        /// </summary>
        /// <param name="hasDataChanged">Gibt an, ob sich die Daten geändert haben.</param>
        public GridControlDataChangedEventArgs(bool hasDataChanged)
        {
            HasDataChanged = hasDataChanged;
        }

        /// <summary>
        /// Gibt an, ob sich die Daten geändert haben.
        /// </summary>
        public bool HasDataChanged { get; private set; }
    }
}
