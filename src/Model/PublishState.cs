using System;

namespace SelnoRa.Model
{
    /// <summary>
    /// State of a published race on the cloud service: Initial, RaceInProgress, Postponed or
    /// Hidden. The four instances are compared by name, so a state read back from storage equals
    /// the instance of the same name.
    /// </summary>
    public class PublishState
    {
        readonly string mText;

        PublishState(string aName, string aText)
        {
            Name = aName;
            mText = aText;
        }

        /// <summary>
        /// Hidden from the public race list.
        /// </summary>
        public static PublishState Hidden { get; } = new PublishState("Hidden", "Hidden");

        /// <summary>
        /// Published for the first time (from the Library).
        /// </summary>
        public static PublishState Initial { get; } = new PublishState("Initial", "Published");

        /// <summary>
        /// Postponed, with a message.
        /// </summary>
        public static PublishState Postponed { get; } = new PublishState("Postponed", "Postponed");

        /// <summary>
        /// Racing, or about to start.
        /// </summary>
        public static PublishState RaceInProgress { get; } = new PublishState("RaceInProgress", "Race in progress");

        /// <summary>
        /// Name of the state as the service takes it.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// The state of a name; an unknown or empty name gives Initial.
        /// </summary>
        public static PublishState FromName(string aName)
        {
            foreach (PublishState ps in new[] { Hidden, Postponed, RaceInProgress })
            {
                if (ps.Name == aName) return ps;
            }
            return Initial;
        }

        /// <summary>
        /// Readable text of the state.
        /// </summary>
        public override string ToString()
        {
            return mText;
        }

        /// <summary>
        /// States are equal when their names are.
        /// </summary>
        public override bool Equals(object aObj)
        {
            PublishState other = aObj as PublishState;
            return other != null && other.Name == Name;
        }

        /// <summary>
        /// Hash of the name.
        /// </summary>
        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        /// <summary>
        /// States are equal when their names are.
        /// </summary>
        public static bool operator ==(PublishState aLeft, PublishState aRight)
        {
            return ReferenceEquals(aLeft, null) ? ReferenceEquals(aRight, null) : aLeft.Equals(aRight);
        }

        /// <summary>
        /// States differ when their names do.
        /// </summary>
        public static bool operator !=(PublishState aLeft, PublishState aRight)
        {
            return !(aLeft == aRight);
        }
    }
}
