// Stand-in for the suite's shared namespace (Infragistics.Shared) that two frontend files import:
// it holds the stand-in's own shared helper only.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Infragistics.Shared
{
    /// <summary>Compares objects by reference (list objects such as DataRowViews are not equal by value).</summary>
    internal sealed class ReferenceComparer : IEqualityComparer<object>
    {
        bool IEqualityComparer<object>.Equals(object x, object y) => ReferenceEquals(x, y);

        int IEqualityComparer<object>.GetHashCode(object obj) => RuntimeHelpers.GetHashCode(obj);
    }
}
