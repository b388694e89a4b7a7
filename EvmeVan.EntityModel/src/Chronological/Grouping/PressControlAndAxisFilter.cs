/*
 * Filter for grouping process results first by press control, then by press control plus axis,
 * with level 2 as the deepest. A filter's key is the press control's key, and at level 2 the
 * one-based axis number is added. A result belongs to a child group when the key built from its
 * own press control and axis equals that filter's key. As a comparer, it sorts groups by their
 * filter keys.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.Chronological.Grouping
{
    [DataContract]
    public class PressControlAndAxisFilter : Filter, IComparer<PressControlAndAxisRelatedProcessResultGroup>
    {
        internal PressControlAndAxisFilter(PressControlAndAxisFilter parentFilter, PressControl pressControl, Axis axis) : base(parentFilter, MaxFilterLevel)
        {
            if (pressControl == null)
            {
                throw new ArgumentNullException("pressControl");
            }
            // The base constructor has already set FilterLevel from the parent, so a child of the
            // root gets a key from the press control alone.
            SetFilterKey(CreateKey(pressControl, axis));
            _pressControlForFilterLevel = pressControl;
            // Only the host name and the axis are data members; the press control object itself is
            // not serialized.
            _pressControlHostNameForFilterLevel = pressControl.HostName;
            _axisForFilterLevel = axis;
        }

        /// <summary>
        /// Root filter at level 0 with no key; CreateKey throws at level 0, so matching only works
        /// on child filters.
        /// </summary>
        internal PressControlAndAxisFilter() : base(MaxFilterLevel)
        {
        }

        public Axis AxisForFilterLevel
        {
            get
            {
                return _axisForFilterLevel;
            }
        }

        public PressControl PressControlForFilterLevel
        {
            get
            {
                return _pressControlForFilterLevel;
            }
        }

        /// <summary>
        /// SortChildren passes the parent's filter as the comparer, but the order depends only on
        /// the two children's keys.
        /// </summary>
        public int Compare(PressControlAndAxisRelatedProcessResultGroup x, PressControlAndAxisRelatedProcessResultGroup y)
        {
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }
            if (y == null)
            {
                throw new ArgumentNullException("y");
            }

            return Compare(x.Filter, y.Filter);
        }

        internal bool PressControlAndAxisMatchesTheFilter(PressControl pressControl, Axis axis)
        {
            string key = CreateKey(pressControl, axis);
            if (key == FilterKey)
            {
                return true;
            }
            return false;
        }

        private string CreateKey(PressControl pressControl, Axis axis)
        {
            string key;
            // Level 1 keys use the press control key alone; level 2 adds the axis after "::".
            switch (FilterLevel)
            {
                case 1:
                    key = pressControl.Key;
                    break;
                case 2:
                    if (axis == null)
                    {
                        key = String.Format(CultureInfo.InvariantCulture, "{0}::Axis_<none>", pressControl.Key);
                    }
                    else
                    {
                        // Axis numbers in keys are one-based, so ZeroBasedNumber 2 gives
                        // "<key>::Axis_3".
                        key = String.Format(CultureInfo.InvariantCulture, "{0}::Axis_{1}", pressControl.Key, axis.ZeroBasedNumber + 1);
                    }
                    break;
                default:
                    throw new InvalidOperationException("Filter level out of range.");
            }
            return key;
        }

        private const int MaxFilterLevel = 2;

        [DataMember(Name = "AxisForFilterLevel")]
        private readonly Axis _axisForFilterLevel;

        private readonly PressControl _pressControlForFilterLevel;

        [DataMember(Name = "PressControlHostNameForFilterLevel")]
        private readonly string _pressControlHostNameForFilterLevel;
    }
}
