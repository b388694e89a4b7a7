/*
 * Wraps a string array for a data contract: the array sits in a private serialized property, and
 * callers reach it only through the get and set methods.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace EvmeVan.Db.DataQueryModel
{
	[DataContract]
	[SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder")]
	public class SubordinateObserverQueryResult
	{
		#region Public Methods

		public string[] GetObserverList()
		{
			return ObserverList;
		}

		public void SetObserverList(string[] observerList)
		{
			ObserverList = observerList;
		}

		#endregion Public Methods

		#region Private Properties

		/// <summary>
		/// Private but marked DataMember, so the serializer still writes and reads it; the setter
		/// keeps the caller's array reference as given, null included.
		/// </summary>
		[DataMember]
		private string[] ObserverList { get; set; }

		#endregion Private Properties
	}
}
