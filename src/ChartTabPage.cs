/*
 * Binds two chart-type dropdowns to a ChartPanel so the user can pick what each of the two plots
 * shows. The constructor stores the controls, gives the panel its default types and fills both
 * lists. The panel's PlotChart1Type and PlotChart2Type are the shared state that the dropdowns
 * read and write. Chart 2's choices are built from the current chart 1 type, so chart 1's list
 * must be filled first and chart 2's rebuilt after every chart 1 change. When the track data
 * changes, the same refresh runs as when the tab is selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using SelnoRa.Model;
using SelnoRa.Model.Chart;

using SelnoRa.Framework.Modules;

namespace SelnoRa.View
{
    internal class ChartTabPage : TabPageBase
    {
        private TrackDataList mTrackDataList;
        private ChartPanel mChartPanel;
        private ComboBox mCbChart1Select;
        private ComboBox mCbChart2Select;


        public ChartTabPage(TabControl aTabControl, TabPage aTabPage, TrackDataList aTrackDataList, ComboBox aCbChart1Select, ComboBox aCbChart2Select, ChartAxisPanel aChartYAxisPanel, ChartPanel aChartPanel)
            : base(aTabControl, aTabPage)
        {
            mTrackDataList = aTrackDataList;
            // Using TabPageSelected as the handler means new track data rebuilds both dropdowns
            // and repopulates the panel.
            mTrackDataList.TrackDataChangedEvent += new TrackDataList.TrackDataChanged(TabPageSelected);

            mCbChart1Select = aCbChart1Select;
            mCbChart1Select.MaxDropDownItems = 11;
            mCbChart1Select.SelectedIndexChanged += new System.EventHandler(HandleSelectedChart1Changed);

            mCbChart2Select = aCbChart2Select;
            mCbChart2Select.MaxDropDownItems = 11;
            mCbChart2Select.SelectedIndexChanged += new System.EventHandler(HandleSelectedChart2Changed);

            mChartPanel = aChartPanel;
            mChartPanel.Initialise(aTrackDataList, aChartYAxisPanel);
            // These defaults are set before the dropdowns are filled so that the populate methods
            // can preselect them.
            mChartPanel.PlotChart1Type = ChartType.Current;
            mChartPanel.PlotChart2Type = ChartType.Speed;

            PopulateChart1DropDowns();
            PopulateChart2DropDowns();


        }

        /// <summary>
        /// Replaces chart 1's items and selects the one matching PlotChart1Type; if none matches,
        /// nothing is selected. Setting SelectedItem raises SelectedIndexChanged when the index
        /// changes, which runs HandleSelectedChart1Changed and rebuilds chart 2's list.
        /// </summary>
        private void PopulateChart1DropDowns()
        {
            mCbChart1Select.Items.Clear();
            mCbChart1Select.Items.AddRange(ChartSelection.SelectionData(mTrackDataList, ChartType.Speed));

            foreach ( var item in mCbChart1Select.Items )
            {
                ChartSelection sel = item as ChartSelection;
                if ( sel.ChartType == mChartPanel.PlotChart1Type )
                {
                    mCbChart1Select.SelectedItem = item;
                }
            }

        }

        private void PopulateChart2DropDowns()
        {
            mCbChart2Select.Items.Clear();
            // This list depends on PlotChart1Type, so it must be rebuilt whenever that type
            // changes.
            mCbChart2Select.Items.AddRange(ChartSelection.SelectionData(mTrackDataList, mChartPanel.PlotChart1Type));

            foreach (var item in mCbChart2Select.Items)
            {
                ChartSelection sel = item as ChartSelection;
                if (sel.ChartType == mChartPanel.PlotChart2Type)
                {
                    mCbChart2Select.SelectedItem = item;
                }
            }
        }

        /// <summary>
        /// Refreshes in order: the chart 1 list, then the chart 2 list (which depends on chart 1),
        /// then the plot.
        /// </summary>
        public override void TabPageSelected()
        {
            PopulateChart1DropDowns();
            PopulateChart2DropDowns();
            mChartPanel.Populate();
        }

        protected override Feature[] Feature()
        {
            return new Feature[] {
                SelnoRa.Framework.Modules.Feature.CONTENT,
            };
        }

        public void SetColors(System.Drawing.Color aBackColor, System.Drawing.Color aForeColor)
        {
            mChartPanel.SetColors(aBackColor, aForeColor);
        }

        /// <summary>
        ///  event handler for Selected Index changed in chart display dropdown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleSelectedChart1Changed(object sender, EventArgs e)
        {
            ChartSelection sel = mCbChart1Select.SelectedItem as ChartSelection;

            // The type is stored before chart 2 is rebuilt so that chart 2's list is built from
            // the new chart 1 type.
            mChartPanel.PlotChart1Type = sel.ChartType;

            PopulateChart2DropDowns();
        }

        /// <summary>
        ///  event handler for Selected Index changed in chart display dropdown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleSelectedChart2Changed(object sender, EventArgs e)
        {
            ChartSelection sel = mCbChart2Select.SelectedItem as ChartSelection;

            mChartPanel.PlotChart2Type = sel.ChartType;
        }
    }
}
