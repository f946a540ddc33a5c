/*
 * Reports a caught exception by writing its message, prefixed with an abort marker, to the command
 * line of the currently active AutoCAD document.
 */
using System;
//Autodesk & .NET
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;


namespace AcMain
{
    internal static class ErrorHandler
    {
        public static void PrintError(System.Exception _error)
        {
            Document _ACTIVEDOC = Application.DocumentManager.MdiActiveDocument;
            Editor _Ed = _ACTIVEDOC.Editor;

            // The leading newline starts the message on its own command-line row.
            _Ed.WriteMessage("\nABBRUCH: " + _error.Message);
        }
    }
}
