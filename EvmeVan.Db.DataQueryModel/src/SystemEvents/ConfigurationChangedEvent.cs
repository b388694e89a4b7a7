/*
 * Abstract SystemEvent subtype with no members of its own, used as the base for activation,
 * deactivation and press control registration events.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace EvmeVan.Db.DataQueryModel.SystemEvents
{
	[DataContract]
	[SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1202:ElementsMustBeOrderedByAccess")]
	[SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder")]
	public abstract class ConfigurationChangedEvent : SystemEvent
	{
	}
}
