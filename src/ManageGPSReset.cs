/*
 * Panel shown while the connected GPS logger's log is cleared, using the driver's current interval
 * and full-memory setting. The constructor sets the loader's Resetting flag, locks both buttons,
 * starts the erase and a one-second timer that fills a progress bar. OnEraseComplete stops the
 * timer, beeps, moves to the follow-on panel unless it is GpsReset, disconnects the driver and
 * shows the finished state. Cleanup clears Resetting, detaches the handler and disposes the timer.
 */
using System;
using System.Windows.Forms;
using System.Media;

namespace SelnoRa.View
{
    public partial class ManageGPSReset : UserControl, ITrackLoaderPanel
    {
        private TrackLoader mTrackLoader;
        private Timer mTimer;
        private int mCount;
        private TrackLoader.PanelType mNextPanel;
        
        public ManageGPSReset(TrackLoader aTrackLoader, TrackLoader.PanelType aNextPanel)
        {
            InitializeComponent();

            mTrackLoader = aTrackLoader;
            mTrackLoader.Resetting = true;
            mNextPanel = aNextPanel;

            // Prepare for timeout
            lbResetSettings.Text = "Interval = " + mTrackLoader.Driver.TimeInterval.ToString() + "sec, " +
                (mTrackLoader.Driver.StopOnFull ? "stop on full." : "overwrite on full.");
            lbResetText.Hide();
            lbResetStatus.Text = "Resetting.  Please wait ...";
            lbWait.Show();
            btResetNext.Enabled = false;
            btGoLoadedTracks.Enabled = false;
            
            // Erase the selected device
            mTrackLoader.Driver.EraseCompleteEvent += new Device.MtkDevice.EraseComplete(OnEraseComplete);
            GPSDriver driver = mTrackLoader.Driver;
            // The completion handler is attached above, before this call starts the erase, so no
            // completion can arrive unheard.
            driver.DeviceManager.ClearLog(driver.TimeInterval, driver.StopOnFull);

            // Set up the timeout
            mTimer = new Timer();
            mTimer.Interval = 1000;
            mTimer.Tick += new EventHandler(OnTimer);
            mTimer.Start();
        }
        private void OnTimer(Object sender, EventArgs e)
        {
            // The count keeps growing, but the bar stops at Maximum (25 in the designer), since a
            // larger Value would throw.
            if( ++mCount <= pbReset.Maximum )
            {
                pbReset.Value = mCount;
            }
        }
        /// <summary>
        /// Enabled only after OnEraseComplete, so a new reset never starts while one is running.
        /// </summary>
        private void btResetNext_Click(object sender, EventArgs e)
        {
            mTrackLoader.ShowPanel(TrackLoader.PanelType.GpsReset, TrackLoader.PanelType.GpsReset);
        }
        private void btGoLoadedTracks_Click(object sender, EventArgs e)
        {
            mTrackLoader.ShowPanel(TrackLoader.PanelType.LoadedTracks);
        }
        private void OnEraseComplete()
        {
            mTimer.Stop();
            mTrackLoader.Resetting = false;
            SystemSounds.Beep.Play();

            // With GpsReset as the next panel, this control stays and shows the finished state set
            // below.
            if (mNextPanel != TrackLoader.PanelType.GpsReset)
            {
                mTrackLoader.ShowPanel(mNextPanel);
            }
            mTrackLoader.Driver.Disconnect();

            pbReset.Hide();
            lbResetStatus.Text = "Reset Complete.  You may switch off and unplug.";
            lbWait.Hide();
            btResetNext.Enabled = true;
            btResetNext.Text = "Reset next GPS";
            btGoLoadedTracks.Enabled = true;
        }
        public TrackLoader.PanelType Type
        {
            get
            {
                return TrackLoader.PanelType.GpsReset;
            }
        }
        public TrackLoader.PanelGroup Group
        {
            get
            {
                return TrackLoader.PanelGroup.TrackLoader;
            }
        }
        public void Cleanup()
        {
            // Clears the flag even when the panel is removed before the erase completes.
            mTrackLoader.Resetting = false;
            
            // A new delegate for the same method and instance compares equal, so this removes the
            // one added.
            mTrackLoader.Driver.EraseCompleteEvent -= new Device.MtkDevice.EraseComplete(OnEraseComplete);
            mTimer.Stop();
            mTimer.Dispose();
            base.Dispose();
        }
    }
}
