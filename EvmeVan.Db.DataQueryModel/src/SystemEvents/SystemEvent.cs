/*
 * Abstract root of all system events: subtypes supply a description, while the base carries two
 * serialized timestamps, a Timestamp and a SystemTimestamp.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using EvmeVan.Db.Common;
using EvmeVan.EntityModel.Chronological;

namespace EvmeVan.Db.DataQueryModel.SystemEvents
{
	[DataContract]
	[SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1204:StaticElementsMustAppearBeforeInstanceElements")]
	[SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder")]
	public abstract class SystemEvent
	{
		#region Public Properties

		/// <summary>
		/// Not a DataMember, so it is never sent; each subtype computes it when read.
		/// </summary>
		public abstract string Description { get; }

		[DataMember]
		public Timestamp ZentanorTimestamp { get; set; }

		[DataMember]
		public SystemTimestamp SystemTimestamp { get; set; }

		#endregion Public Properties
	}
}
