using Autodesk.AutoCAD.Geometry;

namespace AcObjectExtensions
{
    /// <summary>
    /// Point helpers.
    /// </summary>
    public static class _Point
    {
        /// <summary>
        /// Wandelt den Point2d in einen Point3d mit Z = 0 um.
        /// </summary>
        /// <param name="_Pt"></param>
        /// <returns></returns>
        public static Point3d dtToPoint3d(this Point2d _Pt)
        {
            return new Point3d(_Pt.X, _Pt.Y, 0);
        }
    }
}
