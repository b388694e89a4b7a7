/*
 * Marks a project as loaded; it adds no data to ProjectEvent.
 */
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.Chronological.Events
{
    [DataContract]
    public class ProjectLoaded : ProjectEvent
    {
    }
}
