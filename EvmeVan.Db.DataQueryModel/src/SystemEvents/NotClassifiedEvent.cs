/*
 * Catch-all system event that carries its own serialized Event and EventDetail strings instead of
 * a fixed description.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace EvmeVan.Db.DataQueryModel.SystemEvents
{
	[DataContract]
	[SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1202:ElementsMustBeOrderedByAccess")]
	[SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder")]
	public class NotClassifiedEvent : SystemEvent
	{
		#region Public Properties

		/// <summary>
		/// Unlike the classified events, this returns the stored EventDetail, so it is null when no
		/// detail was set.
		/// </summary>
		public override string Description
		{
			get { return EventDetail; }
		}

		[DataMember]
		public string Event { get; set; }

		[DataMember]
		public string EventDetail { get; set; }

		#endregion Public Properties
	}
}
