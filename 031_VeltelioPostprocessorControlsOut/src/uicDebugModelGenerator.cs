namespace Veltelio.Postprocessor.Controls.OutputView
{
	using System;
    using System.Linq;
	using System.Collections.Generic;
    using System.Drawing;

    using Veltelio.Postprocessor.Dom.Fundamental;
    using Veltelio.Postprocessor.Dom.Optfile;

    using Veltelio.Postprocessor.Controls.GeneralControls;
    using OpenGL = Tao.OpenGl.Gl;

    /// <summary>
    /// Генератор трёхмерных разверток.
    /// </summary>
    public class uicDebugModelGenerator : uicGeometryGenerator, IDebugGraphicalModelVisitor
    {
        #region Аttribute

        /// <summary>
        /// Builds one geometry element per move kind; consecutive moves of the same kind join into
        /// one line strip.
        /// </summary>
        private uicDebugGeometry m_geometry;

        /// <summary>
        /// Предыдущее перемещение.
        /// </summary>
        private domGraphMoveBase m_lastMove;

        /// <summary>
        /// Текущий список перемещений.
        /// </summary>
        private uicDebugGeometryElement m_currentMoveList;


        private List< domVector3D > m_endPoints = new List< domVector3D >();
        private List< domVector3D > m_arcCentrePoints = new List< domVector3D >();

        #endregion

        private uicDebugModelGenerator()
        {
        }

        #region Property
        /// <summary>
        /// Экземпляр.
        /// </summary>
        public static uicDebugModelGenerator Instance
        {
            // Each access creates a new generator, so per-build state such as end points and the
            // last move never leaks between models.
            get { return new uicDebugModelGenerator(); }
        }
        #endregion 
        #region Методы

        public uicDebugGeometry CreateModel( domDebugGraphicalModel a_model )
        {
            // Every element type used later is registered before the visit, because VisitEnd and
            // the move visits index m_geometry directly.
            m_geometry = new uicDebugGeometry();


            SetGeometryElement( new uicDebugGeometryElement( eDebugElementType.MoveLinear ) );
            m_geometry[ eDebugElementType.MoveLinear ].Color = Color.FromArgb( 0, 255, 0 );
            m_geometry[ eDebugElementType.MoveLinear ].DrawMode = ( int )OpenGL.GL_LINE_STRIP;

            SetGeometryElement( new uicDebugGeometryElement( eDebugElementType.MoveRapid ) );
            m_geometry[ eDebugElementType.MoveRapid ].Color = Color.Red;
            m_geometry[ eDebugElementType.MoveRapid ].DrawMode = (int)OpenGL.GL_LINE_STRIP;

            SetGeometryElement( new uicDebugGeometryElement( eDebugElementType.MoveCircular ) );
            m_geometry[ eDebugElementType.MoveCircular ].Color = Color.Orange;
            m_geometry[ eDebugElementType.MoveCircular ].DrawMode = (int)OpenGL.GL_LINE_STRIP;

            SetGeometryElement( new uicDebugGeometryElement( eDebugElementType.DotLineEnd ) );
            m_geometry[ eDebugElementType.DotLineEnd ].Color = Color.Red;
            m_geometry[ eDebugElementType.DotLineEnd ].DrawMode = ( int )OpenGL.GL_POINTS;

            SetGeometryElement( new uicDebugGeometryElement( eDebugElementType.DotCircleCenter ) );
            m_geometry[ eDebugElementType.DotCircleCenter ].Color = Color.Blue;
            m_geometry[ eDebugElementType.DotCircleCenter ].DrawMode = ( int )OpenGL.GL_POINTS;

            // The model's visit drives all move handling; axes and tool are added in its VisitEnd.
            a_model.Accept( this );
            return m_geometry;
        }


        /// <summary>
        /// Row-major 4x4 product: result[i*4+j] is the sum over k of m1[i*4+k]*m2[k*4+j], so both
        /// arrays must hold 16 values.
        /// </summary>
        private double[] MatrixMultiply( double[] a_matrix1, double[] a_matrix2 )
        {
            double[] result = new double[ 4 * 4 ];
            result.Initialize();

            for ( int i = 0; i <= 4 - 1; i++ )
            {
                for ( int j = 0; j <= 4 - 1; j++ )
                {
                    for ( int k = 0; k <= 4 - 1; k++ )
                    {
                        result[ i * 4 + j ] = result[ i * 4 + j ] + a_matrix1[ i * 4 + k ] * a_matrix2[ k * 4 + j ];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Проверка необходимости отрисовки новой последовательности.
        /// </summary>
        /// <param name="a_move">Новое перемещение.</param>
        /// <returns>Требуется ли отрисовка новой последовательности.</returns>
        private bool NewMoveSequence( domGraphMoveBase a_move )
        {
            // glEnd is issued here although no glBegin is shown; a new sequence starts on the
            // first move and whenever the move type changes.
            if ( m_lastMove == null )
            {
                OpenGL.glEnd();
                return true;
            }

            if ( m_lastMove.Type != a_move.Type )
            {
                OpenGL.glEnd();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Запуск отрисовки новой последовательности перемещений.
        /// </summary>
        /// <param name="a_move">Новое перемещение.</param>
        private void StartMoveSequence( domGraphMoveBase a_move )
        {
            // Сохраняем геометрию.
            if ( m_currentMoveList != null )
            {
                // The strip built so far is stored in the element of the previous move type before
                // the buffers are cleared.
                m_currentMoveList.SurfaceList.Add( new domSurface( m_vertexes.ToArray(), m_normals.ToArray(), m_indexes.ToArray() ) );
            }

            // Очищает массивы вершин
            Clear();

            // The new strip starts at the previous move's end point so strips of different types
            // stay connected on screen.
            if ( m_lastMove != null )
            {
                AppendMove( m_lastMove.EndPoint );
            }
        }
        #endregion

        #region IDebugGraphicalModelVisitor
        /// <summary>
        /// Метод, вызываемый для посетителя при посещении графической модели отладки в начале посещения.
        /// </summary>
        /// <param name="a_obj">Графическая модель отладки.</param>
        public bool VisitStart( domDebugGraphicalModel a_obj )
        {
            return true;
        }

        /// <summary>
        /// Метод, вызываемый для посетителя при посещении графической модели отладки в конце посещения.
        /// </summary>
        /// <param name="a_obj">Графическая модель отладки.</param>
        public void VisitEnd( domDebugGraphicalModel a_obj )
        {
            // Оси
            float axesRadius = 0.25f * ( float )a_obj.BoundingBox.Radius;
            // Clears buffers left by move processing so the axes start from empty vertex lists.
            Clear();

            uicDebugGeometryElement axesPrimitive = new uicDebugGeometryElement( eDebugElementType.Axes );
            axesPrimitive.Color = Color.White;
            axesPrimitive.DrawMode = ( int )OpenGL.GL_LINE_STRIP;

            List< domVector3D > lineList = LinearArrow( new Point3D( 0, 0, 0 ), new Point3D( 1, 0, 0 ), axesRadius );
            axesPrimitive.SurfaceList.Add( new domSurface( lineList.ToArray(), GetDefaultIndexList( lineList ) ) );

            lineList = LinearArrow( new Point3D( 0, 0, 0 ), new Point3D( 0, 1, 0 ), axesRadius );
            axesPrimitive.SurfaceList.Add( new domSurface( lineList.ToArray(), GetDefaultIndexList( lineList ) ) );

            lineList = LinearArrow( new Point3D( 0, 0, 0 ), new Point3D( 0, 0, 1 ), axesRadius );
            axesPrimitive.SurfaceList.Add( new domSurface( lineList.ToArray(), GetDefaultIndexList( lineList ) ) );

            SetGeometryElement( axesPrimitive );
            Clear();

            // Инструмент
            if ( a_obj.Moves.Count > 0 )
            {
                uicDebugGeometryElement toolPrimitive = new uicDebugGeometryElement( eDebugElementType.Tool );
                toolPrimitive.Color = Color.Yellow;
                toolPrimitive.DrawMode = ( int )OpenGL.GL_LINES;

                domVector3D linePoint = a_obj.Moves[ 0 ].EndPoint;
                CylinderWired( linePoint.X, linePoint.Y, linePoint.Z, axesRadius / 10, axesRadius );
                // The cylinder is expected in m_surfaces[0] after CylinderWired, so the earlier
                // Clear must have emptied m_surfaces.
                toolPrimitive.SurfaceList.Add( m_surfaces[ 0 ] );

                SetGeometryElement( toolPrimitive );
            }
        }

        private uint[] GetDefaultIndexList( List< domVector3D > a_vertexList )
        {
            List< uint > res= new List< uint >(  );
            // Indices count up from zero, one per vertex, e.g. three points give 0, 1, 2.
            a_vertexList.ForEach(o=>res.Add(( uint )res.Count));
            return res.ToArray();
        }
        private void SetGeometryElement( uicDebugGeometryElement a_element )
        {
            // Setting an element of an existing type replaces it instead of adding a second one.
            m_geometry[ a_element.Type ] = a_element;
        }

        /// <summary>
        /// Окончание перемещения.
        /// </summary>
        /// <param name="a_obj">Перемещение.</param>
        public void EndMove( domGraphMoveBase a_obj )
        {
            // The last move is needed by the next move to detect a type change and by arcs as
            // their start point.
            m_lastMove = a_obj;
            m_endPoints.Add( a_obj.EndPoint );
        }
        /// <summary>
        /// Метод, вызываемый для посетителя при посещении группы перемещений в начале посещения.
        /// </summary>
        /// <param name="a_obj">Группа перемещений.</param>
        public bool VisitStart( domGraphMoveList a_obj )
        {
            // Empty move lists are skipped entirely, including VisitEnd's point markers.
            return a_obj.Count > 0;
        }

        /// <summary>
        /// Метод, вызываемый для посетителя при посещении группы перемещений в конце посещения.
        /// </summary>
        /// <param name="a_obj">Группа перемещений.</param>
        public void VisitEnd( domGraphMoveList a_obj )
        {
            // Currently drawing long line - draw it!
            if ( m_currentMoveList != null )
            {
                // The last open strip is never closed by a type change, so it is flushed here.
                m_currentMoveList.SurfaceList.Add( new domSurface( m_vertexes.ToArray(), m_normals.ToArray(), m_indexes.ToArray() ) );
            }          

            // Все линеяные перемещения
            Clear();

            // End points and arc midpoints are emitted as point clouds, each as one surface.
            m_endPoints.ForEach( o => AppendMove( o ) );
            m_geometry[ eDebugElementType.DotLineEnd ].SurfaceList.Add( new domSurface( m_vertexes.ToArray(), m_normals.ToArray(), m_indexes.ToArray() ) );

            // Все дуги
            Clear();
            m_arcCentrePoints.ForEach( o => AppendMove( o ) );
            m_geometry[ eDebugElementType.DotCircleCenter ].SurfaceList.Add( new domSurface( m_vertexes.ToArray(), m_normals.ToArray(), m_indexes.ToArray() ) );
            }

        /// <summary>
        /// Метод, вызываемый для посетителя при посещении линейного перемещения в начале посещения.
        /// </summary>
        /// <param name="a_obj">Линейное перемещение.</param>
        public bool VisitStart( domGraphMoveLinear a_obj )
        {
            // Текущий объект отличается от прежнего - стоит рисовать новый.
            if ( NewMoveSequence( a_obj ) )
            {
                StartMoveSequence( a_obj );
                m_currentMoveList = m_geometry[ eDebugElementType.MoveLinear ];
            }

            // Each linear or rapid move adds only its end point; the start comes from the previous
            // point in the strip.
            AppendMove( a_obj.EndPoint );
            return true;
        }

        private void AppendMove( domVector3D a_point )
        {
            // Moves carry no meaningful normal, so a zero normal is stored for each point.
            AppendPoint( a_point.X, a_point.Y, a_point.Z, new domVector3D( 0, 0, 0 ) );
        }

        /// <summary>
        /// Метод, вызываемый для посетителя при посещении линейного перемещения в конце посещения.
        /// </summary>
        /// <param name="a_obj">Линейное перемещение.</param>
        public void VisitEnd( domGraphMoveLinear a_obj )
        {
            EndMove( a_obj );
        }

        /// <summary>
        /// Метод, вызываемый для посетителя при посещении быстрого перемещения в начале посещения.
        /// </summary>
        /// <param name="a_obj">Быстрое перемещение.</param>
        public bool VisitStart( domGraphMoveRapid a_obj )
        {
            // Текущий объект отличается от прежнего - стоит рисовать новый.
            if ( NewMoveSequence( a_obj ) )
            {
                StartMoveSequence( a_obj );

                m_currentMoveList = m_geometry[ eDebugElementType.MoveRapid ];
            }

            AppendMove( a_obj.EndPoint );
            return true;
        }

        /// <summary>
        /// Метод, вызываемый для посетителя при посещении быстрого перемещения в конце посещения.
        /// </summary>
        /// <param name="a_obj">Быстрое перемещение.</param>
        public void VisitEnd( domGraphMoveRapid a_obj )
        {
           EndMove( a_obj );
        }

        /// <summary>
        /// Метод, вызываемый для посетителя при посещении кругового перемещения в начале посещения.
        /// </summary>
        /// <param name="a_obj">Круговое перемещение.</param>
        public bool VisitStart( domGraphMoveCircular a_obj )
        {
            // Текущий объект отличается от прежнего - стоит рисовать новый.
            if ( NewMoveSequence( a_obj ) )
            {
                StartMoveSequence( a_obj );
                m_currentMoveList = m_geometry[ eDebugElementType.MoveCircular ];
            }

            // Arcs are approximated by points every 0.1 radians from the start direction.
            foreach ( domVector3D point in this.GetCirclePoints( a_obj ) )
            {
                AppendMove( point );
            }

            return true;
        }

        /// <summary>
        /// Метод, вызываемый для посетителя при посещении кругового перемещения в конце посещения.
        /// </summary>
        /// <param name="a_obj">Круговое перемещение.</param>
        public void VisitEnd( domGraphMoveCircular a_obj )
        {
            EndMove( a_obj );
        }

        /// <summary>
        /// Метод, вызываемый для посетителя при посещении.
        /// </summary>
        /// <param name="a_obj">Объект.</param>
        public void Visit( domSurface a_obj )
        {
        }
        #endregion

        private IEnumerable<domVector3D> GetCirclePoints( domGraphMoveCircular a_move )
        {
            // Needs a preceding move; m_lastMove is null for an arc that is the first move, so only its end point is drawn.
            if ( m_lastMove == null )
            {
                yield return a_move.EndPoint;
                yield break;
            }
            domVector3D difStartPoint = m_lastMove.EndPoint - a_move.Centre;
            domVector3D difEndPoint = a_move.EndPoint - a_move.Centre;

            // Acos gives 0 to pi; the turn about the normal decides whether the sweep is the
            // long way round or a full circle.
            double cosAngle = Math.Max( -1.0, Math.Min( 1.0, difStartPoint.ScalarMultiply( difEndPoint ) /( difStartPoint.Length * difEndPoint.Length ) ) );
            double endAngle = Math.Acos( cosAngle );
            double turn = a_move.VectorNormal.X * ( difStartPoint.Y * difEndPoint.Z - difStartPoint.Z * difEndPoint.Y )
                        + a_move.VectorNormal.Y * ( difStartPoint.Z * difEndPoint.X - difStartPoint.X * difEndPoint.Z )
                        + a_move.VectorNormal.Z * ( difStartPoint.X * difEndPoint.Y - difStartPoint.Y * difEndPoint.X );
            if ( turn <= 0 )
            {
                endAngle = 2 * Math.PI - endAngle;
            }



            // The midpoint of the arc, rotated by half the sweep, is kept for the circle-centre
            // markers.
            domVector3D arcCentrePoint = TransformVector( difStartPoint, GetRotationMatrix( a_move.VectorNormal, a_move.Centre, endAngle / 2 ) );

            m_arcCentrePoints.Add( arcCentrePoint );
            double angle = 0;
            double dAngle = 0.1;

            // The last step may overshoot the end angle by up to 0.1 radians; a sweep of 0.25
            // yields points at 0.1, 0.2 and 0.3.
            while ( endAngle > angle )
            {
                angle += dAngle;
                yield return TransformVector( difStartPoint, GetRotationMatrix( a_move.VectorNormal, a_move.Centre, angle ) );
            }
        }

        /// <summary>
        /// Axis-angle rotation about a_normal with the centre as translation row; a_normal must be
        /// unit length for a pure rotation.
        /// </summary>
        private float[,] GetRotationMatrix( domVector3D a_normal, domVector3D a_centre, double a_angle )
        {
            float[,] RotPoint = new float[ 4, 4 ];
            RotPoint.Initialize();

            float c = ( float )Math.Cos( a_angle );
            float mc = 1 - c;
            float A1mC = a_normal.X * mc;
            float B1mC = a_normal.Y * mc;
            float C1mC = a_normal.Z * mc;
            float s = ( float )Math.Sin( a_angle );
            float As = a_normal.X * s;
            float Bs = a_normal.Y * s;
            float Cs = a_normal.Z * s;


            RotPoint[ 0, 0 ] = A1mC * a_normal.X + c;
            RotPoint[ 0, 1 ] = A1mC * a_normal.Y + Cs;
            RotPoint[ 0, 2 ] = A1mC * a_normal.Z - Bs;
            RotPoint[ 0, 3 ] = 0;
            RotPoint[ 1, 0 ] = B1mC * a_normal.X - Cs;
            RotPoint[ 1, 1 ] = B1mC * a_normal.Y + c;
            RotPoint[ 1, 2 ] = B1mC * a_normal.Z + As;
            RotPoint[ 1, 3 ] = 0;
            RotPoint[ 2, 0 ] = C1mC * a_normal.X + Bs;
            RotPoint[ 2, 1 ] = C1mC * a_normal.Y - As;
            RotPoint[ 2, 2 ] = C1mC * a_normal.Z + c;
            RotPoint[ 2, 3 ] = 0;
            RotPoint[ 3, 0 ] = a_centre.X;
            RotPoint[ 3, 1 ] = a_centre.Y;
            RotPoint[ 3, 2 ] = a_centre.Z;
            RotPoint[ 3, 3 ] = 1;
            return RotPoint;
        }

        /// <summary>
        /// Treats the source as a row vector times the matrix, so row 3 adds the translation.
        /// </summary>
        public domVector3D TransformVector( domVector3D a_source, float[,] a_matrix )
        {
            return new domVector3D(
            a_matrix[ 0, 0 ] * a_source.X +
            a_matrix[ 1, 0 ] * a_source.Y +
            a_matrix[ 2, 0 ] * a_source.Z +
            a_matrix[ 3, 0 ],
            a_matrix[ 0, 1 ] * a_source.X +
            a_matrix[ 1, 1 ] * a_source.Y +
            a_matrix[ 2, 1 ] * a_source.Z +
            a_matrix[ 3, 1 ],
            a_matrix[ 0, 2 ] * a_source.X +
            a_matrix[ 1, 2 ] * a_source.Y +
            a_matrix[ 2, 2 ] * a_source.Z +
            a_matrix[ 3, 2 ] );
        }

    }
}
