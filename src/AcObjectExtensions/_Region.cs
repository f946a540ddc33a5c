using Autodesk.AutoCAD.DatabaseServices;

namespace AcObjectExtensions
{
    /// <summary>
    /// Region helpers.
    /// </summary>
    public static class _Region
    {
        /// <summary>
        /// Wandelt den Kreis in eine Region um. Die Region ist in keiner Datenbank; der Aufrufer muss sie entsorgen.
        /// </summary>
        /// <param name="_circ"></param>
        /// <returns></returns>
        public static Region dtConvertToRegion(this Circle _circ)
        {
            DBObjectCollection _Curves = new DBObjectCollection();
            _Curves.Add(_circ);
            // A circle is one closed curve, so exactly one region comes back.
            return (Region)Region.CreateFromCurves(_Curves)[0];
        }
    }
}
