/*
 * Holds two search criteria for a system event query, a date-time criterion and a select list for
 * press controls, each created up front with Use set to false.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace EvmeVan.Db.DataQueryModel
{
	[DataContract]
	[SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder")]
	public class SystemEventQueryDefinition
	{
		#region Public Properties

		public SearchCriteriaDateTime SearchCriteriaDateTime
		{
			get { return _searchCriteriaDateTime; }
		}

		public SearchCriteriaSelectList SearchCriteriaPressControl
		{
			get { return _searchCriteriaPressControl; }
		}

		#endregion Public Properties

		#region Private Fields

		/// <summary>
		/// These readonly fields are exposed only through getters; the explicit DataMember names
		/// keep the serialized element names equal to the public property names rather than the
		/// underscored field names.
		/// </summary>
		[DataMember(Name = "SearchCriteriaDateTime")]
		private readonly SearchCriteriaDateTime _searchCriteriaDateTime = new SearchCriteriaDateTime { Use = false };

		[DataMember(Name = "SearchCriteriaPressControl")]
		private readonly SearchCriteriaSelectList _searchCriteriaPressControl = new SearchCriteriaSelectList { Use = false };

		#endregion Private Fields
	}
}
