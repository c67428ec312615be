using System;
using System.Drawing;

namespace SelnoRa.Model
{
    /// <summary>
    /// Profile of the signed-in cloud user: the user name (empty until fetched) and the photo.
    /// </summary>
    public class WebProfile
    {
        /// <summary>
        /// The user's photo; null when there is none.
        /// </summary>
        public Image Photo { get; set; }

        /// <summary>
        /// The user name; empty until the profile has been fetched.
        /// </summary>
        public string UserName { get; set; } = string.Empty;
    }
}
