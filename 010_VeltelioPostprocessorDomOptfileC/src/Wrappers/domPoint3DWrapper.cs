/*
 * Exposes a 3D point through a getter and setter pair so a tree view or property grid can compare
 * and edit X, Y and Z individually; the wrapper stores no point, and every read goes back to the
 * getter.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
    /// <summary>
    /// Wraps domPoint3D for mainpulation within a tree view [and a property grid].
    /// </summary>
    [AllowMerge]
    public class domPoint3DWrapper : domWrapperBase
    {
        public domPoint3DWrapper(Func<Point3D> a_pointGetter, Action<Point3D> a_pointSetter)
        {
            PointGetter = a_pointGetter;
            PointSetter = a_pointSetter;
        }

        public Point3D Point
        {
            get { return PointGetter(); }
        }

        public Func<Point3D> PointGetter { get; protected set; }
        public Action<Point3D> PointSetter { get; protected set; }

        [Comparable, AllowMerge, System.ComponentModel.DisplayName("X")]
        public double X
        {
            get
            {
                return PointGetter().X;
            }
            set
            {
                // The point is rebuilt whole, with the other two coordinates read fresh through
                // the getter, so with the point at (1, 2, 3), setting X to 5 passes (5, 2, 3) to
                // the setter.
                PointSetter(new Point3D(value, Y, Z));
            }
        }

        [Comparable, AllowMerge, System.ComponentModel.DisplayName("Y")]
        public double Y
        {
            get
            {
                return PointGetter().Y;
            }
            set
            {
                PointSetter(new Point3D(X, value, Z));
            }
        }

        [Comparable, AllowMerge, System.ComponentModel.DisplayName("Z")]
        public double Z
        {
            get
            {
                return PointGetter().Z;
            }
            set
            {
                PointSetter(new Point3D(X, Y, value));
            }
        }
    }
}
