using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.Db.DataQueryModel
{
    /// <summary>
    /// A select list entry of a choice parameter; one of its choices is selected by its text.
    /// </summary>
    [DataContract]
    public class SearchItemChoice : SearchItem
    {
        [DataMember]
        private List<ChoiceEntry> _choiceEntries = new List<ChoiceEntry>();

        [DataMember]
        public string SelectedChoiceText { get; set; }

        /// <summary>
        /// Gets the value of the selected choice (0 if no choice of that text exists).
        /// </summary>
        public double SelectChoiceValue
        {
            get
            {
                var selected = _choiceEntries.FirstOrDefault(entry => entry.ChoiceText == SelectedChoiceText);
                return selected == null ? 0.0 : selected.ChoiceValue;
            }
        }

        public void AddChoiceItems(ChoiceEntry[] choiceEntries)
        {
            _choiceEntries.AddRange(choiceEntries);
        }

        /// <summary>
        /// Returns the texts of all choices.
        /// </summary>
        public string[] GetChoiceItems()
        {
            return _choiceEntries.Select(entry => entry.ChoiceText).ToArray();
        }

        public override bool Equals(object obj)
        {
            var other = obj as SearchItemChoice;
            return base.Equals(other) && other.SelectedChoiceText == SelectedChoiceText;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
