using System;
using System.Collections.Generic;

namespace SelnoRa.Model
{
    /// <summary>
    /// The user's landmarks, kept by latitude.
    /// </summary>
    public class LandMarks
    {
        private static readonly string[] mColors = new string[] { "Red", "Blue", "Green", "Orange", "Purple", "Magenta", "Brown", "Black", "Yellow", "Cyan" };

        /// <summary>
        /// The landmarks, listed under their latitude.
        /// </summary>
        protected readonly SortedDictionary<double, List<ILandMark>> mContent = new SortedDictionary<double, List<ILandMark>>();

        /// <summary>
        /// The colour names a landmark can be drawn in; the first is the default.
        /// </summary>
        public static string[] Colors
        {
            get { return mColors; }
        }

        /// <summary>
        /// All landmarks, sorted by name.
        /// </summary>
        public List<ILandMark> SortedLandmarks
        {
            get
            {
                List<ILandMark> list = new List<ILandMark>();
                foreach (List<ILandMark> landMarks in mContent.Values)
                {
                    list.AddRange(landMarks);
                }
                list.Sort((a, b) => string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase));
                return list;
            }
        }
    }
}
