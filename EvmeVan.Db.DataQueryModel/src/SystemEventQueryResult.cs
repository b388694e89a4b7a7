/*
 * Collects system event histories for a query result, merging each incoming history into those
 * already held and keeping an overall Period for the result. A private list is the working store;
 * after every add it is copied into a serialized array, which is what callers read back and what
 * travels over the data contract. After deserialization the list is rebuilt from that array, so
 * further adds keep working on a received result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using EvmeVan.Db.Common;

namespace EvmeVan.Db.DataQueryModel
{
	[DataContract]
	[SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder")]
	public class SystemEventQueryResult
	{
		#region Public Constructors

		public SystemEventQueryResult()
		{
			_pressControlSystemEventHistories = new List<SystemEventHistory>();
		}

		#endregion Public Constructors

		#region Public Methods

		/// <summary>
		/// A null array throws; each element is either merged into held histories or appended.
		/// </summary>
		public void AddPressControlHistories(SystemEventHistory[] histories)
		{
			if (histories == null)
				throw new ArgumentNullException("histories");

			bool merged;
			foreach (SystemEventHistory history in histories)
			{
				merged = false;
				foreach (SystemEventHistory eventHistory in _pressControlSystemEventHistories)
				{
					// The incoming history is offered to every held history, not just the first
					// that accepts it; it is appended only when no held history reports a merge.
					if (eventHistory.MergeWith(history))
						merged = true;
				}

				if (!merged)
				{
					_pressControlSystemEventHistories.Add(history);
				}
			}

			// Period is recomputed over all held histories; SearchPeriod must already be set if it
			// is to serve as the fallback.
			CalculatePeriod(_pressControlSystemEventHistories);

			// The array is rebuilt after each add, so GetPressControlHistories returns null until
			// the first add.
			SystemEventHistories = _pressControlSystemEventHistories.ToArray();
		}

		public SystemEventHistory[] GetPressControlHistories()
		{
			return SystemEventHistories;
		}

		#endregion Public Methods

		#region Public Properties

		[DataMember]
		public SystemTimespan Period { get; private set; }

		[DataMember]
		public SystemTimespan SearchPeriod { get; set; }

		#endregion Public Properties

		#region Private Methods

		private void CalculatePeriod(ICollection<SystemEventHistory> systemEventHistories)
		{
			if (systemEventHistories != null && systemEventHistories.Count > 0)
			{
				var periods = new List<SystemTimespan>();
				foreach (SystemEventHistory systemEventHistory in systemEventHistories)
				{
					if (systemEventHistory.Period != null)
					{
						periods.Add(systemEventHistory.Period);
					}
				}

				if (periods.Count > 0)
				{
					Period = SystemTimespan.FindCoveredPeriod(periods.AsReadOnly());
				}
				else
				{
					// No held history has a period, so the search period stands in; if the list is
					// empty, Period keeps its previous value.
					Period = SearchPeriod;
				}
			}
		}

		[OnDeserialized]
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "Method must be present so serialization code can call it.")]
		private void InitializeAfterDeserialize(StreamingContext context)
		{
			// The serializer does not run the constructor, so the list is created here; a missing
			// array leaves it empty.
			_pressControlSystemEventHistories = new List<SystemEventHistory>();
			if (SystemEventHistories == null)
				return;

			foreach (SystemEventHistory history in SystemEventHistories)
			{
				_pressControlSystemEventHistories.Add(history);
			}
		}

		#endregion Private Methods

		#region Private Properties

		[DataMember]
		private SystemEventHistory[] SystemEventHistories { get; set; }

		#endregion Private Properties

		#region Private Fields

		private List<SystemEventHistory> _pressControlSystemEventHistories;

		#endregion Private Fields
	}
}
