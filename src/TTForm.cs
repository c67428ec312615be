using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelnoRa.View
{
    /// <summary>
    /// Common base of the program's forms and dialogs. When a form is scaled to the screen's font,
    /// the fixed-size rows and columns of its table layouts are scaled with it, as the .NET
    /// Framework's TableLayoutPanel does itself and Mono's does not.
    /// </summary>
    public partial class TTForm : Form
    {
        private static readonly bool sIsMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// Scales the form, and under Mono the absolute styles of its table layouts.
        /// </summary>
        protected override void ScaleControl(SizeF aFactor, BoundsSpecified aSpecified)
        {
            base.ScaleControl(aFactor, aSpecified);
            if (sIsMono)
            {
                ScaleTableStyles(this, aFactor);
            }
        }

        private static void ScaleTableStyles(Control aParent, SizeF aFactor)
        {
            foreach (Control control in aParent.Controls)
            {
                TableLayoutPanel table = control as TableLayoutPanel;
                if (table != null)
                {
                    foreach (ColumnStyle style in table.ColumnStyles)
                    {
                        if (style.SizeType == SizeType.Absolute) style.Width *= aFactor.Width;
                    }
                    foreach (RowStyle style in table.RowStyles)
                    {
                        if (style.SizeType == SizeType.Absolute) style.Height *= aFactor.Height;
                    }
                }
                ScaleTableStyles(control, aFactor);
            }
        }
    }
}
