// Stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.DatabaseServices and .Runtime), which cannot
// run here.
// Only the members that the project, its example and its tests call. Solids and surfaces record
// what they were built from; there is no solid modelling.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public readonly record struct Extents2d(Point2d MinPoint, Point2d MaxPoint);

    public readonly record struct Extents3d(Point3d MinPoint, Point3d MaxPoint);

    public enum OpenMode { ForRead, ForWrite }

    public enum FieldEvaluationOptions { Automatic }

    /// <summary>
    /// Id of an object in a database; its number alone finds the object again.
    /// </summary>
    public readonly record struct ObjectId(IntPtr OldIdPtr)
    {
        public static readonly ObjectId Null = new ObjectId();

        public bool IsNull => OldIdPtr == IntPtr.Zero;

        public DBObject Open(OpenMode _Mode)
        {
            if (!Database.Objects.TryGetValue(OldIdPtr, out DBObject _Obj))
                throw new Autodesk.AutoCAD.Runtime.Exception("No object with id " + OldIdPtr);
            return _Obj;
        }
    }

    public class Database
    {
        // Every database's objects, by id number, so that an id rebuilt from its number opens.
        internal static readonly Dictionary<IntPtr, DBObject> Objects = new Dictionary<IntPtr, DBObject>();

        public Dictionary<string, string> CustomProperties = new Dictionary<string, string>();

        public TransactionManager TransactionManager => new TransactionManager(this);

        /// <summary>
        /// Gives the object an id; an object already in a database keeps its own.
        /// </summary>
        public ObjectId AddDBObject(DBObject _Obj)
        {
            if (!_Obj.ObjectId.IsNull)
                return _Obj.ObjectId;
            _Obj.ObjectId = new ObjectId(new IntPtr(Objects.Count + 1));
            _Obj.Database = this;
            Objects.Add(_Obj.ObjectId.OldIdPtr, _Obj);
            return _Obj.ObjectId;
        }
    }

    public class TransactionManager
    {
        private readonly Database _Db;

        internal TransactionManager(Database _db) => _Db = _db;

        public Transaction StartTransaction() => new Transaction(_Db);
    }

    public class Transaction
    {
        private readonly Database _Db;

        internal Transaction(Database _db) => _Db = _db;

        /// <summary>
        /// Adds an object that is not yet in the database; this stands in for appending it to a
        /// block table record as well.
        /// </summary>
        public void AddNewlyCreatedDBObject(DBObject _Obj, bool _Add)
        {
            if (_Add)
                _Db.AddDBObject(_Obj);
        }
    }

    public class DBObject : IDisposable
    {
        public ObjectId ObjectId { get; internal set; }
        public Database Database { get; internal set; }
        public ObjectId ExtensionDictionary { get; private set; }
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Puts the field into the extension dictionary: ACAD_FIELD, entry TEXT.
        /// </summary>
        public ObjectId SetField(Field _Field)
        {
            if (ExtensionDictionary.IsNull)
                ExtensionDictionary = Database.AddDBObject(new DBDictionary());
            DBDictionary _ExtDict = (DBDictionary)ExtensionDictionary.Open(OpenMode.ForWrite);
            if (!_ExtDict.Contains("ACAD_FIELD"))
                _ExtDict.SetAt("ACAD_FIELD", new DBDictionary());
            _Field.Owner = this;
            return ((DBDictionary)_ExtDict.GetAt("ACAD_FIELD").Open(OpenMode.ForWrite)).SetAt("TEXT", _Field);
        }

        // Objects stay in memory, so closing has nothing to write back.
        public void Close() { }

        public void Dispose() => IsDisposed = true;
    }

    public class DBDictionary : DBObject
    {
        private readonly Dictionary<string, ObjectId> _Entries = new Dictionary<string, ObjectId>();

        public bool Contains(string _Key) => _Entries.ContainsKey(_Key);

        public ObjectId GetAt(string _Key) => _Entries[_Key];

        public ObjectId SetAt(string _Key, DBObject _Obj) => _Entries[_Key] = Database.AddDBObject(_Obj);
    }

    public class Field : DBObject
    {
        private readonly string _Code;

        internal DBObject Owner;

        public Field(string _code) => _Code = _code;

        public string GetFieldCode() => _Code;

        /// <summary>
        /// Evaluates %&lt;\AcVar CustomDP.NAME&gt;% into the owning text: the database's custom
        /// property NAME, or "" where it has none. Other codes are left as they are.
        /// </summary>
        public void Evaluate(int _Option, Database _Db)
        {
            Match _Match = Regex.Match(_Code, @"^%<\\AcVar CustomDP\.(.*)>%$");
            if (!_Match.Success)
                return;
            string _Value = _Db.CustomProperties.GetValueOrDefault(_Match.Groups[1].Value, "");
            if (Owner is DBText _Text)
                _Text.TextString = _Value;
            else if (Owner is MText _MText)
                _MText.Contents = _Value;
        }
    }

    public class Entity : DBObject
    {
    }

    public class Curve : Entity
    {
        public virtual bool Closed => false;
    }

    public class Circle : Curve
    {
        public Circle(Point3d _center, Vector3d _normal, double _radius)
        {
            Center = _center;
            Normal = _normal;
            Radius = _radius;
        }

        public Point3d Center { get; }
        public Vector3d Normal { get; }
        public double Radius { get; }
        public override bool Closed => true;
    }

    public class Line : Curve
    {
        public Line(Point3d _start, Point3d _end)
        {
            StartPoint = _start;
            EndPoint = _end;
        }

        public Point3d StartPoint { get; }
        public Point3d EndPoint { get; }
    }

    public class DBText : Entity
    {
        public string TextString { get; set; } = "";
    }

    public class AttributeReference : DBText
    {
    }

    public class MText : Entity
    {
        public string Contents { get; set; } = "";
    }

    public class DBObjectCollection : List<DBObject>
    {
    }

    /// <summary>
    /// A region bounded by one closed curve.
    /// </summary>
    public class Region : Entity
    {
        public Curve Curve { get; private set; }

        /// <summary>
        /// One region for each closed curve.
        /// </summary>
        public static DBObjectCollection CreateFromCurves(DBObjectCollection _Curves)
        {
            DBObjectCollection _Regions = new DBObjectCollection();
            foreach (DBObject _Obj in _Curves)
                if (_Obj is Curve _Curve && _Curve.Closed)
                    _Regions.Add(new Region { Curve = _Curve });
            return _Regions;
        }
    }

    /// <summary>
    /// Records the profile's curve, height or path and taper it was built from.
    /// </summary>
    public class Solid3d : Entity
    {
        public Curve Profile { get; private set; }
        public double Height { get; private set; }
        public Curve Path { get; private set; }
        public double Taper { get; private set; }

        public void Extrude(Region _Region, double _Height, double _Taper)
        {
            Profile = _Region.Curve;
            Height = _Height;
            Taper = _Taper;
        }

        public void ExtrudeAlongPath(Region _Region, Curve _Path, double _Taper)
        {
            Profile = _Region.Curve;
            Path = _Path;
            Taper = _Taper;
        }
    }

    public class SweepOptions
    {
    }

    /// <summary>
    /// Records the profile and path it was swept from.
    /// </summary>
    public class SweptSurface : Entity
    {
        public Entity Profile { get; private set; }
        public Entity Path { get; private set; }

        public void CreateSweptSurface(Entity _Profile, Entity _Path, SweepOptions _Options)
        {
            Profile = _Profile;
            Path = _Path;
        }
    }
}

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>
    /// What the stand-in throws where AutoCAD reports an error.
    /// </summary>
    public class Exception : System.Exception
    {
        public Exception(string _message) : base(_message) { }
    }
}
