// Stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.Geometry), which cannot run here.
// Plain value math, only the members that the project, its example and its tests call.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Geometry
{
    public readonly record struct Point2d(double X, double Y);

    public readonly record struct Point3d(double X, double Y, double Z)
    {
        public Point3d Add(Vector3d _Vect) => new Point3d(X + _Vect.X, Y + _Vect.Y, Z + _Vect.Z);
    }

    public readonly record struct Vector3d(double X, double Y, double Z)
    {
        public Vector3d MultiplyBy(double _Factor) => new Vector3d(X * _Factor, Y * _Factor, Z * _Factor);

        public Vector3d GetNormal() => MultiplyBy(1 / Math.Sqrt(X * X + Y * Y + Z * Z));
    }

    /// <summary>
    /// 4x4 matrix, built from 16 values in row order.
    /// </summary>
    public readonly struct Matrix3d
    {
        private readonly double[] _Elements;

        public Matrix3d(double[] _elements) => _Elements = (double[])_elements.Clone();

        public double this[int _Row, int _Col] => _Elements[_Row * 4 + _Col];
    }

    public class Point3dCollection : List<Point3d>
    {
    }
}
