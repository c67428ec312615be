/*
 * Gives access to a GPS logger at a COM port or a drive location, creating the matching
 * DeviceManager only when it is first read. Setting Location picks a listed location, recomputes
 * Selected and drops any open connection, so the next DeviceManager read reconnects. A COM port
 * that opens gets an MtkDeviceManager; any other location gets an AmodDeviceManager. Device
 * callbacks are posted through the SynchronizationContext captured at construction and raised
 * again as this class's own events. The settings can be written to and read from XML, and the
 * device type text chooses an image and the CanStoreTrackee answer.
 */
using System;
using System.Xml;
using SelnoRa.Model;
using System.Threading;
using System.Drawing;
using SelnoRa.Device;


namespace SelnoRa.View
{
  public class GPSDriver : IDisposable
  {
    #region Constants
    private const int DefaultTimeInterval = 5;
    #endregion

    #region Events

    public event DeviceManager.SettingChanged SettingChangedEvent;
    public event LogData.LogPercentLoaded LogPercentLoadedEvent;
    public event MtkDevice.EraseComplete EraseCompleteEvent;
    public event GpsDevice.PositionReceived PositionReceivedEvent;

    #endregion
    #region Data Member

    private int mTimeout = 10000; // default timeout to 10 seconds
    private int mTimeInterval = DefaultTimeInterval;
    private bool mStopOnFull = true;

    private SerialGpsDriver mSerialDriver;
    private DeviceManager mDeviceManager;
    /// <summary>
    /// Captured on the thread that constructs the driver, so subscribers to the public events run
    /// on that thread's context, not the device's.
    /// </summary>
    private SynchronizationContext mSync = SynchronizationContext.Current;

    private string mLocation;
    #endregion

    #region Constructor

    public GPSDriver(string aComPort, int aTimeInterval)
    {
      mTimeInterval = aTimeInterval;
      Selected = false;
      Location = aComPort;
    }
    #endregion

    #region Properties

    public int TimeInterval
    {
      get { return mTimeInterval; }
      set { mTimeInterval = value; }
    }

    public bool StopOnFull
    {
      get { return mStopOnFull; }
      set { mStopOnFull = value; }
    }

    public bool Selected { get; set; }

    #endregion

    #region Location and ComPort Methods

    /// <summary>
    /// Drives come first, then trimmed COM ports. The last entry is therefore the last COM port
    /// when one exists, otherwise the last drive.
    /// </summary>
    public static string[] ListLocations()
    {
      string[] comPorts = SerialGpsDriver.ListPorts();
      string[] drives = UsbDiskGpsDriver.ListDrives();
      string[] locations = new string[comPorts.Length + drives.Length];

      int i = 0;
      foreach (string drive in drives)
      {
        locations[i++] = drive;
      }
      foreach (string comPort in comPorts)
      {
        locations[i++] = comPort.Trim();
      }

      return locations;
    }

    public string Location
    {
      get
      {
        return mLocation;
      }

      set
      {
        // Example: locations {"E:\", "COM3"} with value null gives "COM3"; value "COM9", which is
        // not listed, gives an empty string.
        string newLocation = string.Empty;
        string[] locations = ListLocations();
        if (locations.Length > 0 && string.IsNullOrEmpty(value))
        {
          newLocation = locations[locations.Length - 1];
        }
        else
        {
          for (int i = 0; i < locations.Length; ++i)
          {
            if (locations[i] == value)
            {
              newLocation = value;
              break;
            }
          }
        }

        // Assigning the same location again keeps the existing connection open.
        if (newLocation == mLocation)
        {
          return;
        }

        mLocation = newLocation;
        // Selected is true only for names starting with "COM".
        Selected = IsComLocation(mLocation);
        Disconnect();
      }
    
    }

    public static bool IsComLocation(string aLocation)
    {
      return aLocation.StartsWith("COM");
    }

    /// <summary>
    /// Drive-based managers have no serial driver here, so for them only the manager reference is
    /// dropped.
    /// </summary>
    public void Disconnect()
    {
      // Free it to force a fresh get
      mDeviceManager = null;
      if (null != mSerialDriver)
      {
        mSerialDriver.Dispose();
        mSerialDriver = null;
      }
    }
    #endregion

    /// <summary>
    /// Returns null when a COM port fails to open. mDeviceManager stays null in that case, so every
    /// later read tries to open the port again.
    /// </summary>
    public DeviceManager DeviceManager
    {
      get
      {
        if (null == mDeviceManager)
        {
          if (SerialGpsDriver.IsComPort(mLocation))
          {
            mSerialDriver = new SerialGpsDriver(mLocation, mTimeout);
            if (mSerialDriver.IsOpen)
            {
              mDeviceManager = new MtkDeviceManager(mSerialDriver);
              mDeviceManager.LogPercentLoadedEvent += new LogData.LogPercentLoaded(mDeviceManager_LogPercentLoadedEvent);
              mDeviceManager.SettingChangedEvent += new DeviceManager.SettingChanged(mDeviceManager_SettingChangedEvent);
              mDeviceManager.EraseCompleteEvent += new DeviceManager.SettingChanged(mDeviceManager_EraseCompleteEvent);
              // Position events are subscribed only for the serial manager, so
              // PositionReceivedEvent fires only for COM devices.
              mDeviceManager.PositionReceivedEvent += new GpsDevice.PositionReceived(mDeviceManager_PositionReceivedEvent);
            }
            else
            {
              mSerialDriver.Dispose();
              mSerialDriver = null;
            }
          }
          else
          {
            // Every non-COM location goes here, including the empty string left by an unmatched
            // Location.
            mDeviceManager = new AmodDeviceManager(mLocation);
            mDeviceManager.LogPercentLoadedEvent += new LogData.LogPercentLoaded(mDeviceManager_LogPercentLoadedEvent);
            mDeviceManager.SettingChangedEvent += new DeviceManager.SettingChanged(mDeviceManager_SettingChangedEvent);
            mDeviceManager.EraseCompleteEvent += new DeviceManager.SettingChanged(mDeviceManager_EraseCompleteEvent);
          }
        }

        return mDeviceManager;
      }
    }

    #region Event handling

    private void mDeviceManager_SettingChangedEvent()
    {
      // Post queues the dispatch and returns at once. The dispatcher ignores its argument.
      object o = new object();
      mSync.Post(new SendOrPostCallback(DispatchSettingChanged), o);
    }

    private void DispatchSettingChanged(object aObject)
    {
      if (null != SettingChangedEvent)
      {
        SettingChangedEvent();
      }
    }

    private void mDeviceManager_LogPercentLoadedEvent(int aPercent)
    {
      // Boxed as int? so DispatchLogPercentLoaded can cast the posted object back and check
      // HasValue.
      int? percent = aPercent;
      mSync.Post(new SendOrPostCallback(DispatchLogPercentLoaded), percent);
    }

    private void DispatchLogPercentLoaded(object aObject)
    {
      int? percent = (int?)aObject;
      if ((null != LogPercentLoadedEvent) && percent.HasValue)
      {
        LogPercentLoadedEvent(percent.Value);
        // Every progress update also raises SettingChangedEvent, so settings listeners refresh as
        // the log loads.
        if (null != SettingChangedEvent)
        {
          SettingChangedEvent();
        }
      }
    }


    private void mDeviceManager_EraseCompleteEvent()
    {
      object o = new object();
      mSync.Post(new SendOrPostCallback(DispatchEraseComplete), o);
    }

    private void DispatchEraseComplete(object aObject)
    {
      if (null != EraseCompleteEvent)
      {
        EraseCompleteEvent();
      }
    }

    private void mDeviceManager_PositionReceivedEvent(string aLatitude, string aLongitude)
    {
      string[] data = new string[] { aLatitude, aLongitude };
      mSync.Post(new SendOrPostCallback(DispatchPositionReceived), data);
    }

    private void DispatchPositionReceived(object aObject)
    {
      // While the manager has not yet reported a device type, each incoming position triggers a
      // Refresh before the position is forwarded.
      if ((null != mDeviceManager) && (mDeviceManager.DeviceType.Length == 0))
      {
        mDeviceManager.Refresh();
      }

      // Element 0 is latitude and element 1 is longitude, as packed by
      // mDeviceManager_PositionReceivedEvent.
      string[] data = (string[])aObject;
      if (null != PositionReceivedEvent)
      {
        PositionReceivedEvent(data[0], data[1]);
      }
    }

    #endregion Event handling

    #region Persistence

    private void Save(XmlWriter aWriter)
    {
      aWriter.WriteStartElement("GpsSettings");
      // The ComPort element holds whatever Location is, which may be a drive rather than a port.
      aWriter.WriteElementString("ComPort", mLocation);
      aWriter.WriteElementString("TimeInterval", mTimeInterval.ToString());
      aWriter.WriteEndElement();
    }

    private void Restore(XmlDocument aXmlDoc)
    {
      // If the GpsSettings element is missing, the current settings are left unchanged.
      XmlElement gpsSettings = (XmlElement)aXmlDoc.SelectSingleNode("/SelnoRa/GpsSettings");
      if (null == gpsSettings)
      {
        return;
      }

      foreach (XmlElement element in gpsSettings.ChildNodes)
      {
        switch (element.Name)
        {
          case "ComPort":
            // Goes through the Location setter, so a location that is no longer listed becomes
            // empty and a change disconnects the device.
            Location = element.InnerText;
            break;

          case "TimeInterval":
            // TryParse leaves 0 on failure, so the default interval of 5 is restored explicitly.
            if (!int.TryParse(element.InnerText, out mTimeInterval))
            {
              mTimeInterval = DefaultTimeInterval;
            }
            break;

          default:
            break;
        }
      }
    }

    #endregion Persistence

    #region Device Adornments
    public Image GetDeviceImage()
    {
      // May open the device; a COM port that fails to open yields null here and no image is
      // returned.
      DeviceManager dm = DeviceManager;
      if (null == dm || !dm.ValidDevice)
      {
        return null;
      }

      // The first match wins. For example, "BT-Q1000X" matches none of these tests and gets the
      // default image below.
      if (dm.DeviceType.Contains("BT-Q2000"))
      {
        return SelnoRa.View.Properties.Resources.btq2000;
      }
      if (dm.DeviceType.Contains("AMOD"))
      {
        return SelnoRa.View.Properties.Resources.amod3080;
      }
      if (dm.DeviceType.Contains("1300S"))
      {
        return SelnoRa.View.Properties.Resources.btq1300st;
      }
      if (dm.DeviceType.Contains("Q1100"))
      {
        return SelnoRa.View.Properties.Resources.Q1100P55;
      }

      return SelnoRa.View.Properties.Resources.btq1000x;
    }

    /// <summary>
    /// Reading this may open the device. A null manager gives false.
    /// </summary>
    public bool CanStoreTrackee
    {
      get
      {
        DeviceManager dm = DeviceManager;
        return null != dm && (dm.DeviceType.Contains("BT-Q1000X") ||
               dm.DeviceType.Contains("Q1100") ||
               dm.DeviceType.Contains("1300S") ||
               dm.DeviceType.Contains("AMOD"));
      }
    }
      #endregion Device Adornments

    #region IDisposable

    ~GPSDriver()
    {
      // Passes false so the serial driver is disposed without the managed-cleanup path.
      Dispose(false);
    }

    public void Dispose()
    {
      Dispose(true);
    }    

    private void Dispose(bool aDisposing)
    {
      mDeviceManager = null;

      if (null != mSerialDriver)
      {
        mSerialDriver.Dispose(aDisposing);
        mSerialDriver = null;
        GC.SuppressFinalize(this);
      }
    }    
      #endregion IDisposable    
  }
}
