using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// Button drawing a craft icon.
    /// </summary>
    public partial class CraftButton : Button
    {
        /// <summary>
        /// Creates the CraftButton.
        /// </summary>
        public CraftButton()
        {
        }

        /// <summary>
        /// CraftType.
        /// </summary>
        public Trackee.Craft CraftType { get; set; }

        /// <summary>
        /// LineColor.
        /// </summary>
        public string LineColor { get; set; }

        /// <summary>
        /// SetImage.
        /// </summary>
        public void SetImage(Trackee trackee)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ShowText.
        /// </summary>
        public bool ShowText { get; set; }
    }
}
