using System;

namespace SelnoRa.Framework.Modules
{
    /// <summary>
    /// The features a tab page belongs to (TabPageBase.Feature). The callers write Rally and
    /// History in another style than the others; they name features of their own and no other
    /// spelling of them exists, so each is one value.
    /// </summary>
    public enum Feature
    {
        /// <summary>Reviewing races from the library.</summary>
        REVIEW_RACES,
        /// <summary>Publishing races.</summary>
        PUBLISH_RACE,
        /// <summary>Retrieving races.</summary>
        RETRIEVE_RACE,
        /// <summary>Content analysis (charts).</summary>
        CONTENT,
        /// <summary>Navigation rally.</summary>
        Rally,
        /// <summary>Tack history.</summary>
        History,
    }
}
