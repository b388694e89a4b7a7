/*
 * Maps each of four filter levels to a zero-based ident index and reads or writes the mapping as
 * four one-based, comma-separated numbers. The mapping must be a permutation of 0 to 3. Any text
 * or index set that is not one falls back to the identity order 0,1,2,3 instead of throwing.
 * Filters ask for the index of a level through GetIdentIndexForFilterLevel.
 */
using System;
using System.Globalization;

namespace EvmeVan.EntityModel.Chronological.Grouping
{
    public class IdentFilterOrder
    {
        public static IdentFilterOrder CreateFromString(string identFilterOrder)
        {
            // Null or empty text gives the default order.
            if (String.IsNullOrEmpty(identFilterOrder))
            {
                return new IdentFilterOrder();
            }

            try
            {
                string[] tokens = identFilterOrder.Split(',');
                // The text holds one-based numbers, so "2,1,3,4" becomes indexes 1,0,2,3; tokens
                // after the fourth are ignored.
                int filterLevel1IdentIndex = Int32.Parse(tokens[0], CultureInfo.InvariantCulture) - 1;
                int filterLevel2IdentIndex = Int32.Parse(tokens[1], CultureInfo.InvariantCulture) - 1;
                int filterLevel3IdentIndex = Int32.Parse(tokens[2], CultureInfo.InvariantCulture) - 1;
                int filterLevel4IdentIndex = Int32.Parse(tokens[3], CultureInfo.InvariantCulture) - 1;
                return new IdentFilterOrder(filterLevel1IdentIndex, filterLevel2IdentIndex, filterLevel3IdentIndex, filterLevel4IdentIndex);
            }
            catch (Exception)
            {
                // Fewer than four tokens or a token that is not a number ends here and yields the
                // default order, not an error.
                return new IdentFilterOrder();
            }
        }

        public IdentFilterOrder() : this(0, 1, 2, 3)
        {
        }

        public IdentFilterOrder(int filterLevel1IdentIndex, int filterLevel2IdentIndex, int filterLevel3IdentIndex, int filterLevel4IdentIndex)
        {
            // Marks which of the four indexes appear. A duplicate leaves one slot unmarked, so
            // 0,0,2,3 leaves index 1 false and the set is faulty.
            bool[] usedIndexes = new bool[4];
            bool isfaulty = false;

            try
            {
                usedIndexes[filterLevel1IdentIndex] = true;
                usedIndexes[filterLevel2IdentIndex] = true;
                usedIndexes[filterLevel3IdentIndex] = true;
                usedIndexes[filterLevel4IdentIndex] = true;
                for (int i = 0; i < 4; i++)
                {
                    if (!usedIndexes[i])
                    {
                        isfaulty = true;
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
                // An index below 0 or above 3 throws while marking, which also counts as faulty.
                isfaulty = true;
            }

            // A faulty set is replaced as a whole, so a partly valid order never survives.
            if (isfaulty)
            {
                filterLevel1IdentIndex = 0;
                filterLevel2IdentIndex = 1;
                filterLevel3IdentIndex = 2;
                filterLevel4IdentIndex = 3;
            }

            _filterLevel1IdentIndex = filterLevel1IdentIndex;
            _filterLevel2IdentIndex = filterLevel2IdentIndex;
            _filterLevel3IdentIndex = filterLevel3IdentIndex;
            _filterLevel4IdentIndex = filterLevel4IdentIndex;
        }

        public override string ToString()
        {
            // Writes the one-based form, so the output parses back to the same order.
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", _filterLevel1IdentIndex + 1, _filterLevel2IdentIndex + 1, _filterLevel3IdentIndex + 1, _filterLevel4IdentIndex + 1);
        }

        internal int GetIdentIndexForFilterLevel(int filterLevel)
        {
            // Levels are one-based, 1 to 4; level 0, the root's level, has no ident and throws.
            switch (filterLevel)
            {
                case 1:
                    return _filterLevel1IdentIndex;
                case 2:
                    return _filterLevel2IdentIndex;
                case 3:
                    return _filterLevel3IdentIndex;
                case 4:
                    return _filterLevel4IdentIndex;
                default:
                    throw new ArgumentOutOfRangeException("filterLevel");
            }
        }

        private readonly int _filterLevel1IdentIndex;
        private readonly int _filterLevel2IdentIndex;
        private readonly int _filterLevel3IdentIndex;
        private readonly int _filterLevel4IdentIndex;
    }
}
