using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace AcObjectExtensions
{
    /// <summary>
    /// Matrix helpers.
    /// </summary>
    public static class _Matrix
    {
        /// <summary>
        /// Liefert MAtrix zurück, bei der die Scale auf gleich gesetzt wurde.<br />
        /// Dies kann z.B. nötig werden, wenn auf Text in nichtproportionalen Blöcken oder der gleichen nichtproportionalne Kreisumrisse 
        /// oder Rundungen von Attributdefinitionen auf ihre Begrenzung reagieren sollen.
        /// </summary>
        /// <param name="_Matrix"></param>
        /// <returns></returns>
        public static Matrix3d dtToUniformScaledMatrix(this Matrix3d _Matrix)
        {
            // the vectors used to represent the new block coordinates system
            List<Vector3d> _Vects = new List<Vector3d>();

            // now normalize the vectors to represent a uniform scale
            // (don't update the translation)
            Vector3d _Vect;
            // The axes are columns 0 to 2. Row 3 and column 3 are copied unchanged below.
            for (int i = 0; i <= 2; i++)
            {
                _Vect = new Vector3d(_Matrix[ 0 , i ], _Matrix[ 1 , i ], _Matrix[ 2 , i ]);
                // Normalising a zero-length axis (zero scale on an axis) is left to GetNormal's own
                // behaviour.
                _Vects.Add( _Vect.GetNormal());
            }

            // form the transformation matrix
            double[] _elements = { _Vects[ 0 ].X, _Vects[ 1 ].X , _Vects[ 2 ].X , _Matrix[ 0 , 3 ],
			                     _Vects[ 0 ].Y, _Vects[ 1 ].Y  , _Vects[ 2 ].Y , _Matrix[ 1 , 3 ],
			                     _Vects[ 0 ].Z, _Vects[ 1 ].Z  , _Vects[ 2 ].Z , _Matrix[ 2 , 3 ],
			                     _Matrix[ 3 , 0 ], _Matrix[ 3 , 1 ], _Matrix[ 3 , 2 ], _Matrix[ 3 , 3 ]};
            // The constructor takes the 16 values row-major, matching the index order used above.
            return new Matrix3d(_elements);

        }

    }
}
