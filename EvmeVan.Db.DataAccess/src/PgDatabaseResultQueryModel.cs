/*
 * Turns one DataRow of a process-result query into entity-model objects: press control properties,
 * a curve file, observers, product identifiers, a supervision result with its tolerance results,
 * and a tolerance file. Many columns hold PostgreSQL arrays that are read as parallel arrays
 * sharing one index. Most values go through PgDatabaseAdapterUtil.GetValue with a default per
 * column, while the observer columns are cast directly. Curve and tolerance file contents are not
 * read here; the loader, connection string and large-object OID are passed on so the files can be
 * fetched later.
 */
namespace EvmeVan.Db.DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    using Npgsql;

    using EvmeVan.EntityModel;
    using EvmeVan.EntityModel.Chronological;
    using EvmeVan.EntityModel.ProcessPreset;
    using EvmeVan.EntityModel.ProcessResult;

    internal class PgDatabaseResultQueryModel
    {
        /// <summary>
        /// Names and values are parallel arrays paired by index; only the user name and role are
        /// picked out, and both stay empty when absent. Example: names ["X","LoggedInUserRole"]
        /// with values ["a","admin"] gives role "admin" and an empty user name. On duplicate names
        /// the last one wins.
        /// </summary>
        internal static PressControlProperties CreatePressControlProperties(DataRow dataRow)
        {
            var propertyNames = PgDatabaseAdapterUtil.GetValue(
                dataRow["controller_property_name"],
                new string[0]);
            var propertyValues = PgDatabaseAdapterUtil.GetValue(
                dataRow["controller_property_value"],
                new string[0]);
            var loggedInUserRole = string.Empty;
            var loggedInUserName = string.Empty;

            for (var i = 0; i < propertyNames.Length; i++)
            {
                if ("LoggedInUserName".Equals(propertyNames[i]))
                {
                    loggedInUserName = propertyValues[i];
                }
                else if ("LoggedInUserRole".Equals(propertyNames[i]))
                {
                    loggedInUserRole = propertyValues[i];
                }
            }

            return new PressControlProperties(loggedInUserRole, loggedInUserName);
        }

        internal static CurveFile CreateProcessResultCurveFile(NpgsqlConnection connection, DataRow dataRow)
        {
            var curveId = PgDatabaseAdapterUtil.GetValue(dataRow["curve_id"], 0);
            // A curve_id of 0 or less means the row has no curve, and null is returned.
            if (curveId > 0)
            {
                var timestamp = new Timestamp(PgDatabaseAdapterUtil.GetValue(dataRow["creation_time"], DateTime.MinValue));
                var name = PgDatabaseAdapterUtil.GetValue(dataRow["id"], string.Empty);
                var fileName = PgDatabaseAdapterUtil.GetValue(dataRow["file_name"], string.Empty);
                // This is the large-object OID of the curve content, which is passed on together
                // with the connection string rather than read now.
                var loOid = PgDatabaseAdapterUtil.GetValue(dataRow["curve_file"], 0);

                return new CurveFile(
                    timestamp,
                    name,
                    fileName,
                    PgDatabaseResultQueryAdapter.OnDemandLoader,
                    connection.ConnectionString,
                    loOid);
            }

            return null;
        }

        internal static Observer[] CreateProcessResultObserver(DataRow dataRow)
        {
            var observers = new List<Observer>();
            // A NULL observer column yields an empty array; otherwise all observer columns are
            // cast as arrays and indexed in step with observer.
            if (dataRow["observer"] != DBNull.Value)
            {
                var observerIds = (int[])dataRow["observer"];
                var observerNames = (string[])dataRow["observer_name"];
                var observerUnits = (string[])dataRow["observer_unit"];
                var observerTypes = (string[])dataRow["observer_type"];
                var hasMinimum = (bool[])dataRow["has_minimum"];
                var hasMaximum = (bool[])dataRow["has_maximum"];
                var observerValues = (double[])dataRow["observer_value"];
                var observerMinValues = (double[])dataRow["observer_min_value"];
                var observerMaxValues = (double[])dataRow["observer_max_value"];
                var qualityObserver = (string[])dataRow["observer_quality_observer"];
                for (var i = 0; i < observerIds.Length; i++)
                {
                    // Entries with id -1 are skipped, and the other arrays are read at the same
                    // index i.
                    if (observerIds[i] != -1)
                    {
                        // ReSharper disable AssignNullToNotNullAttribute
                        var observerType = ObserverType.None;
                        // An empty or null type string becomes ObserverType.None instead of going
                        // to Enum.Parse.
                        if (!string.IsNullOrEmpty(observerTypes[i]))
                        {
                            observerType = (ObserverType)Enum.Parse(typeof(ObserverType), observerTypes[i]);
                        }

                        // Enum.Parse throws when the quality text is not an QualityObserver name.
                        var quality =
                            (QualityObserver)Enum.Parse(typeof(QualityObserver), qualityObserver[i]);
                        observers.Add(new Observer(new ObserverDefinition(observerIds[i], observerNames[i], observerType, hasMinimum[i], hasMaximum[i], observerUnits[i]), new ObserverValue(observerIds[i], observerValues[i], observerMinValues[i], observerMaxValues[i], quality)));
                        // ReSharper restore AssignNullToNotNullAttribute
                    }
                }
            }

            return observers.ToArray();
        }

        internal static ProductInformation CreateProcessResultProductInformation(DataRow dataRow)
        {
            var id1 = PgDatabaseAdapterUtil.GetValue(dataRow["ident_1"], string.Empty);
            var id2 = PgDatabaseAdapterUtil.GetValue(dataRow["ident_2"], string.Empty);
            var id3 = PgDatabaseAdapterUtil.GetValue(dataRow["ident_3"], string.Empty);
            var id4 = PgDatabaseAdapterUtil.GetValue(dataRow["ident_4"], string.Empty);

            return new ProductInformation(id1, id2, id3, id4);
        }

        internal static SupervisionResult CreateProcessResultSupervision(DataRow dataRow)
        {
            // ReSharper disable AssignNullToNotNullAttribute
            var classification = PgDatabaseAdapterUtil.GetValue(dataRow["classification"], string.Empty);
            // classification has to hold a QualityResult name; when the column is empty,
            // GetValue's default "" makes Enum.Parse throw.
            var qualityResult =
                (QualityResult)Enum.Parse(typeof(QualityResult), classification);
            var workIntegral = PgDatabaseAdapterUtil.GetValue(dataRow["work_integral"], 0.0);
            var maxForce = PgDatabaseAdapterUtil.GetValue(dataRow["max_force"], 0.0);
            var forceStroke = PgDatabaseAdapterUtil.GetValue(dataRow["force_max_stroke"], 0.0);
            var maxStroke = PgDatabaseAdapterUtil.GetValue(dataRow["max_stroke"], 0.0);
            var strokeForce = PgDatabaseAdapterUtil.GetValue(dataRow["stroke_max_force"], 0.0);
            var offsetTolerance = PgDatabaseAdapterUtil.GetValue(dataRow["offset_tolerance"], 0.0);
            var toleranceSupervisionResults = CreateProcessResultSupervisionToleranceResult(dataRow);

            return new SupervisionResult(qualityResult, workIntegral, offsetTolerance, maxForce, forceStroke, maxStroke, strokeForce, toleranceSupervisionResults);
            // ReSharper restore AssignNullToNotNullAttribute
        }

        /// <summary>
        /// Joins per-result arrays (tolerance_identifier, intersections, overflow and underflow,
        /// indexed by i) with tolerance definition arrays (tol_*, indexed by j) on identifier
        /// equals tol_id. Example: identifiers [3,5] and tol_id [5,3] pair i=0 with j=1 and i=1
        /// with j=0, and the results follow the order of the identifiers. A duplicate tol_id
        /// produces one result per match.
        /// </summary>
        internal static ToleranceSupervisionResult[] CreateProcessResultSupervisionToleranceResult(DataRow dataRow)
        {
            var results = new List<ToleranceSupervisionResult>();
            var toleranceIdentifier = PgDatabaseAdapterUtil.GetValue(dataRow["tolerance_identifier"], new int[0]);
            var averageIntersections = PgDatabaseAdapterUtil.GetValue(
                dataRow["tolerance_average_intersection"],
                new double[0]);
            var overflows = PgDatabaseAdapterUtil.GetValue(dataRow["tolerance_overflow"], new bool[0]);
            var underflows = PgDatabaseAdapterUtil.GetValue(dataRow["tolerance_underflow"], new bool[0]);
            var toleranceId = PgDatabaseAdapterUtil.GetValue(dataRow["tol_id"], new int[0]);
            var toleranceType = PgDatabaseAdapterUtil.GetValue(dataRow["tol_type"], new string[0]);
            var toleranceTopLimit = PgDatabaseAdapterUtil.GetValue(dataRow["tol_top_limit"], new double[0]);
            var toleranceBottomLimit = PgDatabaseAdapterUtil.GetValue(dataRow["tol_bottom_limit"], new double[0]);
            var toleranceRightLimit = PgDatabaseAdapterUtil.GetValue(dataRow["tol_right_limit"], new double[0]);
            var toleranceLeftLimit = PgDatabaseAdapterUtil.GetValue(dataRow["tol_left_limit"], new double[0]);
            var toleranceAttribute = PgDatabaseAdapterUtil.GetValue(dataRow["tol_attribute"], new int[0]);
            var toleranceDescription = PgDatabaseAdapterUtil.GetValue(dataRow["tol_description"], new string[0]);
            var toleranceActive = PgDatabaseAdapterUtil.GetValue(dataRow["tol_active"], new bool[0]);
            var toleranceLogic = PgDatabaseAdapterUtil.GetValue(dataRow["tol_logic"], new string[0]);
            var toleranceRelevance = PgDatabaseAdapterUtil.GetValue(dataRow["tol_relevance"], new string[0]);

            for (var i = 0; i < toleranceIdentifier.Length; i++)
            {
                for (var j = 0; j < toleranceId.Length; j++)
                {
                    if (toleranceIdentifier[i] == toleranceId[j])
                    {
                        // Every definition column falls back to a default (0, true or empty) when
                        // tol_top_limit has no entry at j.
                        double tolTopLimit = toleranceTopLimit.Length > j ? toleranceTopLimit[j] : 0;
                        double tolLeftLimit = toleranceTopLimit.Length > j ? toleranceLeftLimit[j] : 0;
                        double tolBottomLimit = toleranceTopLimit.Length > j ? toleranceBottomLimit[j] : 0;
                        double tolRightLimit = toleranceTopLimit.Length > j ? toleranceRightLimit[j] : 0;
                        bool tolActive = toleranceTopLimit.Length > j ? toleranceActive[j] : true;
                        int tolAttribute = toleranceTopLimit.Length > j ? toleranceAttribute[j] : 0;
                        string tolDescription = toleranceTopLimit.Length > j ? toleranceDescription[j] : string.Empty;
                        string tolLogic = toleranceTopLimit.Length > j ? toleranceLogic[j] : string.Empty;
                        string tolRelevance = toleranceTopLimit.Length > j ? toleranceRelevance[j] : string.Empty;
                        var tolerance = PgDatabasePresetQueryAdapter.CreateTolerance(toleranceType[j], toleranceId[j], tolTopLimit, tolLeftLimit, tolBottomLimit, tolRightLimit, tolActive, tolAttribute, tolDescription, tolLogic, tolRelevance);
                        // Tolerances that CreateTolerance returns as null, or that are neither
                        // force nor stroke tolerances, add no result.
                        if (tolerance != null)
                        {
                            var forceTolerance = tolerance as ForceTolerance;
                            var strokeTolerance = tolerance as StrokeTolerance;
                            var avgIntersection = averageIntersections[i];
                            var overflow = overflows[i];
                            var underflow = underflows[i];
                            if (forceTolerance != null)
                            {
                                results.Add(
                                    new ForceToleranceSupervisionResult(
                                        forceTolerance,
                                        avgIntersection,
                                        overflow,
                                        underflow));
                            }
                            else if (strokeTolerance != null)
                            {
                                results.Add(
                                    new StrokeToleranceSupervisionResult(
                                        strokeTolerance,
                                        avgIntersection,
                                        overflow,
                                        underflow));
                            }
                        }
                    }
                }
            }

            return results.ToArray();
        }

        /// <summary>
        /// Rebuilds the tolerance list from the RelatedTolerance of each force or stroke
        /// supervision result, keeping their order; other result types are skipped. The file
        /// content stays unread, and its OID from tolerance_file (default 0) and its name go to the
        /// ToleranceFile together with the loader.
        /// </summary>
        internal static ToleranceFile CreateProcessResultToleranceFile(DataRow dataRow, string connectionString, IEnumerable<ToleranceSupervisionResult> toleranceSupervisionResults)
        {
            var tolFileOid = PgDatabaseAdapterUtil.GetValue(dataRow["tolerance_file"], 0);
            var tolFileName = PgDatabaseAdapterUtil.GetValue(dataRow["tolerance_file_name"], string.Empty);
            var tolerances = new List<Tolerance>();
            foreach (var toleranceSupervisionResult in toleranceSupervisionResults)
            {
                var forceTolerance = toleranceSupervisionResult as ForceToleranceSupervisionResult;
                var strokeTolerance = toleranceSupervisionResult as StrokeToleranceSupervisionResult;
                if (forceTolerance != null)
                {
                    tolerances.Add(forceTolerance.RelatedTolerance);
                }

                if (strokeTolerance != null)
                {
                    tolerances.Add(strokeTolerance.RelatedTolerance);
                }
            }

            return new ToleranceFile(tolFileName, tolerances.ToArray(), PgDatabaseResultQueryAdapter.OnDemandLoader, connectionString, tolFileOid);
        }
    }
}
