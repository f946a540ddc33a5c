// The libraries' one short example: each job once, as a plug-in calls it, on the AutoCAD stand-in.
using System;
using AcObjectExtensions;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

Document _Doc = Application.DocumentManager.MdiActiveDocument;
Database _Db = _Doc.Database;
Transaction _Tr = _Db.TransactionManager.StartTransaction();

// _Circle
Circle _Circ = new Circle(new Point3d(1, 2, 0), new Vector3d(0, 0, 1), 0.5);
// The solid records what it was built from, and its profile is the circle itself, hence the cast.
Solid3d _Solid = _Circ.dtExtrude(10);
Console.WriteLine($"dtExtrude: height {_Solid.Height}, taper {_Solid.Taper}, radius {((Circle)_Solid.Profile).Radius}");
_Solid = _Circ.dtExtrude(10, 0.1);
Console.WriteLine($"dtExtrude with taper: height {_Solid.Height}, taper {_Solid.Taper}");
Line _Path = new Line(new Point3d(1, 2, 0), new Point3d(1, 2, 20));
_Solid = _Circ.dtExtrudeAlongPath(_Path);
Console.WriteLine($"dtExtrudeAlongPath: path to {((Line)_Solid.Path).EndPoint}, taper {_Solid.Taper}");
// The tests expect the path to run from the circle's center along its normal, here (1,2,0) to
// (1,2,5).
SweptSurface _Surf = _Circ.dtExtrudeAsSurface(5);
Console.WriteLine($"dtExtrudeAsSurface: path {((Line)_Surf.Path).StartPoint} to {((Line)_Surf.Path).EndPoint}");

// _Fields
_Db.CustomProperties["Projekt"] = "Halle 7";
DBText _Text = new DBText();
_Tr.AddNewlyCreatedDBObject(_Text, true);
_Text.dtSetField_CustomDwgProperty(_Tr, "Projekt");
Console.WriteLine($"dtSetField_CustomDwgProperty: text shows \"{_Text.TextString}\"");
AttributeReference _Att = new AttributeReference();
_Tr.AddNewlyCreatedDBObject(_Att, true);
_Att.dtSetField_CustomDwgProperty(_Tr, "Projekt");
ObjectId _FieldId = _Att.dtGetField();
Console.WriteLine($"dtGetField: {((Field)_FieldId.Open(OpenMode.ForRead)).GetFieldCode()}");
_Tr.AddNewlyCreatedDBObject(_Circ, true);
// The circle's id number goes into a nested _ObjId code; the static id table lets the rebuilt id
// open the same circle.
Field _Link = new Field($@"%<\AcObjProp Object(%<\_ObjId {(long)_Circ.ObjectId.OldIdPtr}>%).Area>%");
Circle _Linked = (Circle)_Link.dtFindLinkedObjectId().Open(OpenMode.ForRead);
Console.WriteLine($"dtFindLinkedObjectId: circle at {_Linked.Center}");

// _MATH
Line _L1 = new Line(new Point3d(0, 0, 0), new Point3d(4, 4, 0));
Point3d _Pt = _L1.dtInters(new Line(new Point3d(0, 4, 0), new Point3d(4, 0, 0)), false, out Boolean _Parallel, out Boolean _OnStretch);
Console.WriteLine($"dtInters crossing: {_Pt}, parallel {_Parallel}, on stretch {_OnStretch}");
// Parallel lines: the tests expect the origin and the parallel flag set.
_Pt = _L1.dtInters(new Line(new Point3d(0, 1, 0), new Point3d(4, 5, 0)), false, out _Parallel, out _OnStretch);
Console.WriteLine($"dtInters parallel: {_Pt}, parallel {_Parallel}, on stretch {_OnStretch}");
// Corners go min, (maxX, minY), max, (minX, maxY): here (0,0,0), (3,0,0), (3,2,0), (0,2,0).
Console.WriteLine("dtAsRectang: " + string.Join(", ", new Extents2d(new Point2d(0, 0), new Point2d(3, 2)).dtAsRectang()));

// _Matrix
Matrix3d _Matrix = new Matrix3d(new double[] { 2, 0, 0, 5, 0, 3, 0, 6, 0, 0, 4, 7, 0, 0, 0, 1 }).dtToUniformScaledMatrix();
// Row order puts scales 2, 3, 4 on the diagonal and translation 5, 6, 7 in the last column; the
// tests expect scales of 1 with the translation kept.
Console.WriteLine($"dtToUniformScaledMatrix: scales {_Matrix[0, 0]}, {_Matrix[1, 1]}, {_Matrix[2, 2]}, translation {_Matrix[0, 3]}, {_Matrix[1, 3]}, {_Matrix[2, 3]}");

// AcMain.ErrorHandler
try
{
    new Field(@"%<\AcObjProp Object(%<\_ObjId zwölf>%).Area>%").dtFindLinkedObjectId();
}
catch (Exception _Ex)
{
    AcMain.ErrorHandler.PrintError(_Ex);
    // PrintError starts with a newline but ends without one, so this closes the line.
    Console.WriteLine();
}
