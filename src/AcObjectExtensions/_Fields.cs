using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace AcObjectExtensions
{
    /// <summary>
    /// Creates custom-drawing-property fields on texts and attributes, and reads field links.
    /// </summary>
    public static class _Fields
    {
        /// <summary>
        /// Name of the extension-dictionary entry that holds an object's fields, and the key of its
        /// text field.
        /// </summary>
        private const string fldDictName = "ACAD_FIELD";
        private const string fldEntryName = "TEXT";

        /// <summary>
        /// Dies ist der logische Pfad zum benutzerdefinierten Dokumentattribut in einer Datenbank,
        /// in die ihre Blockreferenz zusammengefasst ist. Wenn die Datenbank nicht das benutzer-
        /// definierte Attribut enthält, wird das Feld als leerer String ausgewertet.<br />
        /// ReplacementString für _PropertyName.Replace("#PROPERTYNAME#".
        /// </summary>
        public const string _CustomDwgProperty = @"%<\AcVar CustomDP.#PROPERTYNAME#>%";

        
        /// <summary>
        /// Erzeug einen Feld, das die Standard Zeichnungseigenschaft "PROPERTYNAME" holt.
        /// </summary>
        /// <param name="_att"></param>
        /// <param name="_PropertyName"></param>
        public static void dtSetField_CustomDwgProperty(this AttributeReference _att, Transaction _tr, string _PropertyName)
        {
            // The property name is inserted unescaped. Characters that are special in field codes
            // end up in the code as they are.
            string _strFieldCode = _CustomDwgProperty.Replace("#PROPERTYNAME#", _PropertyName);
            Field _ObjField = new Field(_strFieldCode);

            // Ordering rule: the field is attached to the owner before the transaction registers
            // it, and evaluation happens last, using the attribute's database to resolve the
            // property.
            _att.SetField(_ObjField);
            _tr.AddNewlyCreatedDBObject(_ObjField, true);

            _ObjField.Evaluate((int)FieldEvaluationOptions.Automatic, _att.Database);
        }


        /// <summary>
        /// Erzeug einen Feld, das die Standard Zeichnungseigenschaft "PROPERTYNAME" holt.
        /// </summary>
        /// <param name="_att"></param>
        /// <param name="_PropertyName"></param>
        public static void dtSetField_CustomDwgProperty(this DBText _att, Transaction _tr, string _PropertyName)
        {
            string _strFieldCode = _CustomDwgProperty.Replace("#PROPERTYNAME#", _PropertyName);
            Field _ObjField = new Field(_strFieldCode);

            _att.SetField(_ObjField);
            _tr.AddNewlyCreatedDBObject(_ObjField, true);

            _ObjField.Evaluate((int)FieldEvaluationOptions.Automatic, _att.Database);
        }


        /// <summary>
        /// Erzeug einen Feld, das die Standard Zeichnungseigenschaft "PROPERTYNAME" holt.
        /// </summary>
        /// <param name="_att"></param>
        /// <param name="_PropertyName"></param>
        public static void dtSetField_CustomDwgProperty(this MText _att, Transaction _tr, string _PropertyName)
        {
            string _strFieldCode = _CustomDwgProperty.Replace("#PROPERTYNAME#", _PropertyName);
            Field _ObjField = new Field(_strFieldCode);

            _att.SetField(_ObjField);
            _tr.AddNewlyCreatedDBObject(_ObjField, true);

            _ObjField.Evaluate((int)FieldEvaluationOptions.Automatic, _att.Database);
        }
        

        /// <summary>
        /// Versucht ein Field zu holen, dass ein Feld reprääsentiert.<br />
        /// Liefert ObjectId.Null wenn es nicht gefunden wird.
        /// </summary>
        /// <param name="_att"></param>
        /// <returns></returns>
        public static ObjectId dtGetField(this AttributeReference _att)
        {
            ObjectId _fldId = ObjectId.Null;

            // An object without an extension dictionary has no field, so ObjectId.Null is returned
            // without opening anything.
            if (_att.ExtensionDictionary.IsNull)
                return _fldId;

            // Open the extension dictionary
            DBDictionary _Extdict = (DBDictionary)_att.ExtensionDictionary.Open(OpenMode.ForRead);

            // Does it have a field dictionary ?
            if (_Extdict.Contains(fldDictName) == true)
            {
                // Open the field dictionary
                ObjectId _fldDictId = _Extdict.GetAt(fldDictName);
                if (_fldDictId != ObjectId.Null)
                {
                    DBDictionary _fldDict = (DBDictionary)_fldDictId.Open(OpenMode.ForRead);

                    if (_fldDict.Contains(fldEntryName) == true)
                    {
                        ObjectId _fldEntryId = _fldDict.GetAt(fldEntryName);
                        if (_fldEntryId != ObjectId.Null)
                        {
                            _fldId = _fldEntryId;
                        }
                    }

                    _fldDict.Close();
                    _fldDict.Dispose();
                }
            }

            // clean up
            _Extdict.Close();
            _Extdict.Dispose();

            return _fldId;
        }
        

        /// <summary>
        /// Returns the pointer size of the running process in bits, 32 or 64.
        /// </summary>
        private static int GetDllArchitecture()
        {
            // ids are pointers, so they follow the process
            return IntPtr.Size * 8;
        }
        

        /// <summary>
        /// Extracts the object id embedded in a field code of the form %&lt;\_ObjId n&gt;% by
        /// turning the number n back into an ObjectId. Returns ObjectId.Null when no such code is
        /// found.
        /// </summary>
        public static ObjectId dtFindLinkedObjectId(this Field _Field)
        {
            ObjectId _LinkedId = ObjectId.Null;

            // get the field code
            string _FieldCode = _Field.GetFieldCode();

            // look for the pointer
            int _PtrIndex = _FieldCode.IndexOf(@"%<\_ObjId ");

            // IndexOf returns -1 when there is no match.
            if (_PtrIndex >= 0)
            {
                // the ID comes after the prefix
                int _PrefixIndex = _PtrIndex + @"%<\_ObjId ".Length;
                // Everything after the prefix is kept; the text up to the first ">%" is the
                // numeric id.
                string _fieldIdStr = _FieldCode.Substring(_PrefixIndex);

                // chop off the ">%"
                int _EndIndex = _fieldIdStr.IndexOf(">%");
                string _trimmedFieldIdStr = _fieldIdStr.Remove(_EndIndex);

                IntPtr _IntPtr;
                if (GetDllArchitecture() == 64)
                {
                    _IntPtr = new IntPtr(Convert.ToInt64(_trimmedFieldIdStr));
                }
                else
                {
                    // Convert.ToInt32 throws if the text is not a decimal number within Int32
                    // range.
                    _IntPtr = new IntPtr(Convert.ToInt32(_trimmedFieldIdStr));
                }

                _LinkedId = new ObjectId(_IntPtr);
            }

            return _LinkedId;
        }
    }
}
