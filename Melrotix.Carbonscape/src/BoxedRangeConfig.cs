/*
 * Holds constant labels for a range component; only NickName varies, joining a caller's prefix to
 * "Range".
 */
using System;

namespace Melrotix.Carbonscape
{
    static class BoxedRangeConfig
    {
        static internal string Category { get { return "Range"; } }
        static internal string SubCategory { get { return "Range"; } }
        
        public static string Name { get { return "Range"; } }
        public static string Description { get { return "A range with min max"; } }

        /// <summary>
        /// A prefix of "Min" gives "MinRange".
        /// </summary>
        public static string NickName(string prefix = "") { return $"{prefix}Range"; }
    }
}
