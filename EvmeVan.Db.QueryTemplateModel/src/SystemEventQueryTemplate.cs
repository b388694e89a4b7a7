using System.Runtime.Serialization;
using EvmeVan.Db.DataQueryModel;
namespace EvmeVan.Db.QueryTemplateModel
{
    [DataContract]
    public class SystemEventQueryTemplate
    {
        /// <summary>
        /// Gets or sets the system event query definition.
        /// </summary>
        /// <value>The system event query definition.</value>
        [DataMember]
        public EvmeVan.Db.DataQueryModel.SystemEventQueryDefinition SystemEventQueryDefinition
        {
          get { return _systemEventQueryDefinition; }
            set { _systemEventQueryDefinition = value; }
        }

        /// <summary>
        /// Gets or sets the system event query result configuration.
        /// </summary>
        /// <value>The system event query result configuration.</value>
        [DataMember]
        public SystemEventQueryResultConfiguration SystemEventQueryResultConfiguration
        {
          get { return _systemEventQueryResultConfiguration; }
            set { _systemEventQueryResultConfiguration = value; }
        }

      private EvmeVan.Db.DataQueryModel.SystemEventQueryDefinition _systemEventQueryDefinition
        = new EvmeVan.Db.DataQueryModel.SystemEventQueryDefinition();
      private SystemEventQueryResultConfiguration _systemEventQueryResultConfiguration 
        = new SystemEventQueryResultConfiguration();
    }
}
