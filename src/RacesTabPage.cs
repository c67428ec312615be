/*
 * Hosts a WebBrowser that shows the cloud regatta page and lets it call back into the application
 * through a WebCallback set as the scripting object. The constructor configures the browser, the
 * publish checkbox and the refresh link. Loading waits until WebClientId has a non-zero client id,
 * either immediately or via NewClientIdEvent. Refresh either posts the client id and publish flag
 * to the dialog URL or fully reloads the current page. ViewRace and ViewDevice are the entry
 * points used by the page's callbacks.
 */
using System;
using System.Text;
using System.Windows.Forms;
using SelnoRa.Model;
using SelnoRa.Framework;
using SelnoRa.Framework.Modules;
using SelnoRa.View.Cloud;

namespace SelnoRa.View {
   using CloudServiceForm = Cloud.CloudServiceForm;

   public class RacesTabPage : TabPageBase {
      private TrackDataList mTrackDataList;
      private WebBrowser mRaceBrowser;
      private WebClientId mClientId;
      private CheckBox mCbPublish;
      private LinkLabel mLbRefresh;
      /// <summary>
      /// Starts true so that the first Refresh posts the form instead of reloading a page that was
      /// never loaded.
      /// </summary>
      private bool mUrlChanged = true;
      private WebCallback mWebCallback;
      
      private ToolTip mTtPublish = new ToolTip();

      public RacesTabPage(TabControl aTabControl, TabPage aTabPage, TrackDataList aTrackDataList,
         WebBrowser aWebBrowser, CheckBox aCbPublish, LinkLabel aRefreshLink)
         : base(aTabControl, aTabPage)
      {
         mTrackDataList = aTrackDataList;
         mRaceBrowser = aWebBrowser;
         mRaceBrowser.AllowWebBrowserDrop = false;
         mRaceBrowser.IsWebBrowserContextMenuEnabled = false;
         mRaceBrowser.WebBrowserShortcutsEnabled = true;
         mWebCallback = new WebCallback(mRaceBrowser, this);
         mClientId = WebClientId.Instance();
         mCbPublish = aCbPublish;
         mCbPublish.Checked = false;
         mCbPublish.CheckedChanged += HandlePublishChanged;
         mTtPublish.SetToolTip(mCbPublish, "Publish regattas online");
         // The checkbox stays visible only if bit 32 or bit 64 is set; for example, an AppCode of
         // 32 keeps it and 16 hides it.
         if ((Register.AppCode & 32) == 0 && (Register.AppCode & 64) == 0) {
            mCbPublish.Hide();
         }
         mLbRefresh = aRefreshLink;
         mLbRefresh.LinkClicked += HandleRefresh;
         // Until a client id exists the page cannot be requested, so loading is deferred to the
         // client id event.
         if (mClientId.ClientId == 0) {
            mClientId.NewClientIdEvent += HandleClientUpdated;
         } else {
            Refresh();
         }
      }
      
      void HandleClientUpdated(object sender, EventArgs e) {
         if (mClientId.ClientId != 0) {
            Refresh();
         }
      }
      
      public override void TabPageSelected() {
      }
      
      protected override Feature[] Feature() {
         // Returns a one-element array whose element is left at its default value.
         Feature[] features = new Feature[1];
         return features;
      }
      
      public void Populate() {
      }
      
      public void ViewRace(string aRaceIdStr, string aRaceName) {
         // Add race to selnora and show the sailors in the listview
         int raceId;
         // A non-numeric id shows an error box and opens no dialog.
         if (Int32.TryParse(aRaceIdStr, out raceId)) {
            Cloud.ViewRaceController viewRaceController = new Cloud.ViewRaceController(mTrackDataList, raceId, aRaceName);
            CloudServiceForm cloudServiceForm = new CloudServiceForm(viewRaceController);
            cloudServiceForm.ShowDialog();
         } else {
            MessageBox.Show("Invalid race id " + aRaceIdStr, "View Race Error", 
               MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }
      
      public void ViewDevice(string aDeviceId, string aNickName) {
         // Fetch and add all tracks for all races in a device to selnora
         WebCloudService cloudService = WebCloudService.Instance();
         cloudService.GetDeviceTracks(mTrackDataList, aDeviceId);
      }
      
      private void ViewDone(string aError) {
         // An empty string means success; only a non-empty message is shown.
         if (aError.Length > 0) {
            MessageBox.Show(aError, "View Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }
      
      private void HandlePublishChanged(object sender, EventArgs e) {
         mUrlChanged = true;  // If invisible, the visited urls will have the old value, and 
                              //  opening the web page then won't trigger the registration dialog.
         Refresh();
      }
      
      private void HandleRefresh(object sender, LinkLabelLinkClickedEventArgs e) {
         mLbRefresh.LinkVisited = true;
         Refresh();
      }
      
      private void Refresh() {
         try {
            // Does nothing until a client id is assigned, which matches the deferral in the
            // constructor.
            if (mClientId.ClientId == 0) {
               return;
            }
            string url = WebServer.CloudUrl + "regattas/show/dialog";
            // Posts on the first load, after the checkbox changes, and on every refresh while
            // publishing is on; otherwise the page is simply reloaded.
            if (mUrlChanged || mCbPublish.Checked) {
               if (mCbPublish.Checked) {
                  if (!WebServer.LoggedIn) {
                     CloudWebForm cloudWebForm = new CloudWebForm(CloudWebForm.Mode.Login);
                     cloudWebForm.ShowDialog();
                     // If login still failed, unchecking the box raises CheckedChanged, which
                     // re-enters Refresh through HandlePublishChanged before this call continues.
                     if (!WebServer.LoggedIn) {
                        mCbPublish.Checked = false;
                     }
                  }
               } else {
                  mRaceBrowser.Navigate(url);
               }
               // For example, client id 42 with publishing off gives "id=42&pub=0"; with
               // publishing on, Register.Id replaces the 0.
               string postData = "id=" + mClientId.ClientId.ToString() + "&pub=";
               postData += mCbPublish.Checked ? Register.Id : "0";
               byte[] data = Encoding.UTF8.GetBytes(postData);
               CloudWebForm.SetSessionCookie();
               // The extra header must end in a newline; the body is posted as form-encoded UTF-8
               // with the session cookie set just before.
               mRaceBrowser.Navigate(url, String.Empty, data, "Content-Type: application/x-www-form-urlencoded" + Environment.NewLine);
               mUrlChanged = false;
            } else {
               CloudWebForm.SetSessionCookie();
               // The complete refresh re-requests the page instead of serving it from cache, again
               // after setting the session cookie.
               mRaceBrowser.Refresh(WebBrowserRefreshOption.Completely);
            }
         } catch (Exception) {
         }
      }
   }
}
