using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SelnoRa.Model;

namespace SelnoRa.View {
   /// <summary>
   /// Must be COM-visible so the page's script can call these methods through window.external.
   /// </summary>
   [ComVisible(true)]
   public class WebCallback {
      RacesTabPage mRaceTabPage;
      
      public WebCallback(WebBrowser aBrowser, RacesTabPage aRaceTabPage) {
         aBrowser.ObjectForScripting = this;
         mRaceTabPage = aRaceTabPage;
      }
      
      public void ViewRace(string aArg) {
         // Add race to selnora and show the sailors in the listview
         string raceId = aArg;
         // Used when the script passes only an id, with no name.
         string raceName = "race";
         // The argument is the id, optionally followed by a space and a display name; e.g. "42
         // Spring Cup" gives id "42" and name "Spring Cup".
         int pos = aArg.IndexOf(' ');
         if (pos != -1) {
            raceId = aArg.Substring(0, pos).Trim();
            raceName = aArg.Substring(pos).Trim();
         }
         mRaceTabPage.ViewRace(raceId, raceName);
      }
      
      public void ViewDevice(string aArg) {
         // Fetch and add all tracks for all races in a device to selnora
         string deviceId = aArg;
         string nickName = "device";
         int pos = aArg.IndexOf(' ');
         if (pos != -1) {
            deviceId = aArg.Substring(0, pos).Trim();
            nickName = aArg.Substring(pos).Trim();
         }
         mRaceTabPage.ViewDevice(deviceId, nickName);
      }
      
      public void PublishCredits(string aArg) {
         // Show the account publish settings screen if user has publish rights
         CloudWebForm cloudWebForm = new CloudWebForm(CloudWebForm.Mode.PublishCredits);
         cloudWebForm.ShowDialog();
      }
   }
}
