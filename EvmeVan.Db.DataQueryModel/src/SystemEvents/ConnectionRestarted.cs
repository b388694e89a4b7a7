/*
 * Concrete state-change event for a restarted connection; it adds no data and only supplies a
 * fixed description.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace EvmeVan.Db.DataQueryModel.SystemEvents
{
	[DataContract]
	[SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1202:ElementsMustBeOrderedByAccess")]
	[SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder")]
	public class ConnectionRestarted : StateChangedEvent
	{
		#region Public Properties

		public override string Description
		{
			// Read from Resources on each access and not a DataMember, so it is never serialized.
			get { return Resources.ConnectionRestartedEventDescription; }
		}

		#endregion Public Properties
	}
}
