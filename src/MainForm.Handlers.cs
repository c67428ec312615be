/*
 * Handles the main window's buttons, labels, splitters and lifetime events, and keeps the window
 * title and layout in step with the shared track list. A single track loader window is created on
 * first use and then reused to show race editor panels. Play-mode, map-mode and sync labels show
 * their state through their background colours. Fullscreen mode and the show-pane button rearrange
 * the plot table layout and the splitters. Closing the form saves raw track metadata, player
 * settings, browser settings and mSaveData, in that order.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using SelnoRa.Model;
using SelnoRa.Framework;

namespace SelnoRa.View
{
	public partial class MainForm : TTForm
	{
        private void btCreateRaces_Click(object sender, EventArgs e)
        {
            // When bit 64 of Register.AppCode is set, the user is asked first. Yes starts a new
            // navigation rally on the log rally tab, Cancel aborts, and No falls through to the
            // normal create-races flow below.
            if ((Register.AppCode & 64) != 0)
            {
                DialogResult dr = MessageBox.Show(this, "Do you wish to create a new Navigation Rally Event?",
                        "Create Navigation Rally?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (dr == DialogResult.Yes)
                {
                    // The track list is cleared before the tab switch, so the log rally page
                    // starts from an empty event.
                    mTrackDataList.Clear(0, "");
                    tabControlTop.SelectTab(mLogRallyEventTabPage.Page);
                    // Populate is skipped when the list's event type is already Voyage.
                    if (mTrackDataList.EventType != EventData.EventType.Voyage)
                        mLogRallyEventTabPage.Populate();
                    return;
                }

                if (dr == DialogResult.Cancel)
                    return;
            }
            
            // RawTracks is created lazily and handed to the track loader, so it must exist before
            // the loader is built.
            if (mRawTracks == null)
                mRawTracks = new RawTracks();

            // The loader is built once and reused. A new window still falls through to the
            // SetGroup and ShowPanel calls below, so it opens on the CreateRaces panel.
            if (mTrackLoader == null)
            {
                mTrackLoader = new TrackLoader(mTrackDataList, mTrackLibrarian, mRawTracks,
                    mTrackeeSchedule, trackPlot, mSaveData, OnTrackLoaderClosing);
                mTrackLoader.SetGroup(TrackLoader.PanelGroup.RaceEditor);
                mTrackLoader.Show(this);
            }

            mTrackLoader.SetGroup(TrackLoader.PanelGroup.RaceEditor);
            mTrackLoader.ShowPanel(TrackLoader.PanelType.CreateRaces);
        }

        private void btRaceEditor_Click(object sender, EventArgs e)
        {
            if (mRawTracks == null)
                mRawTracks = new RawTracks();

            if (mTrackLoader == null)
            {
                // OnTrackLoaderClosing is passed as the loader's closing callback.
                mTrackLoader = new TrackLoader(mTrackDataList, mTrackLibrarian, mRawTracks,
                    mTrackeeSchedule, trackPlot, mSaveData, OnTrackLoaderClosing);
                mTrackLoader.SetGroup(TrackLoader.PanelGroup.RaceEditor);
                mTrackLoader.Show(this);
                // A newly shown loader returns here without choosing a panel. Only an already open
                // loader is switched to the default panel for the current event.
                return;
            }

            mTrackLoader.SetGroup(TrackLoader.PanelGroup.RaceEditor);
            mTrackLoader.ShowPanel(RaceEditor.DefaultPanelType(mTrackDataList.EventData));
        }
                
        private void btLicense_Click(object sender, EventArgs e)
        {
            showAboutPanel(false);
        }

        /// <summary>
        /// The plot background is greyed while the modal About dialog is open, then set back to
        /// SkyBlue once ShowDialog returns. disableClose is passed straight to the dialog.
        /// </summary>
        private void showAboutPanel(bool disableClose)
        {
            trackPlot.BackColor = Color.LightGray;
            AboutTT ab = new AboutTT(disableClose);
            ab.ShowDialog(this);
            trackPlot.BackColor = Color.SkyBlue;
        }

        private void btHelp_Click(object sender, EventArgs e)
        {
            // The relative path is resolved against the process's current directory, not the
            // executable's folder.
            if (File.Exists("selnora.chm"))
            {
                // Process.Start opens the file with the program the shell associates with its
                // type.
                System.Diagnostics.Process.Start("selnora.chm");
            }
            else
            {
                MessageBox.Show("Unable to find Help file", "Not found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void HandleEventChanged()
        {
            // The title prefers the event name, with a "Laps: " or "NavRally: " prefix for those
            // event types. Without an event it shows the current trackee's name in quotes, and
            // with no tracks it is blank.
            if (mTrackDataList.EventData != null)
            {
                string str = mTrackDataList.EventData.FullNameContext;
                switch (mTrackDataList.EventType)
                { 
                    case EventData.EventType.Laps:
                        Title = "Laps: " + str;
                        break;
                    case EventData.EventType.Voyage:
                        Title = "NavRally: " + str;
                        break;
                    default:
                        Title = str;
                        break;
                }
            }
            else if (mTrackDataList.Count > 0)
            {
                Title = "Track \"" + mTrackDataList.Current.Trackee.Name + "\"";
            }
            else
            {
                Title = string.Empty;
            }
        }

        private void HandleActiveTrackDataChanged()
        {
            // The plot and nav stats grid swap rows: a single track gives the plot two rows with
            // the grid alone in row 3, while a compare gives the plot one row with the grid
            // spanning rows 2 and 3. Each branch acts only when the current span does not match
            // the mode, so repeated calls change nothing. A span of 3 from fullscreen matches
            // neither branch.
            int rowSpan = plotTableLayoutPanel.GetRowSpan(trackPlot);
            if (rowSpan == 1 && !mTrackDataList.IsCompare)
            {
                plotTableLayoutPanel.SetRowSpan(navStatsDataGrid, 1);
                plotTableLayoutPanel.SetCellPosition(navStatsDataGrid, new TableLayoutPanelCellPosition(0, 3));
                plotTableLayoutPanel.SetRowSpan(trackPlot, 2);
            }
            else if (rowSpan == 2 && mTrackDataList.IsCompare)
            {
                plotTableLayoutPanel.SetRowSpan(trackPlot, 1);
                plotTableLayoutPanel.SetCellPosition(navStatsDataGrid, new TableLayoutPanelCellPosition(0, 2));
                plotTableLayoutPanel.SetRowSpan(navStatsDataGrid, 2);
            }
        }

        private void cbStretchChart_CheckedChanged(object sender, EventArgs e)
        {
            if (cbStretchChart.Checked)
                pnChart.StretchMode = true;
            else
                pnChart.StretchMode = false;
        }

        void btSettings_Click(object sender, EventArgs e)
        {
            SettingsDialog sd = new SettingsDialog(mTrackDataList, mTrackLibrarian, mTrackeeSchedule, trackPlot, mSaveData);
            sd.Show(this);
        }

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// The base handler runs first; the saves below then run in a fixed order.
			base.OnClosing(e);

            if (mRawTracks != null)
            {
                mRawTracks.SaveMetadata();
            }

            SelnoRa.Model.PlayerSettingsExtension.Serialise(mTrackDataList.PlayerSettings);

            if (mBrowseTabPage != null)
            {
                mBrowseTabPage.SaveBrowserSettings();
            }

            mSaveData.Save();
		}

        private void HandleBtFullscreenClick(object sender, EventArgs e)
        {
            // A borderless window is treated as fullscreen, so this branch restores the normal
            // layout.
            if (FormBorderStyle == FormBorderStyle.None)
            {
                FormBorderStyle = FormBorderStyle.Sizable;

                // Set fullscreen button normal
                btFullscreen.BackColor = Color.Transparent;
                btFullscreen.BackgroundImage = Properties.Resources.fullscreen;

                tabControlTop.Show();
                sidebarSplitter.Panel1Collapsed = false;
                // The span is set to the opposite of the final layout so the
                // HandleActiveTrackDataChanged call below takes a branch. Compare mode sets 2,
                // which the handler turns into 1 and moves the grid to row 2. A single track sets
                // 1, which the handler turns into 2 and moves the grid to row 3.
                int rowspan = mTrackDataList.IsCompare ? 2 : 1;
                plotTableLayoutPanel.SetRowSpan(trackPlot, rowspan);
                navStatsDataGrid.Show();

                HandleActiveTrackDataChanged();
            }
            else
            {
                // Fullscreen hides the tabs, the sidebar and the nav stats grid, and lets the plot
                // fill all three rows.
                FormBorderStyle = FormBorderStyle.None;
                WindowState = FormWindowState.Maximized;

                // Set fullscreen button
                btFullscreen.BackColor = Color.SteelBlue;
                btFullscreen.BackgroundImage = Properties.Resources.window;

                tabControlTop.Hide();
                sidebarSplitter.Panel1Collapsed = true;
                navStatsDataGrid.Hide();
                plotTableLayoutPanel.SetRowSpan(trackPlot, 3);
            }
        }

        private void lbTrack_Click(object sender, EventArgs e)
        {
            // Track and Auto modes exclude each other. Clicking the active label returns the plot
            // to Free, and clicking the other one switches the mode and greys the other label.
            if (trackPlot.AutoPlayMode == TrackPlotter.PlayMode.Track)
            {
                trackPlot.AutoPlayMode = TrackPlotter.PlayMode.Free;
                lbTrack.BackColor = Color.DarkGray;
            }
            else
            {
                trackPlot.AutoPlayMode = TrackPlotter.PlayMode.Track;
                lbTrack.BackColor = Color.OrangeRed;
                lbAuto.BackColor = Color.DarkGray;
            }
        }
        
        private void lbAuto_Click(object sender, EventArgs e)
        {
            if (trackPlot.AutoPlayMode == TrackPlotter.PlayMode.Auto)
            {
                trackPlot.AutoPlayMode = TrackPlotter.PlayMode.Free;
                lbAuto.BackColor = Color.DarkGray;
            }
            else
            {
                trackPlot.AutoPlayMode = TrackPlotter.PlayMode.Auto;
                lbAuto.BackColor = Color.OrangeRed;
                lbTrack.BackColor = Color.DarkGray;
            }
        }

        private void lbMap_Click(object sender, EventArgs e)
        {
            // The mode is read from the player settings and the next one is set on the plot,
            // cycling TT to Static to Satellite and back to TT. Label colour, text, padding and
            // tooltip follow each step.
            switch (mTrackDataList.PlayerSettings.MapMode)
            { 
                case PlayerSettings.eMapMode.TT:
                    trackPlot.MapMode = PlayerSettings.eMapMode.Static;
                    lbMap.BackColor = Color.OrangeRed;
                    trackPlot.Refresh();
                    mTtMap.SetToolTip(lbMap, "Show Satellite Map (Higher zoom levels not available outside of US.)");
                    break;
                case PlayerSettings.eMapMode.Static:
                    trackPlot.MapMode = PlayerSettings.eMapMode.Satellite;
                    lbMap.BackColor = Color.BlueViolet;
                    
                    trackPlot.Refresh();
                    lbMap.Text = "Sat";
                    // The padding changes together with the label text between "Sat" and "Map".
                    lbMap.Padding = new Padding(3, 0, 5, 0);
                    mTtMap.SetToolTip(lbMap, "Turn off Satellite Map");
                    break;
                case PlayerSettings.eMapMode.Satellite:
                    trackPlot.MapMode = PlayerSettings.eMapMode.TT;
                    lbMap.BackColor = Color.DarkGray;
                    
                    trackPlot.Refresh();
                    lbMap.Padding = new Padding(0, 0, 3, 0);
                    lbMap.Text = "Map";
                    mTtMap.SetToolTip(lbMap, "Show Map");
                    break;

           }
        }

        private void lbSync_Click(object sender, EventArgs e)
        {
            // Track synchronisation is flipped on the shared list, and the label turns OrangeRed
            // when it is on.
            mTrackDataList.SynchroniseTracks = !mTrackDataList.SynchroniseTracks;

            if (mTrackDataList.SynchroniseTracks)
            {
                lbSync.BackColor = Color.OrangeRed;
                return;
            }

            lbSync.BackColor = Color.DarkGray;
        }

        private void btZoomOut_Click(object sender, EventArgs e)
        {
            trackPlot.ZoomOut();
        }

        private void btZoomIn_Click(object sender, EventArgs e)
        {
            trackPlot.ZoomIn();
        }

        private void tabControlTop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The tab at index 2 hides the results panel and widens the left pane to at least 350
            // pixels. Any other tab makes the results panel visible again.
            if (tabControlTop.SelectedIndex == 2)
            {
                sidebarSplitter.Panel2Collapsed = true;
                btGoResults.Text = "Show Results";
                if (verticalSplitter.SplitterDistance < 350)
                    verticalSplitter.SplitterDistance = 350;

                return;
            }

            if (sidebarSplitter.Panel2Collapsed)
                sidebarSplitter.Panel2Collapsed = false;
        }

        protected override void OnSizeChanged (EventArgs e)
		{
			// The show-pane button is repositioned on resize so it stays near the bottom of the
			// plot.
			base.OnSizeChanged(e);
			SetShowPaneButtonLocation();
		}

        private void verticalSplitter_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Dragging the left pane below 200 pixels collapses it. A "Show Pane" button is then
            // placed on the plot, created only while none exists, so the pane can be brought back.
            if (verticalSplitter.Panel1.ClientSize.Width < 200)
            {
                verticalSplitter.Panel1Collapsed = true;
                if (mShowPane == null)
                {
                    // Add a button to show
                    mShowPane = new Button();
                    mShowPane.BackColor = Color.Transparent;
                    mShowPane.Parent = trackPlot;
                    mShowPane.Text = "Show Pane";
                    SetShowPaneButtonLocation();
                    mShowPane.Click += HandleShowPane;
                }
            }
        }

		private void SetShowPaneButtonLocation()
		{
			if (mShowPane != null)
			{
				// The button sits 20 pixels above the bottom edge of the plot's client area.
				mShowPane.Location = new Point(0, trackPlot.ClientRectangle.Height - 20 - mShowPane.Height);
			}
		}
		
		private void HandleShowPane(object sender, EventArgs e)
		{
            // The button is disposed and the field cleared, so the next collapse creates a fresh
            // one.
            if (mShowPane != null)
            {
                mShowPane.Dispose();
                mShowPane = null;
            }
            verticalSplitter.Panel1Collapsed = false;
            // A distance of 250 stays above the 200-pixel limit used by
            // verticalSplitter_SplitterMoved, so the pane does not collapse again at once.
            if (verticalSplitter.SplitterDistance < 200)
                verticalSplitter.SplitterDistance = 250;
		}

        private void btGoResults_Click(object sender, EventArgs e)
        {
            // Toggles the results panel. Opening it for a Voyage event selects the log rally
            // results tab, and closing it widens the left pane to at least 350 pixels, as the tab
            // handler does.
            if (sidebarSplitter.Panel2Collapsed)
            {
                sidebarSplitter.Panel2Collapsed = false;
                
                if (mTrackDataList.EventType == EventData.EventType.Voyage)
                    tabControlBottom.SelectTab(LogRallyResultsTab);

                btGoResults.Text = "Hide Results";
            }
            else
            {
                sidebarSplitter.Panel2Collapsed = true;
                if (verticalSplitter.SplitterDistance < 350)
                    verticalSplitter.SplitterDistance = 350;

                btGoResults.Text = "Show Results";
            }
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            mTrackDataList.Clear(0, "");
        }

		protected override void Dispose(bool disposing)
		{
			// Designer components are disposed only on an explicit dispose, not from a finalizer.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
