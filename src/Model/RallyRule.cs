using System;

namespace SelnoRa.Model
{
    /// <summary>
    /// A scoring rule laid on one gate of a rally course (RallyRulesDialog). The rules of a mark
    /// are shown after its label in the course list and change how its gate is scored.
    /// </summary>
    public class RallyRule
    {
        /// <summary>
        /// The kinds of rule.
        /// </summary>
        public enum RuleType
        {
            /// <summary>The gate gives no points at all, not even for a miss.</summary>
            NotScored,
            /// <summary>Only a miss is penalised; the time at the gate is not scored.</summary>
            TimeNotScored,
            /// <summary>No cross-track (XTD) penalty at this gate.</summary>
            NoXtd,
        }

        /// <summary>
        /// Creates a rule of the given kind.
        /// </summary>
        public RallyRule(RuleType aType)
        {
            Type = aType;
        }

        /// <summary>
        /// The kind of rule.
        /// </summary>
        public RuleType Type { get; private set; }

        /// <summary>
        /// The words shown for the rule in course labels and reports.
        /// </summary>
        public string Desc
        {
            get
            {
                switch (Type)
                {
                    case RuleType.NotScored:
                        return "Not Scored";
                    case RuleType.TimeNotScored:
                        return "Time Not Scored";
                    default:
                        return "No XTD Penalty";
                }
            }
        }

        /// <summary>
        /// True when the rules hold a rule of the given kind.
        /// </summary>
        public static bool Has(RallyRule[] aRules, RuleType aType)
        {
            return aRules != null && Array.Exists(aRules, r => r.Type == aType);
        }
    }
}
