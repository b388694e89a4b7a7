/*
 * Tracks a current size against an original size, with an optional upper limit on the current
 * size, so callers can tell whether a size was cut back. The Add methods add a delta and pass the
 * total to the matching Apply method. Only the current size is checked against the limit. Clear
 * resets both sizes but keeps the limit.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace EvmeVan.EntityModel.Chronological
{
    public class DecreaseInfo
    {
        public DecreaseInfo()
        {
            // -1 marks "no limit" and is set before Clear, so HasMaxSize reads false unless the
            // other constructor replaces it.
            MaxSize = -1;
            Clear();
        }

        public DecreaseInfo(int maxSize) : this()
        {
            // A limit below 1 is rejected, so -1 can only come from the parameterless constructor.
            if (maxSize < 1)
            {
                throw new ArgumentOutOfRangeException("maxSize");
            }
            MaxSize = maxSize;
        }

        public void AddOriginalSize(int originalSize)
        {
            ApplyOriginalSize(OriginalSize + originalSize);
        }

        /// <summary>
        /// Goes through ApplySize, so a total past the limit throws and Size stays unchanged; with
        /// MaxSize 10 and Size 8, AddSize(3) gives 11 and throws.
        /// </summary>
        public void AddSize(int size)
        {
            ApplySize(Size + size);
        }

        /// <summary>
        /// The original size is stored as given, with no limit check and no check against the
        /// current size.
        /// </summary>
        public void ApplyOriginalSize(int originalSize)
        {
            OriginalSize = originalSize;
        }

        public void ApplySize(int size)
        {
            if (HasMaxSize && size > MaxSize)
            {
                throw new InvalidOperationException("Size exceeds maximum size!");
            }
            Size = size;
        }

        public void Clear()
        {
            Size = 0;
            OriginalSize = 0;
        }

        public bool HasMaxSize
        {
            get { return MaxSize != -1; }
        }

        public bool HasReachedMaxSize
        {
            get
            {
                if (!HasMaxSize)
                {
                    return false;
                }
                // A size equal to the limit counts as reached, so with MaxSize 10 a Size of 10
                // returns true.
                return Size >= MaxSize;
            }
        }

        public bool IsDecreased
        {
            // True only when the current size is strictly below the original; OriginalSize 100 and
            // Size 60 is decreased, while equal values are not.
            get { return (OriginalSize > Size); }
        }

        public int MaxSize { get; private set; }

        public int OriginalSize { get; private set; }

        public int Size { get; private set; }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(string.Format(CultureInfo.InvariantCulture, "Size {0} ", Size));
            if (HasMaxSize)
            {
                stringBuilder.Append(string.Format(CultureInfo.InvariantCulture, "MaxSize {0} ", MaxSize));
            }
            stringBuilder.Append(string.Format(CultureInfo.InvariantCulture, "OriginalSize {0} ", OriginalSize));
            return stringBuilder.ToString();
        }
    }
}
