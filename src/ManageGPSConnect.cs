/*
 * A WinForms panel that waits for the GPS driver to report a usable device, then asks its
 * TrackLoader to show the next panel. A 500 ms timer polls the driver. From the third unsuccessful
 * tick on, each tick reloads the list of locations from GPSDriver and shows one of two error
 * labels. Position events from the driver refresh its DeviceManager, which can change the state
 * the timer checks. Cleanup stops the timer and detaches the event handler before disposing the
 * control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelnoRa.Device;

namespace SelnoRa.View
{
  public class ManageGPSConnect : UserControl, ITrackLoaderPanel
  {
    #region Instance Variables
    /// <summary>
    /// Is false while PopulateLocationList rewrites the list, so that the SelectedIndexChanged
    /// events raised by Clear, AddRange and setting SelectedItem do not overwrite Driver.Location
    /// or start another reload.
    /// </summary>
    private bool mLocationReady;
    private TrackLoader mTrackLoader;
    private Timer mTimer;
    private TrackLoader.PanelType mNextPanel;
    /// <summary>
    /// Counts unsuccessful ticks. With the 500 ms interval, ticks one and two (about one second)
    /// pass silently, and the list and labels are first updated on tick three.
    /// </summary>
    private int mCount;
    #endregion

    #region Designer Variables
    private IContainer components;
    private TableLayoutPanel tableLayoutPanel1;
    private Panel panel1;
    private Label lbTitle;
    private ListBox lbLocation;
    private Label lbErrorNoPorts;
    private Label lbInstr;
    private Label lbErrorWrongPort;
    #endregion

    #region Constructor
    public ManageGPSConnect(TrackLoader aTrackLoader, TrackLoader.PanelType aNextPanel)
    {
      InitializeComponent();

      lbErrorWrongPort.Hide();
      lbErrorNoPorts.Hide();

      // prepare instance variables
      mTrackLoader = aTrackLoader;
      mNextPanel = aNextPanel;

      // create timer
      mTimer = new Timer();
      mTimer.Interval = 500;
      mTimer.Tick += new EventHandler(OnTimer);
      mTimer.Start();

      // add listeners
      mTrackLoader.Driver.PositionReceivedEvent += new global::SelnoRa.Device.GpsDevice.PositionReceived(HandlePositionReceived);
    }
    #endregion

    #region Event Handlers
    private void OnTimer(object sender, EventArgs e)
    {
      // All three conditions must hold: the DeviceManager exists, it reports a valid device, and
      // Driver.Selected has been set (for example by lbLocation_Click).
      if ((mTrackLoader.Driver.DeviceManager != null) && mTrackLoader.Driver.DeviceManager.ValidDevice && mTrackLoader.Driver.Selected)
      {
        // device is ready to go - display next panel
        mTrackLoader.ShowPanel(mNextPanel);
      }
      else if (++mCount > 2)
      {
        // make sure location list is up to date
        PopulateLocationList();

        // if we still can't find any ports display error message
        if (lbLocation.Items.Count == 0)
        {
          // Both error labels sit at the same point, so this method shows only one at a time.
          lbErrorNoPorts.Show();
          lbErrorWrongPort.Hide();
        }
        // otherwise ask user to select the correct port
        else
        {
          lbErrorNoPorts.Hide();
          lbErrorWrongPort.Show();
        }
      }
    }

    private void PopulateLocationList()
    {
      // disable change event handler
      mLocationReady = false;

      // remember old list length
      int lOldLength = lbLocation.Items.Count;

      // update locations list
      lbLocation.Items.Clear();
      string[] lLocations = GPSDriver.ListLocations();
      lbLocation.Items.AddRange(lLocations);

      // if a new item appeared in the list, select it
      if (lOldLength < lLocations.Length)
      {
        // select last item
        string lLocation = lLocations[lLocations.Length-1];
        if (GPSDriver.IsComLocation(lLocation))
        {
          mTrackLoader.Driver.Location = lLocation;
        }
      }
      // otherwise re-select same item
      else
      {
        // Walks the list looking for the current location. A match before the last entry stops the
        // loop and keeps the current location. If the loop reaches the last entry and that entry
        // is a COM location, the driver switches to it. Otherwise the location is left unchanged.
        for (int i = 0; i < lLocations.Length; i++)
        {
          // if the current location is not in the list, select the last item when it is a com item
          if ((i + 1 == lLocations.Length) && GPSDriver.IsComLocation(lLocations[i]))
          {
            mTrackLoader.Driver.Location = lLocations[i];
          }
          // stop if we find the current location already in the list
          else if (lLocations[i] == (mTrackLoader.Driver.Location))
          {
            break;
          }
        }
      }

      // always select item
      lbLocation.Text = mTrackLoader.Driver.Location;
      lbLocation.SelectedItem = mTrackLoader.Driver.Location;

      // reenable change event handler
      mLocationReady = true;
    }
    #endregion

    #region GPS Controller Event Handlers
    private void HandlePositionReceived(string aLatitude, string aLongitude)
    {
      // DeviceManager can be null until a device is found, so it is only refreshed when it exists.
      if (mTrackLoader.Driver.DeviceManager != null)
      {
        mTrackLoader.Driver.DeviceManager.Refresh();
      }
    }
    #endregion

    #region UI Event Handlers
    private void lbLocation_SelectedIndexChanged(object sender, EventArgs e)
    {
      // ignore events during initialisation
      if (mLocationReady)
      {
        if (lbLocation.SelectedItem != null)
        {
          // use the location selected by the user
          mTrackLoader.Driver.Location = lbLocation.SelectedItem.ToString();
        }
        // nothing selected - re-read list of locations
        else
        {
          // An empty selection triggers a reload. mLocationReady blocks the events that the reload
          // itself raises.
          PopulateLocationList();
        }
      }
    }

    private void lbLocation_Click(object sender, EventArgs e)
    {
      if (lbLocation.Items.Count == 0)
      {
        // update the list of locations
        PopulateLocationList();
      }
      // if driver was able to connect to device we can display the next task
      else if (mLocationReady && (mTrackLoader.Driver.DeviceManager != null) && mTrackLoader.Driver.DeviceManager.ValidDevice)
      {
        // Selected is set before switching panels, so the timer's readiness check also holds.
        mTrackLoader.Driver.Selected = true;
        mTrackLoader.ShowPanel(mNextPanel);
      }
    }
    #endregion

    #region ITrackLoaderPanel Members
    public TrackLoader.PanelType Type
    {
      get { return TrackLoader.PanelType.ConnectGps;  }
    }

    public TrackLoader.PanelGroup Group
    {
      get { return TrackLoader.PanelGroup.TrackLoader; }
    }

    public void Cleanup()
    {
      // destroy timer
      mTimer.Stop();
      // The timer is stopped and disposed first, so no tick can reach a disposed control.
      mTimer.Dispose();

      // Removing a new delegate instance works because delegate equality compares the target and
      // the method.
      mTrackLoader.Driver.PositionReceivedEvent -= new global::SelnoRa.Device.GpsDevice.PositionReceived(HandlePositionReceived);

      Dispose();
    }
    #endregion

    #region Designer Code
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      tableLayoutPanel1 = new TableLayoutPanel();
      panel1 = new Panel();
      lbErrorWrongPort = new Label();
      lbInstr = new Label();
      lbErrorNoPorts = new Label();
      lbTitle = new Label();
      lbLocation = new ListBox();
      tableLayoutPanel1.SuspendLayout();
      panel1.SuspendLayout();
      SuspendLayout();

      // tableLayoutPanel1
      tableLayoutPanel1.ColumnCount = 3;
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 430F));
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      tableLayoutPanel1.Controls.Add(panel1, 1, 1);
      tableLayoutPanel1.Dock = DockStyle.Fill;
      tableLayoutPanel1.Location = new Point(0, 0);
      tableLayoutPanel1.Name = "tableLayoutPanel1";
      tableLayoutPanel1.RowCount = 3;
      tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
      tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 190F));
      tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      tableLayoutPanel1.Size = new Size(750, 320);
      tableLayoutPanel1.TabIndex = 0;

      // panel1
      panel1.Controls.Add(lbErrorWrongPort);
      panel1.Controls.Add(lbInstr);
      panel1.Controls.Add(lbErrorNoPorts);
      panel1.Controls.Add(lbTitle);
      panel1.Controls.Add(lbLocation);
      panel1.Dock = DockStyle.Fill;
      panel1.Location = new Point(163, 53);
      panel1.Name = "panel1";
      panel1.Size = new Size(424, 184);
      panel1.TabIndex = 0;

      // lbErrorWrongPort
      lbErrorWrongPort.AutoSize = true;
      lbErrorWrongPort.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      lbErrorWrongPort.ForeColor = Color.DarkRed;
      lbErrorWrongPort.Location = new Point(152, 32);
      lbErrorWrongPort.Name = "lbErrorWrongPort";
      lbErrorWrongPort.Size = new Size(208, 52);
      lbErrorWrongPort.TabIndex = 3;
      lbErrorWrongPort.Text = "Try selecting a different port or location.\r\nIf not successful, please check your GPS\r\nis properly connected, switched on to LOG\r\nand the USB driver is installed.";

      // lbInstr
      lbInstr.AutoSize = true;
      lbInstr.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      lbInstr.ForeColor = Color.Black;
      lbInstr.Location = new Point(152, 115);
      lbInstr.Name = "lbInstr";
      lbInstr.Size = new Size(194, 39);
      lbInstr.TabIndex = 3;
      lbInstr.Text = "Always switch on the GPS and wait two\r\nseconds before clicking\r\nLoad Tracks From GPS.";

      // lbErrorNoPorts
      lbErrorNoPorts.AutoSize = true;
      lbErrorNoPorts.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      lbErrorNoPorts.ForeColor = Color.DarkRed;
      lbErrorNoPorts.Location = new Point(152, 32);
      lbErrorNoPorts.Name = "lbErrorNoPorts";
      lbErrorNoPorts.Size = new Size(227, 52);
      lbErrorNoPorts.TabIndex = 3;
      lbErrorNoPorts.Text = "You should see a list of COM ports here.\r\nPlease check your GPS is properly connected,\r\nswitched on to LOG and the USB driver\r\nis installed.";

      // lbTitle
      lbTitle.AutoSize = true;
      lbTitle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      lbTitle.Location = new Point(4, 4);
      lbTitle.Name = "lbTitle";
      lbTitle.Size = new Size(202, 20);
      lbTitle.TabIndex = 2;
      lbTitle.Text = "Waiting for GPS to connect";

      // lbLocation
      lbLocation.BackColor = SystemColors.Window;
      lbLocation.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      lbLocation.FormattingEnabled = true;
      lbLocation.Location = new Point(41, 32);
      lbLocation.Name = "lbLocation";
      lbLocation.Size = new Size(68, 108);
      lbLocation.TabIndex = 0;
      lbLocation.Click += new EventHandler(lbLocation_Click);
      lbLocation.SelectedIndexChanged += new EventHandler(lbLocation_SelectedIndexChanged);

      // ManageGPSConnect
      AutoScaleMode = AutoScaleMode.None;
      BackColor = Color.Transparent;
      Controls.Add(tableLayoutPanel1);
      Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      Name = "ManageGPSConnect";
      Size = new Size(750, 320);
      tableLayoutPanel1.ResumeLayout(false);
      panel1.ResumeLayout(false);
      panel1.PerformLayout();
      ResumeLayout(false);
    }
    #endregion
  }
}
