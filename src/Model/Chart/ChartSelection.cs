using System.Collections.Generic;

namespace SelnoRa.Model.Chart
{
    /// <summary>
    /// An entry of a Charts tab combo: a chart type with the name shown for it.
    /// </summary>
    public class ChartSelection
    {
        private string mName;

        /// <summary>
        /// Creates the entry of aChartType shown as aName.
        /// </summary>
        public ChartSelection(ChartType aChartType, string aName)
        {
            ChartType = aChartType;
            mName = aName;
        }

        /// <summary>
        /// The chart type.
        /// </summary>
        public ChartType ChartType { get; private set; }

        /// <summary>
        /// The name shown in the combo.
        /// </summary>
        public override string ToString()
        {
            return mName;
        }

        /// <summary>
        /// The entries a combo offers beside a chart of type aOther: every chart type that the
        /// loaded tracks can give except aOther (None is always offered). The distance charts
        /// need an event with a course.
        /// </summary>
        public static object[] SelectionData(TrackDataList aTrackDataList, ChartType aOther)
        {
            List<object> lEntries = new List<object>();
            lEntries.Add(new ChartSelection(ChartType.Empty, "None"));
            if (aOther != ChartType.Speed)
            {
                lEntries.Add(new ChartSelection(ChartType.Speed, "Speed"));
            }
            if (aTrackDataList.IsRaceEvent)
            {
                if (aOther != ChartType.Current)
                {
                    lEntries.Add(new ChartSelection(ChartType.Current, "Behind Current Boat"));
                }
                if (aOther != ChartType.Leader)
                {
                    lEntries.Add(new ChartSelection(ChartType.Leader, "Distance to Leader"));
                }
            }
            return lEntries.ToArray();
        }
    }
}
