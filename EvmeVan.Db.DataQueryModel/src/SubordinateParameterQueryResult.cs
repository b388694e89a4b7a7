/*
 * Carries two lists of parameter search items in serialized form. The setters take the specific
 * item types and store them as base SearchItem arrays, and the getters return the stored arrays.
 */
using System;
using System.Runtime.Serialization;

namespace EvmeVan.Db.DataQueryModel
{
    [DataContract]
    public class SubordinateParameterQueryResult
    {
        /// <summary>
        /// Both getters return null until the matching setter has run or the data is deserialized.
        /// </summary>
        public SearchItem[] GetChoiceParameterList()
        {
            return ChoiceParameterList;
        }

        public SearchItem[] GetParameterList()
        {
            return ParameterList;
        }

        public void SetChoiceParameterList(SearchItemChoice[] parameterList)
        {
            if (parameterList == null)
            {
                throw new ArgumentNullException("parameterList");
            }
            // Copies the element references into a new base-typed array, so later changes to which
            // items sit in the caller's array do not affect this result.
            ChoiceParameterList = new SearchItem[parameterList.Length];
            parameterList.CopyTo(ChoiceParameterList, 0);
        }

        public void SetParameterList(SearchItemValueRange[] parameterList)
        {
            if (parameterList == null)
            {
                throw new ArgumentNullException("parameterList");
            }
            // Copies the range items into a fresh SearchItem array of the same length; an empty
            // input stores an empty array rather than null.
            ParameterList = new SearchItem[parameterList.Length];
            parameterList.CopyTo(ParameterList, 0);
        }

        [DataMember]
        private SearchItem[] ChoiceParameterList { get; set; }

        [DataMember]
        private SearchItem[] ParameterList { get; set; }
    }
}
