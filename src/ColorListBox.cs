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
    /// Colour picker combo.
    /// </summary>
    public partial class ColorListBox : ComboBox
    {
        /// <summary>
        /// Creates the ColorListBox.
        /// </summary>
        public ColorListBox()
        {
        }

        /// <summary>
        /// IsSelected.
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// RandomColor.
        /// </summary>
        public static string RandomColor(int aSeed)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SelectColor.
        /// </summary>
        public void SelectColor(string lineColor)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SelectRandomColor.
        /// </summary>
        public void SelectRandomColor(int getHashCode)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SelectedColorName.
        /// </summary>
        public string SelectedColorName { get; set; }
    }
}
