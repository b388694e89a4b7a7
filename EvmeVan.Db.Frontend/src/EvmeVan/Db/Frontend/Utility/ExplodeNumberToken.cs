using System;
using System.Collections.Generic;
using log4net;

namespace EvmeVan.Db.Frontend.Utility
{
    /// <summary>
    /// helper class to convert tokenized numbers like 1-5, 8,9,10, 4-, -5
    /// in an object which holds a list of integers
    /// </summary>
    public class ExplodeNumberToken
    {
        #region Fields

        private readonly List<int> _explodedList = new List<int>();
        private readonly ICollection<string> _tokens;
        private int _maxValue = Int32.MaxValue;
        private int _minValue = int.MinValue;

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes the <see cref="ExplodeNumberToken"/> class.
        /// </summary>
        static ExplodeNumberToken()
        {
            Logger = LogManager.GetLogger(typeof(ExplodeNumberToken));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExplodeNumberToken"/> class.
        /// </summary>
        /// <param name="tokens">The tokens.</param>
        public ExplodeNumberToken(ICollection<String> tokens)
        {
            _tokens = tokens;

            Explode();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExplodeNumberToken"/> class.
        /// </summary>
        /// <param name="tokens">The tokens.</param>
        /// <param name="min">The min.</param>
        /// <param name="max">The max.</param>
        public ExplodeNumberToken(IList<String> tokens, int min, int max)
        {
            _tokens = tokens;
            _minValue = min;
            _maxValue = max;

            Explode();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the exploded list.
        /// </summary>
        /// <value>The exploded list.</value>
        public ICollection<int> ExplodedList
        {
            get { return _explodedList; }
        }

        /// <summary>
        /// The highest value to include. Default value is int.MaxValue.
        /// </summary>
        public int MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }
        /// <summary>
        /// The lowest value to include. Default value is int.MinValue.
        /// </summary>
        public int MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }

        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        private static ILog Logger { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Explodes the list of token numbers into an object list ExplodedList which allows 
        /// simple access to single integer values instead of num-num.
        /// </summary>
        private void Explode()
        {
            int intValue;
            bool isInt;

            foreach (String t in _tokens)
            {
                isInt = int.TryParse(t, out intValue);

                // simple integer number x, 
                if (isInt)
                {
                    _explodedList.Add(intValue);
                }
                // number a-b
                else if (-1 != t.IndexOf('-'))
                {
                    string[] ab = t.Split('-');
                    Logger.Debug(ab);

                    // -b is given
                    if (string.IsNullOrEmpty(ab[0]))
                    {
                        isInt = int.TryParse(ab[1], out intValue);
                        if (isInt)
                        {
                            for (int i = _minValue; i <= intValue; ++i)
                            {
                                // bugfix: check, whether we already have this
                                // value in our list
                                if (!_explodedList.Contains(i))
                                {
                                    _explodedList.Add(i);
                                }
                            }
                        }
                    }
                    // a- is given
                    else if (String.IsNullOrEmpty(ab[1]))
                    {
                        isInt = int.TryParse(ab[0], out intValue);
                        if (isInt)
                        {
                            for (long i = intValue; i <= _maxValue; ++i)
                            {
                                // bugfix: check, whether we already have this
                                // value in our list
                                if (!_explodedList.Contains((int)i))
                                {
                                    _explodedList.Add((int)i);
                                }
                            }
                        }
                    }
                    // a-b is given
                    else
                    {
                        // this is what we expect: a as start, b as end value
                        // to add to the exploded list
                        isInt = int.TryParse(ab[0], out intValue);
                        bool isInt2 = int.TryParse(ab[1], out int intValue2);
                        if (isInt && isInt2)
                        {
                            for (int i = intValue; i <= intValue2; ++i)
                            {
                                // bugfix: check, whether we already have this
                                // value in our list
                                if (!_explodedList.Contains(i))
                                {
                                    _explodedList.Add(i);
                                }
                            }
                        }
                    }
                }

            }
        }

        #endregion
    }
}
