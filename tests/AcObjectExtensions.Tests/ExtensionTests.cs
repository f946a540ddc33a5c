using System;
using System.IO;
using AcObjectExtensions;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Xunit;

namespace AcObjectExtensions.Tests
{
    public class CircleTests
    {
        /// <summary>
        /// Z is 3 so that the surface test can see the path start at the circle's center, not on
        /// the XY plane.
        /// </summary>
        private readonly Circle _Circ = new Circle(new Point3d(1, 2, 3), new Vector3d(0, 0, 1), 0.5);

        [Fact]
        public void dtExtrudeAlongPath_PassesPathAndTaper()
        {
            Line _Path = new Line(new Point3d(1, 2, 3), new Point3d(1, 2, 9));
            Solid3d _Solid = _Circ.dtExtrudeAlongPath(_Path, 0.2);
            Assert.Same(_Circ, _Solid.Profile);
            Assert.Same(_Path, _Solid.Path);
            Assert.Equal(0.2, _Solid.Taper);
            // Without a taper argument the taper is 0.
            Assert.Equal(0, _Circ.dtExtrudeAlongPath(_Path).Taper);
        }

        [Fact]
        public void dtExtrude_PassesHeightAndTaper()
        {
            Solid3d _Solid = _Circ.dtExtrude(7, 0.1);
            Assert.Same(_Circ, _Solid.Profile);
            Assert.Equal((7.0, 0.1), (_Solid.Height, _Solid.Taper));
            Solid3d _Plain = _Circ.dtExtrude(7);
            Assert.Equal((7.0, 0.0), (_Plain.Height, _Plain.Taper));
        }

        [Fact]
        public void dtExtrudeAsSurface_SweepsAlongNormalAndDisposesRegionAndPath()
        {
            SweptSurface _Surf = _Circ.dtExtrudeAsSurface(4);
            Line _Path = (Line)_Surf.Path;
            // From the center along the normal (0,0,1) by the height 4: (1,2,3) to (1,2,7).
            Assert.Equal((new Point3d(1, 2, 3), new Point3d(1, 2, 7)), (_Path.StartPoint, _Path.EndPoint));
            Assert.Same(_Circ, ((Region)_Surf.Profile).Curve);
            Assert.True(_Surf.Profile.IsDisposed && _Path.IsDisposed);
        }
    }

    public class FieldsTests
    {
        private readonly Database _Db = Application.DocumentManager.MdiActiveDocument.Database;
        private readonly Transaction _Tr;

        public FieldsTests()
        {
            _Tr = _Db.TransactionManager.StartTransaction();
            // Runs before each test; the indexer overwrites, so setting the same key again does
            // not throw.
            _Db.CustomProperties["Zeichner"] = "Meier";
        }

        /// <summary>
        /// Adds before use: an object outside the database has no id and no Database for its field.
        /// </summary>
        private T Added<T>(T _Obj) where T : DBObject
        {
            _Tr.AddNewlyCreatedDBObject(_Obj, true);
            return _Obj;
        }

        [Fact]
        public void dtSetField_CustomDwgProperty_TextShowsProperty()
        {
            DBText _Text = Added(new DBText());
            MText _MText = Added(new MText());
            AttributeReference _Att = Added(new AttributeReference());
            _Text.dtSetField_CustomDwgProperty(_Tr, "Zeichner");
            _MText.dtSetField_CustomDwgProperty(_Tr, "Zeichner");
            _Att.dtSetField_CustomDwgProperty(_Tr, "Zeichner");
            Assert.Equal(("Meier", "Meier", "Meier"), (_Text.TextString, _MText.Contents, _Att.TextString));
        }

        [Fact]
        public void dtSetField_CustomDwgProperty_MissingPropertyGivesEmptyText()
        {
            DBText _Text = Added(new DBText { TextString = "alt" });
            _Text.dtSetField_CustomDwgProperty(_Tr, "Fehlt");
            Assert.Equal("", _Text.TextString);
        }

        [Fact]
        public void dtGetField_FindsTheFieldSet()
        {
            AttributeReference _Att = Added(new AttributeReference());
            _Att.dtSetField_CustomDwgProperty(_Tr, "Zeichner");
            Field _Field = (Field)_Att.dtGetField().Open(OpenMode.ForRead);
            Assert.Equal(@"%<\AcVar CustomDP.Zeichner>%", _Field.GetFieldCode());
        }

        [Fact]
        public void dtGetField_WithoutExtensionDictionaryGivesNull()
        {
            // An attribute that never had a field has no extension dictionary.
            Assert.Equal(ObjectId.Null, Added(new AttributeReference()).dtGetField());
        }

        [Fact]
        public void dtFindLinkedObjectId_FindsNestedPointer()
        {
            Circle _Circ = Added(new Circle(new Point3d(), new Vector3d(0, 0, 1), 1));
            Field _Field = new Field($@"%<\AcObjProp Object(%<\_ObjId {_Circ.ObjectId.OldIdPtr}>%).Area>%");
            Assert.Same(_Circ, _Field.dtFindLinkedObjectId().Open(OpenMode.ForRead));
        }

        [Fact]
        public void dtFindLinkedObjectId_PointerAtStartOrNone()
        {
            Circle _Circ = Added(new Circle(new Point3d(), new Vector3d(0, 0, 1), 1));
            // The _ObjId code may also open the field code; a code without one gives
            // ObjectId.Null.
            Assert.Equal(_Circ.ObjectId, new Field($@"%<\_ObjId {_Circ.ObjectId.OldIdPtr}>%").dtFindLinkedObjectId());
            Assert.Equal(ObjectId.Null, new Field(@"%<\AcVar CustomDP.Zeichner>%").dtFindLinkedObjectId());
            // 5000000000 is above int.MaxValue, so the number must not be read as 32-bit; the id
            // is only compared, never opened, so no object is needed.
            Assert.Equal(new IntPtr(5000000000), new Field(@"%<\_ObjId 5000000000>%").dtFindLinkedObjectId().OldIdPtr);
        }
    }

    public class MathTests
    {
        /// <summary>
        /// Lies at Z = 5 while the results have Z = 0: the intersection is taken in the XY plane.
        /// </summary>
        private readonly Line _Diagonal = new Line(new Point3d(0, 0, 5), new Point3d(4, 4, 5));

        [Fact]
        public void dtInters_CrossingLines()
        {
            Point3d _Pt = _Diagonal.dtInters(new Line(new Point3d(0, 4, 0), new Point3d(4, 0, 0)), false, out Boolean _Parallel, out Boolean _OnStretch);
            Assert.Equal(new Point3d(2, 2, 0), _Pt);
            Assert.False(_Parallel || _OnStretch);
        }

        [Fact]
        public void dtInters_ParallelExtensionAndVertical()
        {
            // Parallel: origin and the flag.
            Point3d _Pt = _Diagonal.dtInters(new Point3d(0, 1, 0), new Point3d(4, 5, 0), false, out Boolean _Parallel, out Boolean _OnStretch);
            Assert.Equal((new Point3d(0, 0, 0), true), (_Pt, _Parallel));

            // Crossing on the extension of line 2 only: flagged unless stretching is allowed.
            Point2d _A = new Point2d(0, 4), _B = new Point2d(1, 3);
            Assert.Equal(new Point3d(2, 2, 0), _Diagonal.dtInters(_A, _B, false, out _Parallel, out _OnStretch));
            Assert.True(_OnStretch);
            _Diagonal.dtInters(_A, _B, true, out _Parallel, out _OnStretch);
            Assert.False(_OnStretch);

            // A vertical line, either way round.
            Assert.Equal(new Point3d(3, 3, 0), 3.0.dtInters(-1, 3, 9, 0, 0, 4, 4, false));
            Assert.Equal(new Point3d(3, 3, 0), 0.0.dtInters(0, 4, 4, 3, -1, 3, 9, false));

            // Two vertical lines are parallel; a crossing beyond a vertical segment's ends is on its extension.
            Assert.Equal(new Point3d(0, 0, 0), 1.0.dtInters(0, 1, 5, 3, 0, 3, 5, false, out _Parallel, out _OnStretch));
            Assert.True(_Parallel);
            // The vertical segment ends at y = 1, below the crossing at (3,3).
            3.0.dtInters(-1, 3, 1, 0, 0, 4, 4, false, out _Parallel, out _OnStretch);
            Assert.True(_OnStretch);
        }

        [Fact]
        public void dtAsRectang_CornersInOrder()
        {
            Assert.Equal(new[] { new Point3d(1, 2, 0), new Point3d(5, 2, 0), new Point3d(5, 8, 0), new Point3d(1, 8, 0) },
                new Extents2d(new Point2d(1, 2), new Point2d(5, 8)).dtAsRectang());
            // With 3D extents the first two corners take the minimum Z and the last two the
            // maximum.
            Assert.Equal(new[] { new Point3d(1, 2, 3), new Point3d(5, 2, 3), new Point3d(5, 8, 9), new Point3d(1, 8, 9) },
                new Extents3d(new Point3d(1, 2, 3), new Point3d(5, 8, 9)).dtAsRectang());
        }

        [Fact]
        public void dtToUniformScaledMatrix_EqualScalesKeepsTranslation()
        {
            Matrix3d _Matrix = new Matrix3d(new double[] { 2, 0, 0, 5, 0, 3, 0, 6, 0, 0, 4, 7, 0, 0, 0, 1 }).dtToUniformScaledMatrix();
            Assert.Equal((1.0, 1.0, 1.0), (_Matrix[0, 0], _Matrix[1, 1], _Matrix[2, 2]));
            Assert.Equal((5.0, 6.0, 7.0, 1.0), (_Matrix[0, 3], _Matrix[1, 3], _Matrix[2, 3], _Matrix[3, 3]));

            // Rotated by 45 degrees about Z and scaled by 2 on X and 3 on Y.
            double _c = Math.Sqrt(0.5);
            // Each column is an axis: lengths 2 and 3 are scaled to 1 while the 45 degree rotation
            // stays, giving c, -c, c, c; compared with a tolerance for rounding.
            _Matrix = new Matrix3d(new double[] { 2 * _c, -3 * _c, 0, 0, 2 * _c, 3 * _c, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 }).dtToUniformScaledMatrix();
            Assert.Equal(new[] { _c, -_c, _c, _c }, new[] { _Matrix[0, 0], _Matrix[0, 1], _Matrix[1, 0], _Matrix[1, 1] }, (_a, _b) => Math.Abs(_a - _b) < 1e-12);
        }
    }

    public class ErrorHandlerTests
    {
        [Fact]
        public void PrintError_ShowsMessageOnCommandLine()
        {
            StringWriter _Out = new StringWriter();
            TextWriter _Console = Console.Out;
            Console.SetOut(_Out);
            try
            {
                AcMain.ErrorHandler.PrintError(new InvalidOperationException("kaputt"));
            }
            finally
            {
                Console.SetOut(_Console);
            }
            // A leading newline, then ABBRUCH: and the message, with no newline at the end.
            Assert.Equal("\nABBRUCH: kaputt", _Out.ToString());
        }
    }
}
