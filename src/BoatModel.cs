/*
 * Supplies fixed drawing shapes for tracked craft: one GraphicsPath outline per craft type, a
 * three-stroke grip mark, and small point arrays for the mainsail and foresail on each tack and
 * point of sail. The static constructor builds every shape once, in small local units around the
 * origin, with pointed hulls tipped toward positive x. CraftPath and CraftName map a Trackee.Craft
 * to an outline and a label, while SailPoints and ForeSailPoints pick an array from a LogTotals
 * tack and aspect. Every getter hands out the same shared instance, so a caller that transforms or
 * edits a returned path or array changes it for all later drawing.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using SelnoRa.Model;
using SelnoRa.Framework;

namespace SelnoRa.View
{
    static class BoatModel
    {
        /// <summary>
        /// All outlines lie within -8 to 8 in x and -4 to 4 in y, so one scale and rotation fits
        /// any craft.
        /// </summary>
        static GraphicsPath mBoatPath = new GraphicsPath();
        static GraphicsPath mBigBoatPath = new GraphicsPath();
        static GraphicsPath mCatPath = new GraphicsPath();
        static GraphicsPath mBoardPath = new GraphicsPath();
        static GraphicsPath mMotorBoatPath = new GraphicsPath();
        static GraphicsPath mVehiclePath = new GraphicsPath();
        static GraphicsPath mBikePath = new GraphicsPath();
        static GraphicsPath mMarkerPath = new GraphicsPath();
        /// <summary>
        /// Holds three open strokes rather than a closed outline, unlike the craft paths above.
        /// </summary>
        static GraphicsPath mBoatGrip = new GraphicsPath();
        /// <summary>
        /// Port and starboard arrays mirror each other: every starboard point is the port point
        /// with Y negated, e.g. port close main ends at (-8, 2) and starboard at (-8, -2).
        /// </summary>
        static Point[] mPortCloseSailPoints = new Point[3];
        static Point[] mStbdCloseSailPoints = new Point[3];
        static Point[] mPortReachSailPoints = new Point[3];
        static Point[] mStbdReachSailPoints = new Point[3];
        static Point[] mPortBroadSailPoints = new Point[3];
        static Point[] mStbdBroadSailPoints = new Point[3];
        static Point[] mPortCloseForeSailPoints = new Point[3];
        static Point[] mStbdCloseForeSailPoints = new Point[3];
        static Point[] mPortReachForeSailPoints = new Point[3];
        static Point[] mStbdReachForeSailPoints = new Point[3];
        /// <summary>
        /// The broad foresail arrays hold five points against three for every other sail, so
        /// callers must use the array's Length.
        /// </summary>
        static Point[] mPortBroadForeSailPoints = new Point[5];
        static Point[] mStbdBroadForeSailPoints = new Point[5];
        /// <summary>
        /// A fixed point with no link in this class to any path or array; it is read only through
        /// BoatCenter.
        /// </summary>
        static Point mBoatCenter = new Point(8, 3);

        static BoatModel()
        {
            // Small hull: tip at (7, 0), widest at y = ±3 at x = 0, stern narrowed to (-8, ±2);
            // CloseFigure joins the last point (-8, 2) back to the start (-8, 0).
            mBoatPath.StartFigure();
            mBoatPath.AddLine(-8, 0, -8, -2);
            mBoatPath.AddLine(-8, -2, 0, -3);
            mBoatPath.AddLine(0, -3, 4, -2);
            mBoatPath.AddLine(4, -2, 7, 0);
            mBoatPath.AddLine(7, 0, 4, 2);
            mBoatPath.AddLine(4, 2, 0, 3);
            mBoatPath.AddLine(0, 3, -8, 2);
            mBoatPath.CloseFigure();

            // Same bow as the small hull, but the sides run straight to a full-width stern at (-8,
            // ±3).
            mBigBoatPath.StartFigure();
            mBigBoatPath.AddLine(-8, 0, -8, -3);
            mBigBoatPath.AddLine(-8, -3, 0, -3);
            mBigBoatPath.AddLine(0, -3, 4, -2);
            mBigBoatPath.AddLine(4, -2, 7, 0);
            mBigBoatPath.AddLine(7, 0, 4, 2);
            mBigBoatPath.AddLine(4, 2, 0, 3);
            mBigBoatPath.AddLine(0, 3, -8, 3);
            mBigBoatPath.CloseFigure();

            // One outline around two hulls at y = ±3, each tipped at x = 8, joined by a solid
            // bridge between x = -4 and x = 3 with the gap behind it open from x = -7 to -4.
            mCatPath.StartFigure();
            mCatPath.AddLine(-7, -2, -7, -4);
            mCatPath.AddLine(-7, -4, 3, -4);
            mCatPath.AddLine(3, -4, 8, -3);
            mCatPath.AddLine(8, -3, 3, -2);
            mCatPath.AddLine(3, -2, 3, 2);
            mCatPath.AddLine(3, 2, 8, 3);
            mCatPath.AddLine(8, 3, 3, 4);
            mCatPath.AddLine(3, 4, -7, 4);
            mCatPath.AddLine(-7, 4, -7, 2);
            mCatPath.AddLine(-7, 2, -4, 2);
            mCatPath.AddLine(-4, 2, -4, -2);
            mCatPath.CloseFigure();

            // Narrower than the hulls, ±2 wide, and pointed at both ends, (7, 0) and (-8, 0).
            mBoardPath.StartFigure();
            mBoardPath.AddLine(-8, 0, -4, -2);
            mBoardPath.AddLine(-4, -2, 3, -2);
            mBoardPath.AddLine(3, -2, 7, 0);
            mBoardPath.AddLine(7, 0, 3, 2);
            mBoardPath.AddLine(3, 2, -4, 2);
            mBoardPath.CloseFigure();

            // Widest hull, ±4 at x = 0, with a square stern from (-8, -3) to (-8, 3).
            mMotorBoatPath.StartFigure();
            mMotorBoatPath.AddLine(-8, 3, -8, -3);
            mMotorBoatPath.AddLine(-8, -3, 0, -4);
            mMotorBoatPath.AddLine(0, -4, 4, -3);
            mMotorBoatPath.AddLine(4, -3, 7, 0);
            mMotorBoatPath.AddLine(7, 0, 4, 3);
            mMotorBoatPath.AddLine(4, 3, 0, 4);
            mMotorBoatPath.AddLine(0, 4, -8, 3);
            mMotorBoatPath.CloseFigure();

            // A 16 by 8 box with all four corners cut, symmetric end to end, so it has no pointed
            // front.
            mVehiclePath.StartFigure();
            mVehiclePath.AddLine(-8, 3, -8, -3);
            mVehiclePath.AddLine(-8, -3, -6, -4);
            mVehiclePath.AddLine(-6, -4, 5, -4);
            mVehiclePath.AddLine(5, -4, 8, -3);
            mVehiclePath.AddLine(8, -3, 8, 3);
            mVehiclePath.AddLine(8, 3, 5, 4);
            mVehiclePath.AddLine(5, 4, -6, 4);
            mVehiclePath.AddLine(-6, 4, -8, 3);
            mVehiclePath.CloseFigure();

            // Only ±1 wide at both ends, swelling to ±3 near x = 4.
            mBikePath.StartFigure();
            mBikePath.AddLine(-8, 1, -8, -1);
            mBikePath.AddLine(-8, -1, -4, -1);
            mBikePath.AddLine(-4, -1, -3, -2);
            mBikePath.AddLine(-3, -2, 4, -3);
            mBikePath.AddLine(4, -3, 5, -1);
            mBikePath.AddLine(5, -1, 8, -1);
            mBikePath.AddLine(8, -1, 8, 1);
            mBikePath.AddLine(8, 1, 5, 1);
            mBikePath.AddLine(5, 1, 4, 3);
            mBikePath.AddLine(4, 3, -3, 2);
            mBikePath.AddLine(-3, 2, -4, 1);
            mBikePath.AddLine(-4, 1, -8, 1);
            mBikePath.CloseFigure();

            // Two lines form a point at (8, 0); the arc adds a half circle of radius 4 around the
            // origin on the negative-x side, giving a rounded back.
            mMarkerPath.StartFigure();
            mMarkerPath.AddLine(0, 4, 8, 0);
            mMarkerPath.AddLine(8, 0, 0, -4);
            mMarkerPath.AddArc(-4, -4, 8, 8, 90, 180);
            mMarkerPath.CloseFigure();

            // Each StartFigure begins a separate unclosed stroke: three parallel lines from y = -3
            // to y = 3, starting at x = -2, 0 and 2 and each leaning 1 unit toward negative x.
            mBoatGrip.StartFigure();
            mBoatGrip.AddLine(-2, -3, -3, 3);
            mBoatGrip.StartFigure();
            mBoatGrip.AddLine(0, -3, -1, 3);
            mBoatGrip.StartFigure();
            mBoatGrip.AddLine(2, -3, 1, 3);

            // Main sail arrays start at x = 3 (x = 2 on a broad point) and foresail arrays at the
            // bow tip x = 7; the last point is the free end, on the +Y side for port.
            mPortCloseSailPoints[0].X = 3;
            mPortCloseSailPoints[0].Y = 0;
            mPortCloseSailPoints[1].X = 2;
            mPortCloseSailPoints[1].Y = 1;
            mPortCloseSailPoints[2].X = -8;
            mPortCloseSailPoints[2].Y = 2;
            mPortCloseForeSailPoints[0].X = 7;
            mPortCloseForeSailPoints[0].Y = 0;
            mPortCloseForeSailPoints[1].X = 6;
            mPortCloseForeSailPoints[1].Y = 2;
            mPortCloseForeSailPoints[2].X = -2;
            mPortCloseForeSailPoints[2].Y = 3;

            mStbdCloseSailPoints[0].X = 3;
            mStbdCloseSailPoints[0].Y = 0;
            mStbdCloseSailPoints[1].X = 2;
            mStbdCloseSailPoints[1].Y = -1;
            mStbdCloseSailPoints[2].X = -8;
            mStbdCloseSailPoints[2].Y = -2;
            mStbdCloseForeSailPoints[0].X = 7;
            mStbdCloseForeSailPoints[0].Y = 0;
            mStbdCloseForeSailPoints[1].X = 6;
            mStbdCloseForeSailPoints[1].Y = -2;
            mStbdCloseForeSailPoints[2].X = -2;
            mStbdCloseForeSailPoints[2].Y = -3;

            // From close to reach to broad the free end swings away from the centreline: main (-8,
            // 2), then (-5, 6), then (-2, 8).
            mPortReachSailPoints[0].X = 3;
            mPortReachSailPoints[0].Y = 0;
            mPortReachSailPoints[1].X = 1;
            mPortReachSailPoints[1].Y = 3;
            mPortReachSailPoints[2].X = -5;
            mPortReachSailPoints[2].Y = 6;
            mPortReachForeSailPoints[0].X = 7;
            mPortReachForeSailPoints[0].Y = 0;
            mPortReachForeSailPoints[1].X = 5;
            mPortReachForeSailPoints[1].Y = 4;
            mPortReachForeSailPoints[2].X = 0;
            mPortReachForeSailPoints[2].Y = 7;

            mStbdReachSailPoints[0].X = 3;
            mStbdReachSailPoints[0].Y = 0;
            mStbdReachSailPoints[1].X = 1;
            mStbdReachSailPoints[1].Y = -3;
            mStbdReachSailPoints[2].X = -5;
            mStbdReachSailPoints[2].Y = -6;
            mStbdReachForeSailPoints[0].X = 7;
            mStbdReachForeSailPoints[0].Y = 0;
            mStbdReachForeSailPoints[1].X = 5;
            mStbdReachForeSailPoints[1].Y = -4;
            mStbdReachForeSailPoints[2].X = 0;
            mStbdReachForeSailPoints[2].Y = -7;

            mPortBroadSailPoints[0].X = 2;
            mPortBroadSailPoints[0].Y = 0;
            mPortBroadSailPoints[1].X = 1;
            mPortBroadSailPoints[1].Y = 5;
            mPortBroadSailPoints[2].X = -2;
            mPortBroadSailPoints[2].Y = 8;

            mStbdBroadSailPoints[0].X = 2;
            mStbdBroadSailPoints[0].Y = 0;
            mStbdBroadSailPoints[1].X = 1;
            mStbdBroadSailPoints[1].Y = -5;
            mStbdBroadSailPoints[2].X = -2;
            mStbdBroadSailPoints[2].Y = -8;

            // Unlike the other sails, this one starts on the opposite side at (6, -5), passes
            // ahead of the bow at (9, 0) and ends at (2, 4).
            mPortBroadForeSailPoints[0].X = 6;
            mPortBroadForeSailPoints[0].Y = -5;
            mPortBroadForeSailPoints[1].X = 7;
            mPortBroadForeSailPoints[1].Y = -4;
            mPortBroadForeSailPoints[2].X = 9;
            mPortBroadForeSailPoints[2].Y = 0;
            mPortBroadForeSailPoints[3].X = 7;
            mPortBroadForeSailPoints[3].Y = 3;
            mPortBroadForeSailPoints[4].X = 2;
            mPortBroadForeSailPoints[4].Y = 4;

            mStbdBroadForeSailPoints[0].X = 6;
            mStbdBroadForeSailPoints[0].Y = 5;
            mStbdBroadForeSailPoints[1].X = 7;
            mStbdBroadForeSailPoints[1].Y = 4;
            mStbdBroadForeSailPoints[2].X = 9;
            mStbdBroadForeSailPoints[2].Y = 0;
            mStbdBroadForeSailPoints[3].X = 7;
            mStbdBroadForeSailPoints[3].Y = -3;
            mStbdBroadForeSailPoints[4].X = 2;
            mStbdBroadForeSailPoints[4].Y = -4;
        }
        /// <summary>
        /// Only three outlines have direct properties; the rest are reached through CraftPath.
        /// </summary>
        public static GraphicsPath BoatPath
        {
            get { return mBoatPath; }
        }
        public static GraphicsPath CatPath
        {
            get { return mCatPath; }
        }
        public static GraphicsPath BoardPath
        {
            get { return mBoardPath; }
        }
        /// <summary>
        /// Spectator reuses the motor boat outline, and any value without a case falls back to the
        /// small hull, so the result is never null.
        /// </summary>
        public static GraphicsPath CraftPath(Trackee.Craft aCraft)
        {
            switch (aCraft)
            {
                case Trackee.Craft.SmallMono: 
                    return mBoatPath;
                case Trackee.Craft.LargeMono: 
                    return mBigBoatPath;
                case Trackee.Craft.Board: 
                    return mBoardPath;
                case Trackee.Craft.Cat: 
                    return mCatPath;

                case Trackee.Craft.MotorBoat: 
                    return mMotorBoatPath;
                case Trackee.Craft.Vehicle: 
                    return mVehiclePath;
                case Trackee.Craft.Bike: 
                    return mBikePath;
                case Trackee.Craft.Marker: 
                    return mMarkerPath;

                case Trackee.Craft.Spectator:
                    return mMotorBoatPath;
                    
                default:
                    return mBoatPath;
            }
        }

        /// <summary>
        /// The default label matches CraftPath's fallback, so an unlisted craft is drawn and named
        /// as a small mono.
        /// </summary>
        public static string CraftName(Trackee.Craft aCraft)
        {
            switch (aCraft)
            {
                case Trackee.Craft.SmallMono: 
                    return "Small Mono";
                case Trackee.Craft.LargeMono: 
                    return "Large Mono";
                case Trackee.Craft.Board: 
                    return "SailBoard";
                case Trackee.Craft.Cat:
                    return "Catamaran";
                case Trackee.Craft.MotorBoat: 
                    return "Motor Boat";
                case Trackee.Craft.Vehicle: 
                    return "Vehicle";
                case Trackee.Craft.Bike: 
                    return "Bike";
                case Trackee.Craft.Marker: 
                    return "Marker";

                case Trackee.Craft.Spectator:
                    return "Spectator";

                default:
                    return "Small Mono";
            }
        }
        /// <summary>
        /// Relies on the enum's numeric order: every craft whose value is not above Cat counts, so
        /// adding or reordering Trackee.Craft members changes the result.
        /// </summary>
        public static bool IsYacht(Trackee.Craft aCraft)
        {
            return aCraft <= Trackee.Craft.Cat;
        }
        /// <summary>
        /// Port selects the port arrays and any other tack value selects starboard; an aspect other
        /// than Close, Reach or Broad returns null, which callers must handle.
        /// </summary>
        public static Point[] SailPoints(LogTotals aTotals)
        {
            if (aTotals.SailingTack == LogTotals.Tack.Port)
            {
                switch (aTotals.SailingAspect)
                {
                    case LogTotals.Aspect.Close:
                        return mPortCloseSailPoints;
                    case LogTotals.Aspect.Reach:
                        return mPortReachSailPoints;
                    case LogTotals.Aspect.Broad:
                        return mPortBroadSailPoints;
                    default:
                        return null;
                }
            }
            else
            {
                switch (aTotals.SailingAspect)
                {
                    case LogTotals.Aspect.Close:
                        return mStbdCloseSailPoints;
                    case LogTotals.Aspect.Reach:
                        return mStbdReachSailPoints;
                    case LogTotals.Aspect.Broad:
                        return mStbdBroadSailPoints;
                    default:
                        return null;
                }
            }
        }
        /// <summary>
        /// Same selection as SailPoints, including the null for an unlisted aspect; Broad returns
        /// the five-point arrays.
        /// </summary>
        public static Point[] ForeSailPoints(LogTotals aTotals)
        {
            if (aTotals.SailingTack == LogTotals.Tack.Port)
            {
                switch (aTotals.SailingAspect)
                {
                    case LogTotals.Aspect.Close:
                        return mPortCloseForeSailPoints;
                    case LogTotals.Aspect.Reach:
                        return mPortReachForeSailPoints;
                    case LogTotals.Aspect.Broad:
                        return mPortBroadForeSailPoints;
                    default:
                        return null;
                }
            }
            else
            {
                switch (aTotals.SailingAspect)
                {
                    case LogTotals.Aspect.Close:
                        return mStbdCloseForeSailPoints;
                    case LogTotals.Aspect.Reach:
                        return mStbdReachForeSailPoints;
                    case LogTotals.Aspect.Broad:
                        return mStbdBroadForeSailPoints;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Equals the x span of the small hull, -8 to 7.
        /// </summary>
        public static int BoatLength
        {
            get { return 15; }
        }
        /// <summary>
        /// Point is a struct, so callers get a copy and cannot move the stored value.
        /// </summary>
        public static Point BoatCenter
        {
            get { return mBoatCenter; }
        }
        /// <summary>
        /// Its figures are open two-point lines with no area, so it is for stroking, not filling.
        /// </summary>
        public static GraphicsPath BoatGrip
        {
            get { return mBoatGrip; }
        }
    }
}
