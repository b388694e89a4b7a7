/*
 * Declares a serializable project query definition that adds no members to the
 * SubordinateQueryDefinition base it inherits.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace EvmeVan.Db.DataQueryModel
{
	[DataContract]
	[SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder")]
	public class SubordinateProjectQueryDefinition : SubordinateQueryDefinition
	{
	}
}
