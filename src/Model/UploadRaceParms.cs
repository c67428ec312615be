using System;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace SelnoRa.Model
{
    /// <summary>
    /// How a race is published on the cloud service, kept with the event so that the race can be
    /// published again: the client, name, comment, access, the race id the service gave (0 before
    /// the first upload), the regatta and sequence number, whether the tracks are replaced, and
    /// the state with its message. Every value has a setter so the event's storage can keep it.
    /// </summary>
    public class UploadRaceParms
    {
        /// <summary>
        /// Creates empty parameters (for storage readers).
        /// </summary>
        public UploadRaceParms()
        {
            State = PublishState.Initial;
        }

        /// <summary>
        /// Creates the parameters of one upload.
        /// </summary>
        public UploadRaceParms(int aClientId, string aName, string aComment, bool aLocked, bool aPrivate, int aRaceId, int aRgid, int aSeq, bool aReplace, PublishState aState, string aMessage)
        {
            ClientId = aClientId;
            Name = aName;
            Comment = aComment;
            Locked = aLocked;
            Private = aPrivate;
            RaceId = aRaceId;
            Rgid = aRgid;
            Seq = aSeq;
            Replace = aReplace;
            State = aState;
            Message = aMessage;
        }

        /// <summary>Client id of the installation that published the race.</summary>
        public int ClientId { get; set; }

        /// <summary>Name of the race on the service.</summary>
        public string Name { get; set; }

        /// <summary>Comment shown with the race.</summary>
        public string Comment { get; set; }

        /// <summary>True when others may not add tracks to the race.</summary>
        public bool Locked { get; set; }

        /// <summary>True when only friends may see the race.</summary>
        public bool Private { get; set; }

        /// <summary>Id of the race on the service; 0 until the first upload has been answered.</summary>
        public int RaceId { get; set; }

        /// <summary>Regatta of the race; 0 for the home page.</summary>
        public int Rgid { get; set; }

        /// <summary>Sequence number of the race in its regatta.</summary>
        public int Seq { get; set; }

        /// <summary>True when an upload with tracks replaces all tracks of the race.</summary>
        public bool Replace { get; set; }

        /// <summary>Message shown with the state, e.g. why the race is postponed.</summary>
        public string Message { get; set; }

        /// <summary>State of the race.</summary>
        [XmlIgnore]
        public PublishState State { get; set; }

        /// <summary>Name of the state, for storage.</summary>
        public string StateKey
        {
            get { return State.Name; }
            set { State = PublishState.FromName(value); }
        }

        /// <summary>
        /// Readable text of the state.
        /// </summary>
        public object StateName
        {
            get { return State.ToString(); }
        }

        /// <summary>
        /// One line on where and how the race is published.
        /// </summary>
        public string Description
        {
            get
            {
                return "\"" + Name + "\" published " + (Rgid != 0 ? "to regatta " + Rgid + " as race " + Seq : "to the home page")
                    + (RaceId != 0 ? " with id " + RaceId : "") + ", " + State + (Private ? ", friends only" : "")
                    + (Locked ? ", locked" : "");
            }
        }

        /// <summary>
        /// The values as an element of the event data file.
        /// </summary>
        internal XElement ToXml()
        {
            XDocument doc = new XDocument();
            using (System.Xml.XmlWriter writer = doc.CreateWriter())
            {
                new XmlSerializer(typeof(UploadRaceParms)).Serialize(writer, this);
            }
            return doc.Root;
        }

        /// <summary>
        /// The values kept in an element of the event data file; null without one.
        /// </summary>
        internal static UploadRaceParms FromXml(XElement aElement)
        {
            return aElement == null ? null : (UploadRaceParms)new XmlSerializer(typeof(UploadRaceParms)).Deserialize(aElement.CreateReader());
        }

        /// <summary>
        /// The values as the query of an upload request.
        /// </summary>
        internal string Query
        {
            get
            {
                return "clientid=" + ClientId + "&name=" + Uri.EscapeDataString(Name ?? "") + "&comment=" + Uri.EscapeDataString(Comment ?? "")
                    + "&locked=" + (Locked ? 1 : 0) + "&private=" + (Private ? 1 : 0) + "&raceid=" + RaceId + "&rgid=" + Rgid
                    + "&seq=" + Seq + "&replace=" + (Replace ? 1 : 0) + "&state=" + State.Name
                    + "&message=" + Uri.EscapeDataString(Message ?? "");
            }
        }
    }
}
