/*
 * Keeps the state of a process-result query wizard in three templates: Current, which is edited;
 * Clone, the baseline that Reset returns to; and Save, a snapshot taken after each load, fill,
 * reset or save. Every way of setting a template or its definition rebuilds Clone and Save from
 * Current, so they always describe the same starting point. Assigning a query result turns it into
 * a history and two groupings. That conversion reads the current template's column configuration,
 * so the template must be set before the result is assigned.
 */
using System;
using System.Globalization;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.EntityModel.Chronological.Grouping;
using EvmeVan.Utilities;

namespace EvmeVan.Db.Frontend.UI.Wizard
{
	/// <summary><c>ProcessResultQueryWizardData</c> provides all
	/// data for a <c>ProcessResultQuery</c> in its current state.</summary>
	public sealed class ProcessResultQueryWizardData : QueryWizardDatabase
	{
		private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger( typeof( ProcessResultQueryWizardData ) );

		/// <summary>
		/// Starts non-null, but the setter does not run for this initializer, so the history and
		/// both groupings stay null until a result is assigned.
		/// </summary>
		private ProcessResultQueryResult _processResultQueryResult = new ProcessResultQueryResult();


		/// <summary>Constructor.</summary>
		public ProcessResultQueryWizardData()
		{
			ProcessResultQueryTemplateCurrent = new ProcessResultQueryTemplate();
			ProcessResultQueryTemplateClone = ProcessResultQueryTemplateCurrent.Clone();
			ProcessResultQueryTemplateSave = ProcessResultQueryTemplateCurrent.Clone();
		}

		/// <summary>Constructor.</summary>
		public ProcessResultQueryWizardData( ProcessResultQueryTemplate processResultQueryTemplate )
		{
			// The caller's instance becomes Current by reference, so later edits the caller makes
			// to it show up here; Clone and Save are built from it separately.
			ProcessResultQueryTemplateCurrent = processResultQueryTemplate;
			ProcessResultQueryTemplateClone = ProcessResultQueryTemplateCurrent.Clone();
			ProcessResultQueryTemplateSave = ProcessResultQueryTemplateCurrent.Clone();
		}


		/// <summary>Current <use>ProcessResultQueryDefinition</use>.</summary>
		public void FillDataDefinition( ProcessResultQueryDefinition current )
		{
			// Only the definition is replaced on all three templates; their other parts keep
			// whatever state they had before.
			ProcessResultQueryTemplateCurrent.ProcessResultQueryDefinition = current;
			ProcessResultQueryTemplateClone.ProcessResultQueryDefinition = ProcessResultQueryTemplateCurrent.ProcessResultQueryDefinition.Clone();
			ProcessResultQueryTemplateSave.ProcessResultQueryDefinition = ProcessResultQueryTemplateCurrent.ProcessResultQueryDefinition.Clone();
		}


		/// <summary>Current <use>ProcessResultQueryTemplate</use>.</summary>
		public void FillDataTemplate( ProcessResultQueryTemplate current )
		{
			ProcessResultQueryTemplateCurrent = current;
			ProcessResultQueryTemplateClone = ProcessResultQueryTemplateCurrent.Clone();
			ProcessResultQueryTemplateSave = ProcessResultQueryTemplateCurrent.Clone();
		}


		/// <summary>Load <use>ProcessResultQueryTemplate</use></summary>
		/// <param name="fileName">Filename.</param>
		public override void LoadTemplate( string fileName )
		{
			// Checking IsInfoEnabled first skips the string formatting when info logging is off.
			if( Logger.IsInfoEnabled )
				Logger.Info( String.Format( CultureInfo.CurrentCulture, "Load Template File {0}.", fileName ) );

			FileNameTemplate = fileName;

			// Deserialize the object from file
			ProcessResultQueryTemplateCurrent = DataMigrationToolkit.DeserializeObjectFromFile<ProcessResultQueryTemplate>( fileName );
			// Clone and Save are rebuilt from the loaded template, so Reset afterwards returns to
			// the file's contents.
			ProcessResultQueryTemplateClone = ProcessResultQueryTemplateCurrent.Clone();
			ProcessResultQueryTemplateSave = ProcessResultQueryTemplateCurrent.Clone();
		}


		/// <summary>The grouped process results.</summary>
		public PressControlAndAxisRelatedProcessResultGroup PressControlAndAxisRelatedRootGroup { get; private set; }


		/// <summary>The process result history (converted from the query result).</summary>
		public ProcessResultHistory ProcessResultHistory { get; private set; }


		/// <summary>Complete results for last Query.</summary>
		public ProcessResultQueryResult ProcessResultQueryResult
		{
			get { return _processResultQueryResult; }
			set
			{
				_processResultQueryResult = value;

				// Assigning null clears the result but leaves the previous history and groupings
				// in place.
				if( _processResultQueryResult != null )
				{
					Logger.Debug( "Start getting ProcessResultQueryResult" );

					// The ident filter order comes from the column positions in the current
					// template, so the groupings follow the column order the user configured.
					var identCsv = ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration.DetermineIdentFilterOrderFromColumnPositions();
					var identFilterOrder = IdentFilterOrder.CreateFromString( identCsv );
					var options = new Options( identFilterOrder );
					Logger.Debug( "IdentFilterOrder determined." );

					// The history is built first because both groupings are computed from it,
					// using the same options.
					ProcessResultHistory = _processResultQueryResult.ConvertToProcessResultHistory( options );
					Logger.Debug( "QueryResult converted to ProcessResultHistory." );

					PressControlAndAxisRelatedRootGroup = ProcessResultHistory.GroupProcessResultsByPressControlAndAxis( options );
					Logger.Debug( "Grouping by press control and axis completed." );

					ProductInformationRelatedProcessResultGroup = ProcessResultHistory.GroupProcessResultsByProductInformation( options );
					Logger.Debug( "Grouping by product information completed." );
				}
			}
		}


		/// <summary>Template from last clone.</summary>
		public ProcessResultQueryTemplate ProcessResultQueryTemplateClone { get; private set; }


		/// <summary>Template from last load.</summary>
		public ProcessResultQueryTemplate ProcessResultQueryTemplateCurrent { get; private set; }


		/// <summary>Template used to save data template.</summary>
		public ProcessResultQueryTemplate ProcessResultQueryTemplateSave { get; set; }


		/// <summary>
		/// The results grouped by product information; like the other grouping, it is set only by
		/// the result setter.
		/// </summary>
		public ProductInformationRelatedProcessResultGroup ProductInformationRelatedProcessResultGroup { get; private set; }


		/// <summary>Remove all changes and reset to Clone.</summary>
		public void Reset()
		{
			// Current gets a fresh clone rather than Clone itself, so later edits leave Clone
			// untouched and Reset can be called again.
			ProcessResultQueryTemplateCurrent = ProcessResultQueryTemplateClone.Clone();
			ProcessResultQueryTemplateSave = ProcessResultQueryTemplateCurrent.Clone();
		}


		/// <summary>Save <use>ProcessResultQueryTemplate</use></summary>
		/// <param name="fileName">Filename.</param>
		public override void SaveTemplate( string fileName )
		{
			if( String.IsNullOrEmpty( fileName ) )
			{
				// A null or empty name falls back to the type's GUID plus ".xml", so every unnamed
				// save of this type writes to the same file.
				fileName = GetType().GUID + ".xml";
				if( Logger.IsWarnEnabled )
					Logger.Warn( "No filename is given to save File. Use this Filename '" + fileName + "'" );
			}

			if( Logger.IsInfoEnabled )
				Logger.Info( String.Format( CultureInfo.CurrentCulture, "Save Template File {0}.", fileName ) );

			// Serialize the object and save it to local drive
			ProcessResultQueryTemplateCurrent.SerializeObjectToFile( fileName );

			// Save is refreshed after writing, so it matches the template that was just saved.
			ProcessResultQueryTemplateSave = ProcessResultQueryTemplateCurrent.Clone();
		}
	}
}
