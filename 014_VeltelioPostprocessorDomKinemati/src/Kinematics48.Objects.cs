/*
 * Defines the shape nodes of the kinematics model: a list of shapes, a static-element list derived
 * from it, and the shape itself, which holds a model file name, a colour, a bounding box and an
 * optional surface array. A list visits its shapes only when the visitor's VisitStart accepts it,
 * and cloning keeps each list's concrete type.
 */
using System.Drawing;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics48
{
    public class domShapeList : domArrayElementList<domShape, IKinematicsVisitor>
    {
        public override eContext Context
        {
            get { return eContext.Kinematics; }
        }

        /// <summary>
        /// Children and VisitEnd both run only when VisitStart returns true, so a visitor that
        /// declines a list also skips its VisitEnd.
        /// </summary>
        public override void Accept(IKinematicsVisitor a_visitor)
        {
            if (a_visitor.VisitStart(this))
            {
                foreach (domShape el in this)
                {
                    el.Accept(a_visitor);
                }
                a_visitor.VisitEnd(this);
            }
        }

        public override object Clone()
        {
            return domCloner.CloneArrayList<domShapeList, domShape>(this);
        }
    }

    public class domStaticElementList : domShapeList
    {
        /// <summary>
        /// Repeats the base body so that this is typed as domStaticElementList, which makes the
        /// calls bind to the visitor's static-element overloads instead of the plain shape-list
        /// ones.
        /// </summary>
        public override void Accept(IKinematicsVisitor a_visitor)
        {
            if (a_visitor.VisitStart(this))
            {
                foreach (domShape el in this)
                {
                    el.Accept(a_visitor);
                }
                a_visitor.VisitEnd(this);
            }
        }

        /// <summary>
        /// Passes its own type to the cloner so the copy stays a domStaticElementList rather than a
        /// plain domShapeList.
        /// </summary>
        public override object Clone()
        {
            return domCloner.CloneArrayList<domStaticElementList, domShape>(this);
        }
    }

    public class domShape : domArrayElement<domShapeList, IKinematicsVisitor>
    {
        private domSurface[] m_surfaces;
        private string m_fileName = string.Empty;
        private Color m_color = Color.White;
        private domBoundingBox m_boundingBox = new domBoundingBox();

        public domShape(string a_fileName, Color a_color)
        {
            FileName = a_fileName;
            Color = a_color;
            // Surfaces start out null, and Clone keeps a null array as null.
            m_surfaces = null;
        }

        public string FileName
        {
            get { return m_fileName; }
            internal set { m_fileName = value; }
        }

        public Color Color
        {
            get { return m_color; }
            internal set { m_color = value; }
        }

        public override void Accept(IKinematicsVisitor a_visitor)
        {
            a_visitor.Visit(this);
        }

        public override object Clone()
        {
            domShape res = base.Clone<domShape>();
            res.FileName = FileName.Clone() as string;
            res.Color    = Color;
            // Array Clone copies the array itself, but the copy refers to the same domSurface
            // elements.
            res.Surfaces = Surfaces == null ? null : Surfaces.Clone() as domSurface[];
            return res;
        }

        public override eContext Context
        {
            get { return eContext.Kinematics; }
        }

        public domBoundingBox BoundingBox
        {
            get { return m_boundingBox; }
        }

        public domSurface[] Surfaces
        {
            get { return m_surfaces; }
            set { m_surfaces = value; }
        }
    }
}
