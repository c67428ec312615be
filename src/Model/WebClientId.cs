// The client id of this installation is stored in the file "ClientId.xml" in the working folder
// (beside SaveData.xml), for example:
//   <ClientId><Id>1001</Id><LicenseUpgradeAcknowledged>true</LicenseUpgradeAcknowledged></ClientId>
// A file with an Id above 0 means the installation is registered; without it the program asks the
// cloud service for an id at start.
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml.Linq;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// The cloud client id of this installation. On creation it checks in with the cloud service,
    /// which gives a new id on a first run (NewClientIdEvent) and tells the licence code it holds
    /// for the installation; a code above the local one raises LicenseUpgradedEvent until the user
    /// has acknowledged it.
    /// </summary>
    public class WebClientId
    {
        /// <summary>
        /// Name of the file that keeps the id, in the working folder.
        /// </summary>
        public const string FileName = "ClientId.xml";

        static WebClientId sInstance;
        readonly string mFileName;
        bool mLicenseUpgradeAcknowledged = true;

        /// <summary>
        /// Reads the stored id from aFileName and checks in with the cloud service.
        /// </summary>
        internal WebClientId(string aFileName)
        {
            mFileName = aFileName;
            if (File.Exists(mFileName))
            {
                XElement root = XElement.Load(mFileName);
                ClientId = (int?)root.Element("Id") ?? 0;
                mLicenseUpgradeAcknowledged = (bool?)root.Element("LicenseUpgradeAcknowledged") ?? true;
            }
            CheckIn();
        }

        /// <summary>
        /// The client id; 0 until the cloud service has given one.
        /// </summary>
        public int ClientId { get; private set; }

        /// <summary>
        /// The one client id of the process, read from the working folder.
        /// </summary>
        public static WebClientId Instance()
        {
            if (sInstance == null) sInstance = new WebClientId(FileName);
            return sInstance;
        }

        /// <summary>
        /// False from a reported licence upgrade until the user has been told; kept in the file.
        /// </summary>
        public bool LicenseUpgradeAcknowledged
        {
            get { return mLicenseUpgradeAcknowledged; }
            set
            {
                mLicenseUpgradeAcknowledged = value;
                Save();
            }
        }

        /// <summary>
        /// Raised when the cloud service reports a licence code above the local one.
        /// </summary>
        public event EventHandler LicenseUpgradedEvent;

        /// <summary>
        /// Raised when the cloud service has given this installation its first client id.
        /// </summary>
        public event EventHandler NewClientIdEvent;

        /// <summary>
        /// Sends the stored id (0 on a first run) and the registration id to the service; the
        /// answer is read on the window's thread. Without an id a failed call is tried again 5 s later.
        /// </summary>
        void CheckIn()
        {
            string body = "id=" + ClientId + "&regid=" + Uri.EscapeDataString(Register.Id ?? "")
                + "&appcode=" + Register.AppCode;
            WebCloudConnection wcc = new WebCloudConnection(0, WebServer.ServiceType.Login, "Register client", null);
            WebCloudService.RunInBackground(delegate
            {
                wcc.Run("service/client", body);
                if (wcc.StatusCode != HttpStatusCode.OK) Thread.Sleep(5000);
            },
            delegate
            {
                if (wcc.StatusCode == HttpStatusCode.OK)
                    ReadReply(wcc.ResponseText);
                else if (ClientId == 0)
                    CheckIn();
            });
        }

        /// <summary>
        /// Takes a reply such as "&lt;client&gt;&lt;id&gt;1001&lt;/id&gt;&lt;appcode&gt;0&lt;/appcode&gt;&lt;/client&gt;":
        /// a first id is stored and announced; a licence code above Register.AppCode is announced
        /// as an upgrade (it takes effect at the next start, through the licence).
        /// </summary>
        internal void ReadReply(string aReply)
        {
            XElement root = XElement.Parse(aReply);
            int id = (int?)root.Element("id") ?? 0;
            int appCode = (int?)root.Element("appcode") ?? 0;
            bool newId = ClientId == 0 && id > 0;
            if (newId) ClientId = id;
            bool upgraded = appCode > Register.AppCode && (appCode & ~Register.AppCode) != 0;
            if (upgraded) mLicenseUpgradeAcknowledged = false;
            if (newId || upgraded) Save();
            if (newId && NewClientIdEvent != null) NewClientIdEvent(this, EventArgs.Empty);
            if (upgraded && LicenseUpgradedEvent != null) LicenseUpgradedEvent(this, EventArgs.Empty);
        }

        void Save()
        {
            new XElement("ClientId",
                new XElement("Id", ClientId),
                new XElement("LicenseUpgradeAcknowledged", mLicenseUpgradeAcknowledged)).Save(mFileName);
        }
    }
}
