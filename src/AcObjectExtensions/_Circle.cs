using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace AcObjectExtensions
{
    /// <summary>
    /// Builds solids and surfaces from circles. Each method creates a temporary region and disposes
    /// it after use. The returned object is not in any database; the caller owns it.
    /// </summary>
    public static class _Circle
    {
        /// <summary>
        /// Extrudiert (3D Erstellen) den Kreis entlang des definierten Pfades.
        /// </summary>
        /// <param name="_circ">Muss Koplanar sein.</param>
        /// <param name="_Path"></param>
        /// <param name="_Verjüngungswinkel"></param>
        /// <returns></returns>
        public static Solid3d dtExtrudeAlongPath(this Circle _circ, Curve _Path, Double _Verjüngungswinkel)
        {
            // The region is only an input to the extrusion and is disposed right after. The solid
            // keeps its own geometry.
            Solid3d _Solid = new Solid3d();
            Region _Reg = _Region.dtConvertToRegion(_circ);
            // The taper angle is passed unchanged. The path must suit the circle's plane, as the
            // parameter note requires.
            try
            {
                _Solid.ExtrudeAlongPath(_Reg, _Path, _Verjüngungswinkel);
            }
            catch
            {
                // On failure the solid is not handed out, so it is disposed here.
                _Solid.Dispose();
                throw;
            }
            finally
            {
                _Reg.Dispose();
            }
            
            return _Solid;

        }


        /// <summary>
        /// Extrudiert (3D Erstellen) den Kreis entlang des definierten Pfades.
        /// </summary>
        /// <param name="_circ">Muss Koplanar sein.</param>
        /// <param name="_Path"></param>
        /// <returns></returns>
        public static Solid3d dtExtrudeAlongPath(this Circle _circ, Curve _Path)
        {
            // A taper angle of 0 gives a straight tube along the path.
            return dtExtrudeAlongPath(_circ, _Path, 0);
        }


        /// <summary>
        /// Extrudiert ( 3D erstellen) Kreis in die Normale Richtung.
        /// </summary>
        /// <param name="_circ"></param>
        /// <param name="_Length"></param>
        /// <param name="_Verjüngungswinkel"></param>
        /// <returns></returns>
        public static Solid3d dtExtrude(this Circle _circ, double _Length, double _Verjüngungswinkel)
        {
            Solid3d _Solid3d = new Solid3d();
            Region _Reg1 = _Region.dtConvertToRegion(_circ);
            // Extrudes along the circle's normal by _Length with the given taper.
            _Solid3d.Extrude(_Reg1, _Length, _Verjüngungswinkel);
            _Reg1.Dispose();

            return _Solid3d;
        }

        
        /// <summary>
        /// Extrudiert ( 3D erstellen) Kreis in die Normale Richtung.
        /// </summary>
        /// <param name="_circ"></param>
        /// <param name="_Length"></param>
        /// <returns></returns>
        public static Solid3d dtExtrude(this Circle _circ, double _Length)
        {
            return dtExtrude(_circ, _Length, 0);
        }


        /// <summary>
        /// Extrudiert den Circle in die Normale Richtung und liefert die SweptSurface.
        /// </summary>
        /// <param name="_circ"></param>
        /// <param name="_Length"></param>
        /// <returns></returns>
        public static SweptSurface dtExtrudeAsSurface(this Circle _circ, double _Length)
        {

            // create the SweptSurface object
            SweptSurface _SwSurf = new SweptSurface();
            Region _Reg = _Region.dtConvertToRegion(_circ);
            // The sweep path is a temporary line from the centre along the normal, with length
            // _Length. The normal's magnitude multiplies the length, so this relies on Normal
            // being a unit vector.
            Line _Line = new Line(_circ.Center, _circ.Center.Add(_circ.Normal.MultiplyBy(_Length)));

            // create a SweepOptions object
            _SwSurf.CreateSweptSurface(_Reg, _Line, new SweepOptions());

            // Region and path are disposed once the surface has been created. Neither is added to
            // a database.
            _Reg.Dispose();
            _Line.Dispose();

            return _SwSurf;
        }
    }
}
