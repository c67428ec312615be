using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelnoRa.View
{
    /// <summary>
    /// A drop-down list of colour names (the designers fill the items) that draws a swatch of each
    /// colour beside its name. IsSelected tells whether a colour was chosen by the user or by
    /// SelectColor rather than suggested by SelectRandomColor.
    /// </summary>
    public partial class ColorListBox : ComboBox
    {
        private static readonly string[] mColors = new string[]
        {
            "Maroon", "Red", "Firebrick", "LightCoral", "Tomato", "Coral", "OrangeRed", "Sienna",
            "Chocolate", "Peru", "Tan", "Orange", "DarkKhaki", "Olive", "GreenYellow", "Green",
            "LightGreen", "Lime", "Yellow", "Turquoise", "CornflowerBlue", "Blue", "SlateBlue",
            "Purple", "Violet", "Orchid", "DeepPink", "White"
        };

        /// <summary>
        /// Creates the list, drawn by the control.
        /// </summary>
        public ColorListBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// True once a colour was chosen by the user or by SelectColor.
        /// </summary>
        public bool IsSelected { get; private set; }

        /// <summary>
        /// The name of the selected colour; "White" when none is selected.
        /// </summary>
        public string SelectedColorName
        {
            get { return SelectedItem == null ? "White" : SelectedItem.ToString(); }
        }

        /// <summary>
        /// A colour of the list picked by aSeed; the same seed gives the same colour.
        /// </summary>
        public static string RandomColor(int aSeed)
        {
            return mColors[(aSeed & 0x7fffffff) % mColors.Length];
        }

        /// <summary>
        /// Selects the colour aColor (added to the list if missing) as chosen.
        /// </summary>
        public void SelectColor(string aColor)
        {
            SelectedIndex = IndexOf(aColor);
            IsSelected = true;
        }

        /// <summary>
        /// Selects the colour RandomColor(aSeed) as a suggestion; IsSelected stays as it is.
        /// </summary>
        public void SelectRandomColor(int aSeed)
        {
            SelectedIndex = IndexOf(RandomColor(aSeed));
        }

        private int IndexOf(string aColor)
        {
            int index = FindStringExact(aColor);
            return index >= 0 ? index : Items.Add(aColor);
        }

        /// <summary>
        /// A colour picked from the list by the user counts as chosen.
        /// </summary>
        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            IsSelected = true;
            base.OnSelectionChangeCommitted(e);
        }

        /// <summary>
        /// Draws a swatch of the item's colour and its name.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                string name = Items[e.Index].ToString();
                Rectangle swatch = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 24, e.Bounds.Height - 4);
                using (Brush brush = new SolidBrush(Color.FromName(name)))
                {
                    e.Graphics.FillRectangle(brush, swatch);
                }
                e.Graphics.DrawRectangle(Pens.Black, swatch);
                using (Brush text = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(name, e.Font, text, swatch.Right + 4, e.Bounds.Top + 1);
                }
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
