using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// A button showing a craft: its outline in the boat's line colour and, with ShowText, the
    /// craft's name. Each click moves on to the next kind of craft before the Click handlers run.
    /// </summary>
    public partial class CraftButton : Button
    {
        private static readonly Trackee.Craft[] mCrafts = new Trackee.Craft[]
        {
            Trackee.Craft.SmallMono, Trackee.Craft.LargeMono, Trackee.Craft.Board, Trackee.Craft.Cat,
            Trackee.Craft.MotorBoat, Trackee.Craft.Vehicle, Trackee.Craft.Bike, Trackee.Craft.Marker,
            Trackee.Craft.Spectator
        };

        private Trackee.Craft mCraftType = Trackee.Craft.SmallMono;
        private string mLineColor = "White";
        private bool mShowText;

        /// <summary>
        /// Creates the button showing a small mono hull.
        /// </summary>
        public CraftButton()
        {
        }

        /// <summary>
        /// The craft shown.
        /// </summary>
        public Trackee.Craft CraftType
        {
            get { return mCraftType; }
            set
            {
                mCraftType = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Name of the colour of the craft's outline.
        /// </summary>
        public string LineColor
        {
            get { return mLineColor; }
            set
            {
                mLineColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Whether the craft's name is shown beside the outline.
        /// </summary>
        public bool ShowText
        {
            get { return mShowText; }
            set
            {
                mShowText = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Shows the craft and line colour of aTrackee.
        /// </summary>
        public void SetImage(Trackee aTrackee)
        {
            mCraftType = aTrackee.CraftType;
            mLineColor = aTrackee.LineColor;
            Invalidate();
        }

        /// <summary>
        /// Moves on to the next kind of craft, then raises Click.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            int index = Array.IndexOf(mCrafts, mCraftType);
            CraftType = mCrafts[(index + 1) % mCrafts.Length];
            base.OnClick(e);
        }

        /// <summary>
        /// Draws the background, the craft's outline (bow to the right) and its name.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            ControlPaint.DrawBorder(g, ClientRectangle, Color.DimGray, ButtonBorderStyle.Solid);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            using (GraphicsPath path = (GraphicsPath)BoatModel.CraftPath(mCraftType).Clone())
            {
                RectangleF bounds = path.GetBounds();
                float height = ClientSize.Height - 6;
                float width = 2 * height;
                float scale = Math.Min(width / Math.Max(1f, bounds.Width), height / Math.Max(1f, bounds.Height));
                using (Matrix matrix = new Matrix())
                {
                    // Centre the outline (bow to the right) in the icon area at the left.
                    matrix.Translate(3 + width / 2, ClientSize.Height / 2f);
                    matrix.Scale(scale, scale);
                    matrix.Translate(-(bounds.Left + bounds.Width / 2), -(bounds.Top + bounds.Height / 2));
                    path.Transform(matrix);
                }
                using (Pen pen = new Pen(Color.FromName(mLineColor), 1.5f))
                {
                    g.DrawPath(pen, path);
                }
            }

            if (mShowText)
            {
                using (Brush brush = new SolidBrush(ForeColor))
                using (StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center })
                {
                    float left = 2 * (ClientSize.Height - 6) + 8;
                    RectangleF text = new RectangleF(left, 0, ClientSize.Width - left, ClientSize.Height);
                    g.DrawString(BoatModel.CraftName(mCraftType), Font, brush, text, format);
                }
            }
        }
    }
}
