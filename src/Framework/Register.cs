using System;

namespace SelnoRa.Framework
{
    /// <summary>
    /// The licence registration of this installation: the licence bit mask AppCode (16 publisher,
    /// 32 analyst/club tools, 64 navigation rally, 256 track loader, and the AppCode constants) and
    /// the registration Id. Both come only from a licence that the licence server grants; no
    /// licence is granted here, so an installation runs with AppCode 0 and an empty Id.
    /// </summary>
    public static class Register
    {
        /// <summary>
        /// The licence bit mask; 0 without a granted licence.
        /// </summary>
        public static int AppCode { get; private set; }

        /// <summary>
        /// The registration id of the licence; empty without a granted licence.
        /// </summary>
        public static string Id { get; private set; } = string.Empty;
    }
}
