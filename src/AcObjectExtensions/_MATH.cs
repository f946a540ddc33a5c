using System;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace AcObjectExtensions
{
    /// <summary>
    /// Extension methods for line intersection and bounding-box rectangles. Every intersection
    /// overload converts its input to plain X/Y doubles and calls the double-based IntersSub, so Z
    /// values are ignored and the result always has Z = 0.
    /// </summary>
    public static class _MATH
    {
        #region "LINIENSCHNITT"
        /// <summary>
        /// Berechnet den Schnittpunkt zwischen 2 Linen, die durch jeweils 2 Punkte 
        /// </summary>
        /// <param name="_p1">Startpunkt von Linie 1</param>
        /// <param name="_p2">Endpunkt von Linie 1</param>
        /// <param name="_p3">Startpunkt von Linie 2</param>
        /// <param name="_p4">Enpunkt von Linie 2</param>
        /// <param name="_Stretch">Linien mittels imaginärer Erweiterung bis zum Schnittpunkt verlängern?</param>
        /// <returns></returns>
        public static Point3d dtInters(this Point3d _p1, Point3d _p2, Point3d _p3, Point3d _p4, Boolean _Stretch)
        {
            //dummys
            bool dummy1;
            // The flags are discarded. Callers of this overload cannot tell a parallel pair
            // (origin returned) from a real crossing at the origin, nor whether the point lies
            // outside the segments.
            bool dummy2 = false;

            //sub ausführen
            return IntersSub(_p1, _p2, _p3, _p4, _Stretch, out dummy1, out dummy2);
        }


        /// <summary>
        /// Berechnet den Schnittpunkt von 2 Linien
        /// </summary>
        /// <param name="_l1">Linie 1</param>
        /// <param name="_l2">Linie 2</param>
        /// <param name="_Stretch">Es soll auch geprüft werden wenn sich die Linien nur an den Verlängerungen schneinden?</param>
        /// <returns></returns>
        public static Point3d dtInters(this Line _l1, Line _l2, Boolean _Stretch)
        {
            // Only X and Y of the line endpoints are used further down, so lines at different
            // elevations or off the XY plane are intersected as their projections onto XY.
            Point3d _p1 = _l1.StartPoint;
            Point3d _p2 = _l1.EndPoint;
            Point3d _p3 = _l2.StartPoint;
            Point3d _p4 = _l2.EndPoint;
            //dummys
            bool dummy1;
            bool dummy2 = false;

            //sub ausführen
            return IntersSub(_p1, _p2, _p3, _p4, _Stretch, out dummy1, out dummy2);
        }


        /// <summary>
        /// Berechnet den Schnittpunkt von 2 Linien
        /// </summary>
        /// <param name="_l1">Linie 1</param>
        /// <param name="_l2">Linie 2</param>
        /// <param name="_Stretch">Linien mittels imaginärer Erweiterung bis zum Schnittpunkt verlängern?</param>
        /// <param name="_isParallel">Parallel</param>
        /// <param name="_IsOnStretch">Liegt der Schnittpunkt auf der Verlängerung?</param>
        /// <returns></returns>
        public static Point3d dtInters(this Line _l1, Line _l2, Boolean _Stretch, out Boolean _isParallel, out Boolean _IsOnStretch)
        {
            Point3d _p1 = _l1.StartPoint;
            Point3d _p2 = _l1.EndPoint;
            Point3d _p3 = _l2.StartPoint;
            Point3d _p4 = _l2.EndPoint;

            //sub ausführen
            return IntersSub(_p1, _p2, _p3, _p4, _Stretch, out _isParallel, out _IsOnStretch);
        }


        /// <summary>
        /// Berechnet den Schnittpunkt zwischen einer Linie und einer Linie, die durch 2 Punkte bestimmt ist
        /// </summary>
        /// <param name="_l1">Linie 1</param>
        /// <param name="_p3">Startpunkt von Linie 2</param>
        /// <param name="_p4">Enpunkt von Linie 2</param>
        /// <param name="_Stretch">Linien mittels imaginärer Erweiterung bis zum Schnittpunkt verlängern?</param>
        /// <returns></returns>
        public static Point3d dtInters(this Line _l1, Point2d _p3, Point2d _p4, Boolean _Stretch)
        {
            // The Point2d arguments become Point3d with Z = 0. The line's own Z values are dropped
            // later, so Z never matters.
            Point3d _p1 = _l1.StartPoint;
            Point3d _p2 = _l1.EndPoint;
            //dummys
            bool dummy1;
            bool dummy2 = false;

            //sub ausführen
            return IntersSub(_p1, _p2, new Point3d(_p3.X, _p3.Y, 0), new Point3d(_p4.X, _p4.Y, 0), _Stretch, out dummy1, out dummy2);
        }


        /// <summary>
        /// Berechnet den Schnittpunkt zwischen einer Linie und einer Linie, die durch 2 Punkte bestimmt ist
        /// </summary>
        /// <param name="_l1">Linie 1</param>
        /// <param name="_p3">Startpunkt von Linie 2</param>
        /// <param name="_p4">Enpunkt von Linie 2</param>
        /// <param name="_Stretch">Linien mittels imaginärer Erweiterung bis zum Schnittpunkt verlängern?</param>
        /// <param name="_isParallel">Parallel</param>
        /// <param name="_IsOnStretch">Liegt der Schnittpunkt auf der Verlängerung?</param>
        /// <returns></returns>
        public static Point3d dtInters(this Line _l1, Point2d _p3, Point2d _p4, Boolean _Stretch, out Boolean _isParallel, out Boolean _IsOnStretch)
        {
            Point3d _p1 = _l1.StartPoint;
            Point3d _p2 = _l1.EndPoint;

            //sub ausführen
            return IntersSub(_p1, _p2, new Point3d(_p3.X, _p3.Y, 0), new Point3d(_p4.X, _p4.Y, 0), _Stretch, out _isParallel, out _IsOnStretch);
        }


        /// <summary>
        /// Berechnet den Schnittpunkt zwischen einer Linie und einer Linie, die durch 2 Punkte bestimmt ist
        /// </summary>
        /// <param name="_l1">Linie 1</param>
        /// <param name="_p3">Startpunkt von Linie 2</param>
        /// <param name="_p4">Enpunkt von Linie 2</param>
        /// <param name="_Stretch">Linien mittels imaginärer Erweiterung bis zum Schnittpunkt verlängern?</param>
        /// <returns></returns>
        public static Point3d dtInters(this Line _l1, Point3d _p3, Point3d _p4, Boolean _Stretch)
        {
            Point3d _p1 = _l1.StartPoint;
            Point3d _p2 = _l1.EndPoint;
            //dummys
            bool dummy1;
            bool dummy2 = false;

            //sub ausführen
            return IntersSub(_p1, _p2, _p3, _p4, _Stretch, out dummy1, out dummy2);
        }


        /// <summary>
        /// Berechnet den Schnittpunkt zwischen einer Linie und einer Linie, die durch 2 Punkte bestimmt ist
        /// </summary>
        /// <param name="_l1">Linie 1</param>
        /// <param name="_p3">Startpunkt von Linie 2</param>
        /// <param name="_p4">Enpunkt von Linie 2</param>
        /// <param name="_Stretch">Linien mittels imaginärer Erweiterung bis zum Schnittpunkt verlängern?</param>
        /// <param name="_isParallel">Parallel</param>
        /// <param name="_IsOnStretch">Liegt der Schnittpunkt auf der Verlängerung?</param>
        /// <returns></returns>
        public static Point3d dtInters(this Line _l1, Point3d _p3, Point3d _p4, Boolean _Stretch, out Boolean _isParallel, out Boolean _IsOnStretch)
        {
            Point3d _p1 = _l1.StartPoint;
            Point3d _p2 = _l1.EndPoint;

            //sub ausführen
            return IntersSub(_p1, _p2, _p3, _p4, _Stretch, out _isParallel, out _IsOnStretch);
        }


        /// <summary>
        /// Berechnet den Schnittpunkt zwischen 2 Linen, die durch jeweils 2 Punkte 
        /// </summary>
        /// <param name="_p1">Startpunkt von Linie 1</param>
        /// <param name="_p2">Endpunkt von Linie 1</param>
        /// <param name="_p3">Startpunkt von Linie 2</param>
        /// <param name="_p4">Enpunkt von Linie 2</param>
        /// <returns></returns>
        public static Point3d dtInters(this Point2d _p1, Point2d _p2, Point2d _p3, Point2d _p4, Boolean _Stretch)
        {
            //dummys
            bool dummy1;
            bool dummy2 = false;

            //sub ausführen
            return IntersSub(_p1, _p2, _p3, _p4, _Stretch, out dummy1, out dummy2);
        }


        /// <summary>
        /// Berechnet den Schnittpunkt zwischen 2 Linen, die durch jeweils 2 Punkte 
        /// </summary>
        /// <param name="_p1">Startpunkt von Linie 1</param>
        /// <param name="_p2">Endpunkt von Linie 1</param>
        /// <param name="_p3x">X-Wert zu Startpunkt von Linie 2</param>
        /// <param name="_p3y">Y-Wert zu Startpunkt von Linie 2</param>
        /// <param name="_p4x">X-Wert zu Endpunkt von Linie 2</param>
        /// <param name="_p4y">Y-Wert zu Endpunkt von Linie 2</param>
        /// <returns></returns>
        public static Point3d dtInters(this Point2d _p1, Point2d _p2, double _p3x, double _p3y, double _p4x, double _p4y, Boolean _Stretch)
        {
            //dummys
            bool dummy1;
            bool dummy2 = false;

            //sub ausführen
            return IntersSub(_p1, _p2, new Point2d (_p3x, _p3y) , new Point2d (_p4x, _p4y), _Stretch, out dummy1, out dummy2);
        }


        /// <summary>
        /// Berechnet den Schnittpunkt zwischen 2 Linen, die durch jeweils 2 Punkte 
        /// </summary>
        /// <param name="_p1x">X-Wert zu Startpunkt von Linie 1</param>
        /// <param name="_p1y">Y-Wert zu Startpunkt von Linie 1</param>
        /// <param name="_p2x">X-Wert zu Endpunkt von Linie 1</param>
        /// <param name="_p2y">Y-Wert zu Endpunkt von Linie 1</param>
        /// <param name="_p3x">X-Wert zu Startpunkt von Linie 2</param>
        /// <param name="_p3y">Y-Wert zu Startpunkt von Linie 2</param>
        /// <param name="_p4x">X-Wert zu Endpunkt von Linie 2</param>
        /// <param name="_p4y">Y-Wert zu Endpunkt von Linie 2</param>
        /// <param name="_Stretch">Soll der Schnittpunkt auch auf der Linien-Verlängerung liegen oder nur in den begrenzten [..]-Werten?</param>
        /// <returns></returns>
        public static Point3d dtInters(this double _p1x, double _p1y, double _p2x, double _p2y, double _p3x, double _p3y, double _p4x, double _p4y, Boolean _Stretch)
        {
            //dummys
            bool dummy1;
            bool dummy2 = false;

            //sub ausführen
            return IntersSub(new Point2d(_p1x, _p1y), new Point2d(_p2x, _p2y), new Point2d(_p3x, _p3y), new Point2d(_p4x, _p4y), _Stretch, out dummy1, out dummy2);
        }


        /// <summary>
        /// Berechnet den Schnittpunkt zwischen 2 Linen, die durch jeweils 2 Punkte 
        /// </summary>
        /// <param name="_p1">Startpunkt von Linie 1</param>
        /// <param name="_p2">Endpunkt von Linie 1</param>
        /// <param name="_p3">Startpunkt von Linie 2</param>
        /// <param name="_p4">Enpunkt von Linie 2</param>
        /// <param name="_isParallel">Falls beide Linien parallel</param>
        /// <returns></returns>
        public static Point3d dtInters(this Point3d _p1, Point3d _p2, Point3d _p3, Point3d _p4, Boolean _Stretch, out Boolean _isParallel, out Boolean _IsOnStretch)
        {
            // This overload passes both flags through. _IsOnStretch can only become true when
            // _Stretch is false.
            return IntersSub(_p1, _p2, _p3, _p4, _Stretch, out _isParallel, out _IsOnStretch);
        }


        /// <summary>
        /// Berechnet den Schnittpunkt zwischen 2 Linen, die durch jeweils 2 Punkte 
        /// </summary>
        /// <param name="_p1">Startpunkt von Linie 1</param>
        /// <param name="_p2">Endpunkt von Linie 1</param>
        /// <param name="_p3">Startpunkt von Linie 2</param>
        /// <param name="_p4">Enpunkt von Linie 2</param>
        /// <param name="_isParallel">Falls beide Linien parallel</param>
        /// <returns></returns>
        public static Point3d dtInters(this Point2d _p1, Point2d _p2, Point2d _p3, Point2d _p4, Boolean _Stretch, out Boolean _isParallel, out Boolean _IsOnStretch)
        {
            return IntersSub(_p1, _p2, _p3, _p4, _Stretch, out _isParallel, out _IsOnStretch);
        }


        /// <summary>
        /// Berechnet den Schnittpunkt zwischen 2 Linen, die durch jeweils 2 Punkte 
        /// </summary>
        /// <param name="_p1">Startpunkt von Linie 1</param>
        /// <param name="_p2">Endpunkt von Linie 1</param>
        /// <param name="_p3x">X-Wert zu Startpunkt von Linie 2</param>
        /// <param name="_p3y">Y-Wert zu Startpunkt von Linie 2</param>
        /// <param name="_p4x">X-Wert zu Endpunkt von Linie 2</param>
        /// <param name="_p4y">Y-Wert zu Endpunkt von Linie 2</param>
        /// <param name="_isParallel">Falls beide Linien parallel</param>
        /// <returns></returns>
        public static Point3d dtInters(this Point2d _p1, Point2d _p2, double _p3x, double _p3y, double _p4x, double _p4y, Boolean _Stretch, out Boolean _isParallel, out Boolean _IsOnStretch)
        {
            return IntersSub(_p1, _p2, new Point2d(_p3x, _p3y), new Point2d(_p4x, _p4y), _Stretch, out _isParallel, out _IsOnStretch);
        }


        /// <summary>
        /// Berechnet den Schnittpunkt zwischen 2 Linen, die durch jeweils 2 Punkte 
        /// </summary>
        /// <param name="_p1x">X-Wert zu Startpunkt von Linie 1</param>
        /// <param name="_p1y">Y-Wert zu Startpunkt von Linie 1</param>
        /// <param name="_p2x">X-Wert zu Endpunkt von Linie 1</param>
        /// <param name="_p2y">Y-Wert zu Endpunkt von Linie 1</param>
        /// <param name="_p3x">X-Wert zu Startpunkt von Linie 2</param>
        /// <param name="_p3y">Y-Wert zu Startpunkt von Linie 2</param>
        /// <param name="_p4x">X-Wert zu Endpunkt von Linie 2</param>
        /// <param name="_p4y">Y-Wert zu Endpunkt von Linie 2</param>
        /// <param name="_isParallel">Falls beide Linien parallel</param>
        /// <returns></returns>
        public static Point3d dtInters(this double _p1x, double _p1y, double _p2x, double _p2y, double _p3x, double _p3y, double _p4x, double _p4y, Boolean _Stretch, out Boolean _isParallel, out Boolean _IsOnStretch)
        {
            return IntersSub(new Point2d(_p1x, _p1y), new Point2d(_p2x, _p2y), new Point2d(_p3x, _p3y), new Point2d(_p4x, _p4y), _Stretch, out _isParallel, out _IsOnStretch);
        }
        #endregion

        #region "PRIVAT"
        /// <summary> 
        /// The IntersectWith-Function does not always calculate the Intersection Points from two lines if they are very close together ... 
        /// so this here. 
        /// </summary> 
        /// <param name="_p1x">X-Wert zu Startpunkt von Linie 1</param>
        /// <param name="_p1y">Y-Wert zu Startpunkt von Linie 1</param>
        /// <param name="_p2x">X-Wert zu Endpunkt von Linie 1</param>
        /// <param name="_p2y">Y-Wert zu Endpunkt von Linie 1</param>
        /// <param name="_p3x">X-Wert zu Startpunkt von Linie 2</param>
        /// <param name="_p3y">Y-Wert zu Startpunkt von Linie 2</param>
        /// <param name="_p4x">X-Wert zu Endpunkt von Linie 2</param>
        /// <param name="_p4y">Y-Wert zu Endpunkt von Linie 2</param>
        /// <param name="Stretch">Linien mittels imaginärer Erweiterung bis zum Schnittpunkt verlängern?</param>
        /// <param name="_isParallel">Liegen die Linien parallel?</param>
        /// <returns>Liefert Point3d.Origin, wenn die beiden Linien genau parallel liegen.</returns> 
        private static Point3d IntersSub(double _p1x, double _p1y, double _p2x, double _p2y, double _p3x, double _p3y, double _p4x, double _p4y, Boolean Stretch, out Boolean _isParallel, out Boolean _IsOnStretch)
        {
            //init
            _IsOnStretch = false;
            // Both out flags must be assigned before any return. The parallel case returns early.
            _isParallel = false;

            //locals
            Point3d _intersectPt = new Point3d();  // returns the point of intersection 

            // After sorting, "min"/"max" describe the x order of the endpoints. The y values
            // travel with their x partner, so miny12 is not necessarily the smaller y.
            double minx12, miny12, maxx12, maxy12; //left and right end point of line defined by 1 + 2 
            double minx34, miny34, maxx34, maxy34; //left and right end point of line defined by 3 + 4 

            minx12 = _p1x; maxx12 = _p2x; miny12 = _p1y; maxy12 = _p2y;     //end points of line 1:2 
            // When the x values are equal, the first point is kept as the left end. This matters
            // for vertical lines, whose remembered y is then that point's y.
            if (_p1x <= _p2x)
            { minx12 = _p1x; maxx12 = _p2x; miny12 = _p1y; maxy12 = _p2y; }
            else
            { minx12 = _p2x; maxx12 = _p1x; miny12 = _p2y; maxy12 = _p1y; } //sorted by x 

            minx34 = _p3x; maxx34 = _p4x; miny34 = _p3y; maxy34 = _p4y;     //end points of line 3:4 
            if (_p3x <= _p4x)
            { minx34 = _p3x; maxx34 = _p4x; miny34 = _p3y; maxy34 = _p4y; }
            else
            { minx34 = _p4x; maxx34 = _p3x; miny34 = _p4y; maxy34 = _p3y; }  //sorted by x 

            // double.MinValue is used as the marker for "vertical, slope undefined". The checks
            // below compare against it exactly, so a computed slope must never equal it.
            double dm12 = 0; double dm34 = 0;                                 //incline (German: Steigung) of line 1:2 and 3:4 

            // The division only happens when the x span is strictly positive, so a zero-length
            // span cannot divide by zero. A degenerate segment (both points equal) is treated as
            // vertical.
            dm12 = (maxx12 - minx12) > 0 ? (maxy12 - miny12) / (maxx12 - minx12) : double.MinValue; // incline of line 1:2 
            dm34 = (maxx34 - minx34) > 0 ? (maxy34 - miny34) / (maxx34 - minx34) : double.MinValue;// incline of line 3:4 


            //Linie Parallel?
            double x = 0.0; //...                                         // x-Value of intersectionpoint 

            // Parallelism is an exact floating-point comparison. Nearly parallel lines pass
            // through and yield a very distant x. Two vertical lines share the marker, so they
            // are reported as parallel as well.
            if (dm12 - dm34 == 0)
            {
                _isParallel = true;
                // The returned point is still the default Point3d (0,0,0) here.
                return _intersectPt;
            }


            //calculate x-Point of Intersection 
            if (dm12 == double.MinValue)                                  // & line 1 is vertical 
                x = minx12;
            else if (dm34 == double.MinValue)                             // & line 2 is vertical 
                x = minx34;
            else                                                          //standard-case 
                x = (miny34 - miny12 + dm12 * minx12 - dm34 * minx34) / (dm12 - dm34); // y = x*m+n ... n = y-x*m or n = y-(x*m) 


            //calculating intersection point 
            if (dm12 == double.MinValue && dm34 == double.MinValue)
                _intersectPt = new Point3d(minx12, miny34, 0);             //if both lines are vertical 
            else if (dm12 == double.MinValue)
                _intersectPt = new Point3d(x, miny34 + ((x - minx34) * dm34), 0);
            else if (dm34 == double.MinValue)
                _intersectPt = new Point3d(x, miny12 + ((x - minx12) * dm12), 0);
            else
                _intersectPt = new Point3d(x, miny12 + ((x - minx12) * dm12), 0);


            // When stretching is allowed, _IsOnStretch stays false even if the point lies outside
            // both segments. The point is always returned, never withheld.
            if (!Stretch)
            {
                // The test is on x, inclusive at the ends. For a vertical segment, minx equals
                // maxx, so its y range is checked as well.
                double y = _intersectPt.Y;
                if (!((minx12 <= x && x <= maxx12) && (minx34 <= x && x <= maxx34))
                    || (dm12 == double.MinValue && (y < Math.Min(miny12, maxy12) || y > Math.Max(miny12, maxy12)))
                    || (dm34 == double.MinValue && (y < Math.Min(miny34, maxy34) || y > Math.Max(miny34, maxy34))))
                    _IsOnStretch = true;

            }

            return _intersectPt;
        }


        /// <summary> 
        /// The IntersectWith-Function does not always calculate the Intersection Points from two lines if they are very close together ... 
        /// so this here. 
        /// </summary>
        /// <param name="_p1">Startpunkt von Linie 1</param>
        /// <param name="_p2">Endpunkt von Linie 1</param>
        /// <param name="_p3">Startpunkt von Linie 2</param>
        /// <param name="_p4">Endpunkt von Linie 2</param>
        /// <param name="Stretch">Linien mittels imaginärer Erweiterung bis zum Schnittpunkt verlängern?</param>
        /// <param name="_isParallel">Liegen die Linien parallel?</param>
        /// <returns>Liefert Point3d.Origin, wenn die beiden Linien genau parallel liegen.</returns> 
        private static Point3d IntersSub(Point3d _p1, Point3d _p2, Point3d _p3, Point3d _p4, Boolean Stretch, out Boolean _isParallel, out Boolean _IsOnStretch)
        {
            return IntersSub(_p1.X, _p1.Y, _p2.X, _p2.Y, _p3.X, _p3.Y, _p4.X, _p4.Y, Stretch, out _isParallel, out _IsOnStretch);
        }


        /// <summary>
        /// The IntersectWith-Function does not always calculate the Intersection Points from two lines if they are very close together ... 
        /// so this here. 
        /// </summary>
        /// <param name="_p1">Startpunkt von Linie 1</param>
        /// <param name="_p2">Endpunkt von Linie 1</param>
        /// <param name="_p3">Startpunkt von Linie 2</param>
        /// <param name="_p4">Endpunkt von Linie 2</param>
        /// <param name="Stretch">Soll der Schnittpunkt auch auf der Linien-Verlängerung liegen oder nur in den begrenzten [..]-Werten?</param>
        /// <param name="_isParallel">Liegen die Linien parallel?</param>
        /// <returns>Liefert Point3d.Origin, wenn die beiden Linien genau parallel liegen.</returns> 
        private static Point3d IntersSub(Point2d _p1, Point2d _p2, Point2d _p3, Point2d _p4, Boolean Stretch, out Boolean _isParallel, out Boolean _IsOnStretch)
        {
            return IntersSub(_p1.X, _p1.Y, _p2.X, _p2.Y, _p3.X, _p3.Y, _p4.X, _p4.Y, Stretch, out _isParallel, out _IsOnStretch);
        }
        #endregion





        #region "BOUNDINGBOX"
        /// <summary>
        /// Wandelt die Extents3d in RECHTECK als Point3dCollection um.
        /// </summary>
        /// <param name="_exts"></param>
        /// <returns></returns>
        public static Point3dCollection dtAsRectang(this Extents3d _exts)
        {
            // The corners are added counter-clockwise from MinPoint: min, lower-right, max,
            // upper-left.
            Point3dCollection _Pts = new Point3dCollection();
            _Pts.Add(_exts.MinPoint);
            // Each synthesised corner takes the Z of the point whose Y it shares, so the four
            // points stay coplanar.
            _Pts.Add(new Point3d(_exts.MaxPoint.X, _exts.MinPoint.Y, _exts.MinPoint.Z));
            _Pts.Add(_exts.MaxPoint);
            _Pts.Add(new Point3d(_exts.MinPoint.X, _exts.MaxPoint.Y, _exts.MaxPoint.Z));

            return _Pts;
        }


        /// <summary>
        /// Wandelt die Extents2d in RECHTECK als Point3dCollection um.
        /// </summary>
        /// <param name="_exts"></param>
        /// <returns></returns>
        public static Point3dCollection dtAsRectang(this Extents2d _exts)
        {
            Point3dCollection _Pts = new Point3dCollection();
            _Pts.Add(_Point.dtToPoint3d(_exts.MinPoint));
            _Pts.Add(new Point3d(_exts.MaxPoint.X, _exts.MinPoint.Y, 0));
            _Pts.Add(_Point.dtToPoint3d(_exts.MaxPoint));
            _Pts.Add(new Point3d(_exts.MinPoint.X, _exts.MaxPoint.Y, 0));

            return _Pts;
        }
        #endregion
    }
}
