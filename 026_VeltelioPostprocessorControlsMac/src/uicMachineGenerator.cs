/*
 * Builds simple faceted shapes for a machine-tool preview from a kinematics description and adds
 * them to a uicGeometry. Init must run first. It copies the table and head attach points, the unit
 * head direction, and the rotary axes of the axis chain into fields, then derives the scale
 * m_size. The Build* methods read those fields and choose shape builders by the angle between a
 * rotary direction and either Z or the head direction. They set m_matrix before each shape call
 * and add the returned elements in order. Each shape builder frames its faces with
 * BeginShape/BeginSurface and EndSurface/EndShape. BuildAxes separately refills the geometry's
 * axis arrows and axis centres.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using _Dom = Veltelio.Postprocessor.Dom;
using _Point3D = Veltelio.Postprocessor.Dom.Fundamental.Point3D;
using _GeneralControls = Veltelio.Postprocessor.Controls.GeneralControls;
using _Dom_Kinematics = Veltelio.Postprocessor.Dom.Kinematics;

namespace Veltelio.Postprocessor.Controls.MachineView
{
    /// <summary>Generator of geometry based on kinematics</summary>
    internal class uicMachineGenerator : _GeneralControls.uicGeometryGenerator
    {
        /// <summary>
        /// Used only as a multiplier of m_size for table and nutated-table dimensions, e.g. m_size
        /// 100 gives a 400 by 400 Table. The slot loop in Table does not read it; that loop has its
        /// own fixed count of nine strips.
        /// </summary>
        const int m_nTableSlots = 4;

        /// <summary>
        /// Table attach point origin, set by Init. The flat table and the rotated and nutated
        /// tables are placed from it.
        /// </summary>
        protected _Dom.Fundamental.domVector3D m_tableOrigin;
        /// <summary>
        /// Head attach point origin, set by Init. It places the spindle shapes, and its distance to
        /// a rotary origin sets the holder height passed to SpindleHolderNutated.
        /// </summary>
        protected _Dom.Fundamental.domVector3D m_headOrigin;
        /// <summary>
        /// Unit head direction from Init. The head builders take its dot product with a rotary
        /// direction to choose a nutated head or a rotary/spherical head.
        /// </summary>
        protected _Dom.Fundamental.domVector3D m_headDirection;
        /// <summary>
        /// Unit direction of the first rotary axis met in the axis chain. Most table and head
        /// branches test its angle to Z or to the head direction.
        /// </summary>
        protected _Dom.Fundamental.domVector3D m_firstRotaryDirection;
        /// <summary>
        /// Origin of the first rotary axis. Rotated table bases, cradles and head parts tied to
        /// that axis are placed here.
        /// </summary>
        protected _Dom.Fundamental.domVector3D m_firstRotaryOrigin;
        /// <summary>
        /// Unit direction of the last rotary axis after the first one in the chain. With exactly
        /// two rotaries it is the second; with three it is the third. With one rotary Init leaves
        /// it unchanged.
        /// </summary>
        protected _Dom.Fundamental.domVector3D m_secondRotaryDirection;
        /// <summary>
        /// Origin of the same rotary axis as m_secondRotaryDirection. It is also the far end of the
        /// spindle holder height in the head/head and table/head builds.
        /// </summary>
        protected _Dom.Fundamental.domVector3D m_secondRotaryOrigin;

        /// <summary>
        /// Scale shared by every generated shape: the table-to-head distance, floored at 100. Init
        /// writes it, and all Build* methods read it.
        /// </summary>
        private float m_size;

        /// <summary>Default constructor</summary>
        public uicMachineGenerator()
        {
        }

        /// <summary>Creates a default table</summary>
        /// <param name="a_width">Width of the table</param>
        /// <param name="a_length">Length of the table</param>
        /// <return>Geometry element created</return>
        public _Dom_Kinematics.domGeometryElement Table(float a_width, float a_length)
        {
            // The table is modelled about the local origin; every coordinate below is an offset
            // from these three zero constants.
            const float cx = 0f;
            const float cy = 0f;
            const float cz = 0f;

            float szx = a_width;
            float szy = a_length;
            // The slab is a tenth of the shorter side thick. For 400 by 400, szz is 40, so the top
            // is at z 0, the underside at z -40, and the grooves are szz/2 = 20 deep.
            float szz = 0.1f * Math.Min(szx, szy);
            // All Append*, Box, Cylinder and cone calls of one shape lie between these two calls
            // and the EndSurface/EndShape pair at the end of the method. The same bracketing is
            // used by every shape builder here.
            BeginShape();
            // The two quads that follow close the slab at y = -szy/2 (normal -y) and y = +szy/2
            // (normal +y), spanning the full width and the full slab height.
            BeginSurface();

            // bottom
            AppendQuad(cx - szx / 2, cy - szy / 2, cz - szz,
                cx + szx / 2, cy - szy / 2, cz - szz,
                cx + szx / 2, cy - szy / 2, cz,
                cx - szx / 2, cy - szy / 2, cz,
                0, -1, 0);

            // top
            AppendQuad(cx - szx / 2, cy + szy / 2, cz,
                cx + szx / 2, cy + szy / 2, cz,
                cx + szx / 2, cy + szy / 2, cz - szz,
                cx - szx / 2, cy + szy / 2, cz - szz,
                0, 1, 0);

            // sides
            float ax = cx - szx / 2;
            // ax and bx are the x edges of the slab. Every strip below spans the whole width
            // between them.
            float bx = cx + szx / 2;
            // The length is split into nine equal strips along y, e.g. 400/9 ≈ 44.4 each.
            Single ly = szy / 9;
            // Strips 0..8 alternate in height. Even strips stay at the top (z 0) and odd strips
            // are sunk by szz/2. That gives four grooves, at i = 1, 3, 5 and 7, between five
            // raised bars, starting and ending with a raised bar.
            for (int i = 0; i <= 8; ++i) 
            {
                // ay is the low-y edge of strip i. It runs from -szy/2 at i 0 to szy/2 - ly at i
                // 8, so the last strip ends exactly at +szy/2 and meets the +y end face.
                float ay = cy - szy / 2 + i * ly;

                float az;
                // az is the height of the strip top: cz for even i, half the slab thickness lower
                // for odd i.
                if (i % 2 == 0)
                    az = cz;
                else
                    az = cz - szz / 2;

                // Top face of the strip at its own height az, normal +z.
                AppendQuad(ax, ay, az,
                    bx, ay, az,
                    bx, ay + ly, az,
                    ax, ay + ly, az,
                    0, 0, 1);
                // Wall at the left edge x = ax, from the strip top down to the slab underside cz -
                // szz, normal -x.
                AppendQuad(ax, ay, az,
                    ax, ay + ly, az,
                    ax, ay + ly, cz - szz,
                    ax, ay, cz - szz,
                    -1, 0, 0);
                // Mirror of the left wall at x = bx with normal +x; its vertices run in the
                // opposite order.
                AppendQuad(bx, ay, cz - szz,
                    bx, ay + ly, cz - szz,
                    bx, ay + ly, az,
                    bx, ay, az,
                    1, 0, 0);
                // A vertical step face at y = ay joins strip i to strip i-1. Strip 0 has no
                // predecessor, and the -y end face already closes it, so no step face is drawn for
                // it.
                if (i != 0) {
                    // For even i the current strip is high and the previous one low, so the face
                    // from -szz/2 up to 0 points -y. For odd i the previous strip is the high one,
                    // so the face points +y.
                    if (i % 2 == 0) {
                        AppendQuad(ax, ay, cz - szz / 2, 
                            bx, ay, cz - szz / 2, 
                            bx, ay, cz, 
                            ax, ay, cz, 
                            0, -1, 0);
                    } else {
                        AppendQuad(ax, ay, cz, 
                            bx, ay, cz, 
                            bx, ay, cz - szz / 2, 
                            ax, ay, cz - szz / 2, 
                            0, 1, 0);
                    }
                }
            }

            // bottom parts
            AppendQuad(cx - szx / 2, cy + szy / 2, cz - szz,
                cx + szx / 2, cy + szy / 2, cz - szz,
                cx + szx / 2, cy - szy / 2, cz - szz,
                cx - szx / 2, cy - szy / 2, cz - szz,
                0, 0, -1);

            // Adds a smaller block under the slab: 80% of its width and length, the slab's
            // thickness as the third size, placed at z cz - 2*szz, one slab thickness below the
            // underside.
            Box(cx, cy, cz - 2 * szz, 0.8f * a_width, 0.8f * a_length, szz);

            EndSurface();
            // Wraps the collected surfaces as the element named table.dmt in light grey.
            return EndShape("table.dmt", System.Drawing.Color.LightGray);
        }

        /// <summary>Creates B-rotated part of table</summary>
        /// <param name="a_radius">Part longest size</param>
        /// <return>Geometry element created</return>
        public _Dom_Kinematics.domGeometryElement RotatedTable(float a_radius)
        {
            // The slotted plate covers y from -chord to +chord (70% of the radius) and is sag (20%
            // of the radius) thick. For a_radius 200 (2*m_size with m_size 100) that is y in
            // [-140, 140] with thickness 40.
            float chord = a_radius * 0.7f;
            // sag plays the part that szz plays in Table: odd strips sink by sag/2 and the plate
            // underside is at -sag.
            float sag = a_radius * 0.2f;

            // Nine strips across 2*chord, e.g. 280/9 ≈ 31.1 for a_radius 200.
            float step = 2 * chord / 9;

            BeginShape();
            // Faces before the loop close the plate at y = ±chord. The loop builds the strips, the
            // curved edges and the step faces, and two primitives under the plate finish the
            // shape.
            BeginSurface();

            float x, y;

            // QUAD: bottom
            x = (float)Math.Sqrt(Sqr(a_radius) - Sqr(chord));
            // x is the half-width of a circle of radius a_radius at |y| = chord, so the end faces
            // fit the circular outline. For a_radius 200, x = sqrt(40000 - 19600) ≈ 142.8.
            AppendQuad(-x, chord, -sag, x, chord, -sag, x, chord, 0, -x, chord, 0, 0, -1, 0);

            // QUAD: top
            AppendQuad(-x, -chord, 0, x, -chord, 0, x, -chord, -sag, -x, -chord, -sag, 0, 1, 0);

            float zsag;
            float x1;
            // p1 and p2 are reused on every strip and get new values through Init before use.
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D p1 = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D(), p2 = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            // Each strip takes its half-width from the circle at both y edges: x at y and x1 at y
            // + step. The plate outline therefore follows the circle in nine straight segments.
            for (int i = 0; i <= 8; i++) {
                y = -chord + i * step;
                x = (float)Math.Sqrt(Sqr(a_radius) - Sqr(i * step - chord));
                // x1 is the circle half-width at the strip's upper edge. At i = 8 that edge is
                // +chord, so the last strip meets the +y end face, which uses the same half-width.
                x1 = (float)Math.Sqrt(Sqr(a_radius) - Sqr(i * step - chord + step));
                // p1 and p2 are radial unit directions in the XY plane at the two strip corners on
                // the +x side. The outer and inner walls pass them, sign-flipped in x on the -x
                // side, as per-vertex normals.
                p1.Init(x, i * step - chord, 0);
                p2.Init(x1, i * step - chord + step, 0);
                p1.Normalise();
                // After normalising, for the corner (142.8, -140, 0) of a_radius 200, p1 is about
                // (0.714, -0.700, 0).
                p2.Normalise();
                
                // Surface top		
                zsag = -(i % 2) * sag / 2;
                // Top of the strip, at z 0 for even i and -sag/2 for odd i. This gives the same
                // bar-and-groove pattern as Table.
                AppendQuad(
                    -x, y, zsag,			
                    x, y, zsag,				
                    x1, y + step, zsag,		
                    -x1, y + step, zsag,	
                    0, 0, 1);

                // Surface bottom	
                AppendQuad(
                    -x1, y + step, -sag,
                    x1, y + step, -sag,
                    x, y, -sag,
                    -x, y, -sag,
                    0, 0, -1);

                // Surface outer
                AppendQuad(
                    -x, y, zsag,
                    -p1.X, p1.Y, p1.Z,
                    -x1, y + step, zsag,
                    -p2.X, p2.Y, p2.Z,
                    -x1, y + step, -sag,
                    -p2.X, p2.Y, p2.Z,
                    -x, y, -sag,
                    -p1.X, p1.Y, p1.Z);

                // Surface inner		
                AppendQuad(
                    x, y, -sag,
                    p1.X, p1.Y, p1.Z,
                    x1, y + step, -sag,
                    p2.X, p2.Y, p2.Z,
                    x1, y + step, zsag,
                    p2.X, p2.Y, p2.Z,
                    x, y, zsag,
                    p1.X, p1.Y, p1.Z);

                // sides
                if (i != 0) {
                    // Step faces between neighbouring strips follow Table's rule. For even i the
                    // previous strip is low and the face at y points -y; for odd i it points +y.
                    // Strip 0 gets none.
                    if (i % 2 == 0) {
                        // Face from -sag/2 up to 0 at the strip's low-y edge, spanning -x to x of
                        // that edge.
                        AppendQuad(
                            -x, y, -sag / 2,
                            x, y, -sag / 2,
                            x, y, 0,
                            -x, y, 0,
                            0, -1, 0);
                    } else {
                        // Same extent as the even case, with vertices in the opposite order and
                        // normal +y.
                        AppendQuad(
                            -x, y, 0,
                            x, y, 0,
                            x, y, -sag / 2,
                            -x, y, -sag / 2,
                            0, 1, 0);
                    }
                }
            }

            // Under the plate, a truncated cone is added on the local Z axis at z -0.4*a_radius,
            // with its other arguments also scaled from a_radius.
            ConeTrancated(0, 0, -0.4f * a_radius, 0.6f * a_radius, 0.7f * a_radius, 0.2f * a_radius);
            // A cylinder is added below the cone, at z -0.6*a_radius.
            Cylinder(0, 0, -0.6f * a_radius, 0.1f * a_radius, 0.2f * a_radius);

            EndSurface();
            // Named rotated_table.dmt, light grey.
            return EndShape("rotated_table.dmt", System.Drawing.Color.LightGray);
        }

        /// <summary>Creates base of B-rotated part of table</summary>
        /// <param name="a_radius">Part longest size</param>
        /// <return>Geometry element created</return>
        public _Dom_Kinematics.domGeometryElement RotatedTableBase(float a_radius)
        {
            // Builds the stand that BuildTableR and the table/table builders place on the first
            // rotary axis, below the rotated table.
            BeginShape();
            BeginSurface();

            // Four stacked primitives on the local Z axis, all scaled by a_radius, placed downward
            // at -a_radius, -1.5, -2 and -2.2 times a_radius. For 150 (1.5*m_size with m_size 100)
            // that is z -150, -225, -300 and -330.
            ConeTrancated(0, 0, -a_radius, 0.5f * a_radius, 0.2f * a_radius, 0.8f * a_radius);
            ConeTrancated(0, 0, -1.5f * a_radius, a_radius, 0.5f * a_radius, 0.5f * a_radius);
            Cylinder(0, 0, -2 * a_radius, a_radius, 0.5f * a_radius);
            Cylinder(0, 0, -2.2f * a_radius, 1.2f * a_radius, 0.2f * a_radius);

            EndSurface();
            // Named rotated_table_base.dmt, in thistle.
            return EndShape("rotated_table_base.dmt", System.Drawing.Color.Thistle);
        }

        /// <summary>Creates a new A and B nutated table</summary>
        /// <param name="a_size">Size [28]</param>
        /// <param name="a_radius">Radius [9]</param>
        /// <return>Geometry element created</return>
        public _Dom_Kinematics.domGeometryElement NutatedTable
            (float a_size, float a_radius)
        {
            // size is a tenth of a_size and serves as the plate thickness here. For a_size 400,
            // size is 40 and the grooves are 20 deep.
            float size = a_size * 0.1f;

            BeginShape();
            BeginSurface();

            float x1 = -a_size * 0.3f;
            // The slotted plate runs from x1 = -0.3*a_size to x2 = +0.3*a_size, e.g. ±120 for
            // a_size 400.
            float x2 = a_size * 0.3f;

            // Creation of horisontal side surfaces
            float y, z, zsag;
            // prevY and prevZ only serve the end-piece loop further down.
            float prevY, prevZ;
            // Nine strips across 2*a_radius along y, e.g. about 22.2 each for a_radius 100.
            float step = 2 * a_radius / 9;
            for (int i = 0; i <= 8; i++)
            {
                y = -a_radius + i * step;
                // Odd strips are sunk by size/2; even strips stay at z 0.
                zsag = -(i % 2) * size / 2;
                // Strip top between x1 and x2, normal +z.
                AppendQuad(x1, y, zsag, x2, y, zsag, 
                    x2, y + step, zsag,
                    x1, y + step, zsag,
                    0, 0, 1);
                // From the second strip on, a step face at y separates strip i from strip i-1: -y
                // when i is even, +y when odd. Two walls at x1 and x2 run from zsag up to 0. For
                // even strips zsag is 0, so those two walls have zero height.
                if (i != 0)
                {
                    if (i % 2 == 0)
                    {
                        AppendQuad(
                            x1, y, -size / 2,
                            x2, y, -size / 2,
                            x2, y, 0,
                            x1, y, 0, 
                            0, -1, 0);
                    }
                    else
                    {
                        AppendQuad(
                            x1, y, 0,
                            x2, y, 0,
                            x2, y, -size / 2,
                            x1, y, -size / 2,
                            0, 1, 0);
                    }
                    // Wall at x = x1 with normal +x.
                    AppendQuad(
                        x1, y, zsag,
                        x1, y + step, zsag,
                        x1, y + step, 0,
                        x1, y, 0,
                        1, 0, 0);
                    // Wall at x = x2 with normal -x.
                    AppendQuad(
                        x2, y, 0,
                        x2, y + step, 0,
                        x2, y + step, zsag,
                        x2, y, zsag,
                        -1, 0, 0);
                }
            }

            // Part on end
            float zstart = a_size * 0.3f;
            // The end pieces are swept over a half circle of radius a_radius in the YZ plane. The
            // sweep starts at y = a_radius, z = 0 and takes 20 steps of π/20 up to angle π.
            y = a_radius;
            z = 0;
            double alpha = Math.PI / 20;
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D p1 = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D p2 = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            // p2 holds the radial unit normal of the current angle. Each step copies it into p1
            // before recomputing it, so p1 and p2 are the normals at the two edges of the segment.
            p2.Init(0, y, z);
            p2.Normalise();
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D t = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            // t is the fixed normal of the slanted fan triangles. For a_radius 100 and a_size 400
            // it is (100, 0, 40) normalised, about (0.928, 0, 0.371).
            t.Init(a_radius, 0.0f, 0.1f * a_size);
            t.Normalise();
            for (int i = 1; i <= 20; i++)
            {
                x1 = a_size * 0.3f;
                // zsag, prevY and prevZ keep the previous step's values, so each segment joins the
                // last point on the arc to the new one.
                zsag = zstart;
                prevY = y;
                prevZ = z;
                // zstart is the x of the inner edge of the end piece at this angle. It is
                // 0.3*a_size at angles 0 and π and 0.4*a_size at π/2, e.g. 120 to 160 for a_size
                // 400, so the inner face is slanted.
                zstart = (float)(0.3f + 0.1f * Math.Sin(alpha * i)) * a_size;
                // y and z are the new point on the half circle; angle π/2 gives (0, a_radius) and
                // angle π gives (-a_radius, 0).
                y = (float)(a_radius * Math.Cos(alpha * i));
                z = (float)(a_radius * Math.Sin(alpha * i));
                // Shifts the previous normal into p1 before p2 is recomputed for the new angle.
                p1.Init(p2.X, p2.Y, p2.Z);
                p2.Init(0, y, z);
                p2.Normalise();
                // Fan triangle from (x1, 0, 0) to the previous and current inner-edge points. It
                // closes the inner side of the +x end piece, with normal -t.
                AppendTriangle(x1, 0, 0,
                    zstart, y, z,
                    zsag, prevY, prevZ,
                    -t.X, t.Y, t.Z);
                // Curved band of the +x end piece on the upper half circle, from the inner edge
                // out to x = 0.5*a_size, with radial per-vertex normals.
                AppendQuad(zsag, prevY, prevZ,
                    p1.X, p1.Y, p1.Z,
                    zstart, y, z,
                    p2.X, p2.Y, p2.Z,
                    0.5f * a_size, y, z,
                    p2.X, p2.Y, p2.Z,
                    0.5f * a_size, prevY, prevZ,
                    p1.X, p1.Y, p1.Z);
                // Flat cap at x = 0.5*a_size, normal +x.
                AppendTriangle(0.5f * a_size, 0, 0,
                    0.5f * a_size, prevY, prevZ,
                    0.5f * a_size, y, z,
                    1, 0, 0);
                // This and the next two calls mirror the +x end piece at negative x. The fan uses
                // normal t instead of -t, and the cap has normal -x.
                AppendTriangle(-x1, 0, 0,
                    -zsag, prevY, prevZ,
                    -zstart, y, z,
                    t.X, t.Y, t.Z);
                // Curved band of the -x end piece, from -0.5*a_size in to the inner edge -zstart.
                AppendQuad(-0.5f * a_size, prevY, prevZ,
                    p1.X, p1.Y, p1.Z,
                    -0.5f * a_size, y, z,
                    p2.X, p2.Y, p2.Z,
                    -zstart, y, z,
                    p2.X, p2.Y, p2.Z,
                    -zsag, prevY, prevZ,
                    p1.X, p1.Y, p1.Z);
                // Flat cap at x = -0.5*a_size, normal -x.
                AppendTriangle(-0.5f * a_size, 0, 0,
                    -0.5f * a_size, y, z,
                    -0.5f * a_size, prevY, prevZ,
                    -1, 0, 0);
                // The last four calls use -z, -prevZ and -p.Z, which is the lower half circle.
                // They build one drum from -0.5*a_size to +0.5*a_size with a cap at each end, so
                // below z 0 the part is a full half cylinder.
                AppendTriangle(0.5f * a_size, 0, 0,
                    0.5f * a_size, y, -z,
                    0.5f * a_size, prevY, -prevZ,
                    1, 0, 0);
                // Lower curved band spanning the whole length, with normals mirrored in z.
                AppendQuad(0.5f * a_size, prevY, -prevZ,
                    p1.X, p1.Y, -p1.Z,
                    0.5f * a_size, y, -z,
                    p2.X, p2.Y, -p2.Z,
                    -0.5f * a_size, y, -z,
                    p2.X, p2.Y, -p2.Z,
                    -0.5f * a_size, prevY, -prevZ,
                    p1.X, p1.Y, -p1.Z);
                // Cap of the lower drum at x = -0.5*a_size.
                AppendTriangle(-0.5f * a_size, 0, 0,
                    -0.5f * a_size, prevY, -prevZ,
                    -0.5f * a_size, y, -z,
                    -1, 0, 0);
            }

            EndSurface();
            // Named nutated_table.dmt, light grey.
            return EndShape("nutated_table.dmt", System.Drawing.Color.LightGray);
        }

        /// <summary>Create of base for a new A and B nutated table</summary>
        /// <param name="a_size">Size [20]</param>
        /// <param name="a_radius">Radius [10]</param>
        /// <return>Geometry element created</return>
        public _Dom_Kinematics.domGeometryElement NutatedBase(float a_size, float a_radius)
        {
            BeginShape();
            BeginSurface();

            // Construct Rotary table
            float totox, totoy, totoz;
            // Here x and y are the Y and Z coordinates of a half circle of radius a_radius, swept
            // in 20 steps of π/20 from (a_radius, 0).
            float x = a_radius;
            float y = 0;
            // Same step as the nutated table end pieces, so their half circles share the same
            // points for equal radii.
            double alpha = Math.PI / 20;
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D p1 = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D p2 = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            // p2 is the radial unit normal at the current point; p1 receives the previous one at
            // each step.
            p2.Init(0, x, y);
            p2.Normalise();
            for (int i = 1; i <= 20; i++)
            {
                // totox is the inner x of each of the two rings, 0.52*a_size, and each ring
                // reaches out to 0.6*a_size. For a_size 400 the rings span x 208 to 240 on each
                // side.
                totox = a_size * 0.52f;
                // totoy and totoz hold the previous point on the half circle before x and y move
                // on.
                totoy = x;
                totoz = y;
                x = (float)(a_radius * Math.Cos(alpha * i));
                y = (float)(a_radius * Math.Sin(alpha * i));
                p1.Init(p2.X, p2.Y, p2.Z);
                p2.Init(0, x, y);
                p2.Normalise();
                // Inner cap, curved band with radial normals, and outer cap of the +x ring. The
                // next three calls repeat this at negative x.
                AppendTriangle(totox, 0, 0,
                    totox, x, y,
                    totox, totoy, totoz,
                    -1, 0, 0);
                // Curved band of the +x ring, from 0.52 to 0.6 of a_size.
                AppendQuad(totox, totoy, totoz,
                    p1.X, p1.Y, p1.Z,
                    totox, x, y,
                    p2.X, p2.Y, p2.Z,
                    0.6f * a_size, x, y,
                    p2.X, p2.Y, p2.Z,
                    0.6f * a_size, totoy, totoz,
                    p1.X, p1.Y, p1.Z);
                // Outer cap of the +x ring at 0.6*a_size, normal +x.
                AppendTriangle(0.6f * a_size, 0, 0,
                    0.6f * a_size, totoy, totoz,
                    0.6f * a_size, x, y,
                    1, 0, 0);
                // Inner cap of the -x ring at -0.52*a_size.
                AppendTriangle(-totox, 0, 0,
                    -totox, totoy, totoz,
                    -totox, x, y,
                    1, 0, 0);
                AppendQuad(-0.6f * a_size, totoy, totoz,
                    p1.X, p1.Y, p1.Z,
                    -0.6f * a_size, x, y,
                    p2.X, p2.Y, p2.Z,
                    -totox, x, y,
                    p2.X, p2.Y, p2.Z,
                    -totox, totoy, totoz,
                    p1.X, p1.Y, p1.Z);
                AppendTriangle(-0.6f * a_size, 0, 0,
                    -0.6f * a_size, x, y,
                    -0.6f * a_size, totoy, totoz,
                    -1, 0, 0);
            }

            // Construct Body
            Box(0.56f * a_size, 0, -a_radius, 0.08f * a_size, 2 * a_radius, a_radius);
            // Two support blocks under the rings. Their x 0.56 and width 0.08 match the midpoint
            // and span of the 0.52 to 0.6 ring range, e.g. 224 and 32 for a_size 400. Each block
            // spans 2*a_radius in y at z -a_radius.
            Box(-0.56f * a_size, 0, -a_radius, 0.08f * a_size, 2 * a_radius, a_radius);

            // Three quads along x between ±0.52*a_size form one side of a trough at y = -a_radius.
            // They are a vertical wall from z -a_radius to -0.6*a_radius, a 45-degree chamfer and
            // a strip of floor at z -a_radius.
            AppendQuad(-0.52f * a_size, -a_radius, -a_radius,
                0.52f * a_size, -a_radius, -a_radius,
                0.52f * a_size, -a_radius, -0.6f * a_radius,
                -0.52f * a_size, -a_radius, -0.6f * a_radius,
                0, -1, 0);
            // Chamfer from (y -a_radius, z -0.6*a_radius) to (y -0.6*a_radius, z -a_radius). Its
            // normal components 0.7071 ≈ 1/√2 tilt it by 45 degrees.
            AppendQuad(-0.52f * a_size, -a_radius, -0.6f * a_radius,
                0.52f * a_size, -a_radius, -0.6f * a_radius,
                0.52f * a_size, -0.6f * a_radius, -a_radius,
                -0.52f * a_size, -0.6f * a_radius, -a_radius,
                0, 0.7071f, 0.7071f);
            // Floor strip at z = -a_radius, normal -z.
            AppendQuad(-0.52f * a_size, -0.6f * a_radius, -a_radius,
                0.52f * a_size, -0.6f * a_radius, -a_radius,
                0.52f * a_size, -a_radius, -a_radius,
                -0.52f * a_size, -a_radius, -a_radius,
                0, 0, -1);

            // The same three faces mirrored to y = +a_radius, starting with the vertical wall
            // there.
            AppendQuad(-0.52f * a_size, a_radius, -0.6f * a_radius,
                0.52f * a_size, a_radius, -0.6f * a_radius,
                0.52f * a_size, a_radius, -a_radius,
                -0.52f * a_size, a_radius, -a_radius,
                0, 1, 0);
            // Chamfer on the +y side; the y component of its normal is negated.
            AppendQuad(-0.52f * a_size, 0.6f * a_radius, -a_radius,
                0.52f * a_size, 0.6f * a_radius, -a_radius,
                0.52f * a_size, a_radius, -0.6f * a_radius,
                -0.52f * a_size, a_radius, -0.6f * a_radius,
                0, -0.7071f, 0.7071f);
            // Floor strip on the +y side, normal -z.
            AppendQuad(-0.52f * a_size, a_radius, -a_radius,
                0.52f * a_size, a_radius, -a_radius,
                0.52f * a_size, 0.6f * a_radius, -a_radius,
                -0.52f * a_size, 0.6f * a_radius, -a_radius,
                0, 0, -1);

            EndSurface();
            // Named nutated_base.dmt, light green.
            return EndShape("nutated_base.dmt", System.Drawing.Color.LightGreen);
        }

        /// <summary>Creates double rotary table</summary>
        /// <param name="a_width">Width of the table</param>
        /// <param name="a_depth">Depth of the cradle</param>
        /// <return>Geometry element created</return>
        public _Dom_Kinematics.domGeometryElement Cradle(float a_width, float a_depth)
        {
            BeginShape();
            BeginSurface();

            // start from Cradle barells
            float alpha = (float)(Math.PI / 20);
            // radius is half the width or the depth, whichever is smaller. It sizes the covers,
            // barrels and stubs below.
            float radius = (float)Math.Min(0.5f * a_width, a_depth);
            // offset is how far each barrel arc centre sits from the middle in x. For Cradle(420,
            // 80), radius is 80 and offset is 130.
            float offset = 0.5f * a_width - radius;
            // bottom is radius - a_depth. It is never positive because radius ≤ a_depth.
            // Cradle(420, 80) gives 0; Cradle(100, 80) gives radius 50, offset 0 and bottom -30.
            float bottom = radius - a_depth;

            // prev and now carry the radial normals of a segment's two edges through each of the
            // three loops.
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D prev = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D now = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();

            // draw small cover
            float y = 1.0f, z = 0, previousY, previousZ;
            // The covers use a unit half circle, scaled by 0.5*radius where the points are used;
            // now is its radial normal in the YZ plane.
            now.Init(0, y, z);
            now.Normalise();
            // Twenty steps of π/20 sweep the upper half circle (z ≥ 0). At x = ±0.5*a_width a half
            // disc of radius 0.5*radius is extruded outward by 0.25*radius, with caps at both ends
            // and a band with per-vertex normals.
            for (int i = 1; i <= 20; ++i) {
                previousY = y;
                previousZ = z;
                prev.Init(now);
                // Unit point on the half circle; it is only scaled by 0.5*radius in the faces
                // below.
                y = (float)Math.Cos(i * alpha);
                z = (float)Math.Sin(i * alpha);
                now.Init(0, y, z);
                now.Normalise();

                // Inner cap at x = 0.5*a_width, normal -x.
                AppendTriangle(
                    0.5f * a_width, 0, 0,
                    0.5f * a_width, 0.5f * radius * y, 0.5f * radius * z,
                    0.5f * a_width, 0.5f * radius * previousY, 0.5f * radius * previousZ,
                    -1, 0, 0);
                // Curved band of the +x cover, from 0.5*a_width to 0.5*a_width + 0.25*radius.
                AppendQuad(
                    0.5f * a_width, 0.5f * radius * previousY, 0.5f * radius * previousZ,
                    prev,
                    0.5f * a_width, 0.5f * radius * y, 0.5f * radius * z,
                    now,
                    0.5f * a_width + 0.25f * radius, 0.5f * radius * y, 0.5f * radius * z,
                    now,
                    0.5f * a_width + 0.25f * radius, 0.5f * radius * previousY, 0.5f * radius * previousZ,
                    prev);
                // Outer cap of the +x cover, normal +x.
                AppendTriangle(
                    0.5f * a_width + 0.25f * radius, 0, 0,
                    0.5f * a_width + 0.25f * radius, 0.5f * radius * previousY, 0.5f * radius * previousZ,
                    0.5f * a_width + 0.25f * radius, 0.5f * radius * y, 0.5f * radius * z,
                    1, 0, 0);

                // The next three calls mirror the cover at negative x.
                AppendTriangle(
                    -0.5f * a_width, 0, 0,
                    -0.5f * a_width, 0.5f * radius * previousY, 0.5f * radius * previousZ,
                    -0.5f * a_width, 0.5f * radius * y, 0.5f * radius * z,
                    1, 0, 0);
                AppendQuad(
                    -0.5f * a_width - 0.25f * radius, 0.5f * radius * previousY, 0.5f * radius * previousZ,
                    prev,
                    -0.5f * a_width - 0.25f * radius, 0.5f * radius * y, 0.5f * radius * z,
                    now,
                    -0.5f * a_width, 0.5f * radius * y, 0.5f * radius * z,
                    now,
                    -0.5f * a_width, 0.5f * radius * previousY, 0.5f * radius * previousZ,
                    prev);
                AppendTriangle(
                    -0.5f * a_width - 0.25f * radius, 0, 0,
                    -0.5f * a_width - 0.25f * radius, 0.5f * radius * y, 0.5f * radius * z,
                    -0.5f * a_width - 0.25f * radius, 0.5f * radius * previousY, 0.5f * radius * previousZ,
                    -1, 0, 0);
            }

            // if bottom is lower then radius, then draw supporting bottom
            if (bottom < 0) {
                // Runs only when bottom < 0, which means 0.5*a_width < a_depth. The blocks sit
                // under the covers at x ±(0.5*a_width + 0.125*radius), the midpoint of each
                // 0.25*radius cover span. They are 0.25*radius by 0.5*radius, with -bottom as the
                // height argument.
                Box(0.5f * a_width + 0.125f * radius, 0, bottom, 0.25f * radius, 0.5f * radius, -bottom);
                Box(-0.5f * a_width - 0.125f * radius, 0, bottom, 0.25f * radius, 0.5f * radius, -bottom);
            }

            // draw cradle barells
            y = 1.0f;
            z = 0;
            // The barrels are U-shaped rings in the XZ plane, with inner radius radius and outer
            // radius 1.25*radius, from y -0.5*radius to 0.5*radius. Points are x = offset + r*cos
            // and z = bottom - r*sin, so angles 0..π go down and round below bottom.
            now.Init(y, 0, -z);
            now.Normalise();
            // Steps 1..10 cover 0..π/2 on the +offset side. At step 10, if offset > 0, offset is
            // negated and j is decremented, so step 10 runs again on the -offset side. That second
            // pass starts and ends at π/2 and adds zero-width faces. Steps 11..20 then cover
            // π/2..π on the -offset side.
            for (int j = 1; j <= 20; ++j) {
                previousY = y;
                previousZ = z;
                prev.Init(now);
                y = (float)Math.Cos(j * alpha);
                z = (float)Math.Sin(j * alpha);
                // Radial normal in XZ; the -z matches the downward sweep of the arc.
                now.Init(y, 0, -z);
                now.Normalise();

                // Side face at y = +0.5*radius between the inner and outer radii, normal +y.
                AppendQuad(
                    offset + 1.25f * radius * previousY, 0.5f * radius, bottom - 1.25f * radius * previousZ,
                    offset + 1.25f * radius * y, 0.5f * radius, bottom- 1.25f * radius * z,
                    offset + 1.0f * radius * y, 0.5f * radius, bottom - 1.0f * radius * z,
                    offset + 1.0f * radius * previousY, 0.5f * radius, bottom - 1.0f * radius * previousZ,
                    0, 1, 0);
                // Side face at y = -0.5*radius, normal -y.
                AppendQuad(
                    offset + 1.0f * radius * previousY, -0.5f * radius, bottom - 1.0f * radius * previousZ,
                    offset + 1.0f * radius * y, -0.5f * radius, bottom - 1.0f * radius * z,
                    offset + 1.25f * radius * y, -0.5f * radius, bottom - 1.25f * radius * z,
                    offset + 1.25f * radius * previousY, -0.5f * radius, bottom - 1.25f * radius * previousZ,
                    0, -1, 0);
                // Outer curved face at 1.25*radius, with radial normals prev and now.
                AppendQuad(
                    offset + 1.25f * radius * previousY, -0.5f * radius, bottom - 1.25f * radius * previousZ,
                    prev,
                    offset + 1.25f * radius * y, -0.5f * radius, bottom - 1.25f * radius * z,
                    now,
                    offset + 1.25f * radius * y, 0.5f * radius, bottom - 1.25f * radius * z,
                    now,
                    offset + 1.25f * radius * previousY, 0.5f * radius, bottom - 1.25f * radius * previousZ,
                    prev);
                // Inner curved face at radius. Its normals are negated, so they point toward the
                // arc centre.
                AppendQuad(
                    offset + radius * previousY, 0.5f * radius, bottom - radius * previousZ,
                    -prev.X, -prev.Y, -prev.Z,
                    offset + radius * y, 0.5f * radius, bottom - radius * z,
                    -now.X, -now.Y, -now.Z,
                    offset + radius * y, -0.5f * radius, bottom - radius * z,
                    -now.X, -now.Y, -now.Z,
                    offset + radius * previousY, -0.5f * radius, bottom - radius * previousZ,
                    -prev.X, -prev.Y, -prev.Z);
                if (j == 10 && offset > 0) {
                    offset = -offset;
                    --j;
                }
            }

            // After a split arc offset is negative here, so negating it restores the original
            // positive value; with offset 0 it stays 0. The flat block of width 2*offset then
            // bridges the gap between the two quarter rings at the bottom of the U, at z bottom -
            // 1.25*radius.
            offset = -offset;
            if (offset > 0) {
                Box(0, 0, bottom - 1.25f * radius, 2 * offset, radius, 0.25f * radius);
            }

            // barrels around circles
            y = 1.0f; 
            z = 0;
            now.Init(0, y, z);
            now.Normalise();
            // Forty steps of π/20 sweep a full circle. Each side gets a closed stub of radius
            // 0.25*radius from 0.5*a_width + 0.25*radius to 0.5*a_width + 0.5*radius, just outside
            // the half-disc covers.
            for (int k = 1; k <= 40; ++k) {
                previousY = y;
                previousZ = z;
                prev.Init(now);
                y = (float)Math.Cos(k * alpha);
                z = (float)Math.Sin(k * alpha);
                now.Init(0, y, z);
                now.Normalise();

                AppendTriangle(
                    0.5f * a_width + 0.25f * radius, 0, 0,
                    0.5f * a_width + 0.25f * radius, 0.25f * radius * y, 0.25f * radius * z,
                    0.5f * a_width + 0.25f * radius, 0.25f * radius * previousY, 0.25f * radius * previousZ,
                    -1, 0, 0);
                // Curved band of the +x stub with radial normals.
                AppendQuad(
                    0.5f * a_width + 0.25f * radius, 0.25f * radius * previousY, 0.25f * radius * previousZ,
                    prev,
                    0.5f * a_width + 0.25f * radius, 0.25f * radius * y, 0.25f * radius * z,
                    now,
                    0.5f * a_width + 0.5f * radius, 0.25f * radius * y, 0.25f * radius * z,
                    now,
                    0.5f * a_width + 0.5f * radius, 0.25f * radius * previousY, 0.25f * radius * previousZ,
                    prev);
                // Outer cap of the +x stub; the next three calls mirror the stub at negative x.
                AppendTriangle(
                    0.5f * a_width + 0.5f * radius, 0, 0,
                    0.5f * a_width + 0.5f * radius, 0.25f * radius * previousY, 0.25f * radius * previousZ,
                    0.5f * a_width + 0.5f * radius, 0.25f * radius * y, 0.25f * radius * z,
                    1, 0, 0);

                AppendTriangle(
                    -0.5f * a_width - 0.25f * radius, 0, 0,
                    -0.5f * a_width - 0.25f * radius, 0.25f * radius * previousY, 0.25f * radius * previousZ,
                    -0.5f * a_width - 0.25f * radius, 0.25f * radius * y, 0.25f * radius * z,
                    1, 0, 0);
                AppendQuad(
                    -0.5f * a_width - 0.5f * radius, 0.25f * radius * previousY, 0.25f * radius * previousZ,
                    prev,
                    -0.5f * a_width - 0.5f * radius, 0.25f * radius * y, 0.25f * radius * z,
                    now,
                    -0.5f * a_width - 0.25f * radius, 0.25f * radius * y, 0.25f * radius * z,
                    now,
                    -0.5f * a_width - 0.25f * radius, 0.25f * radius * previousY, 0.25f * radius * previousZ,
                    prev);
                AppendTriangle(
                    -0.5f * a_width - 0.5f * radius, 0, 0,
                    -0.5f * a_width - 0.5f * radius, 0.25f * radius * y, 0.25f * radius * z,
                    -0.5f * a_width - 0.5f * radius, 0.25f * radius * previousY, 0.25f * radius * previousZ,
                    -1, 0, 0);
            }
            
            EndSurface();
            // Named cradle.dmt, orange.
            return EndShape("cradle.dmt", System.Drawing.Color.Orange);
        }

        /// <summary>Creates spindle</summary>
        /// <param name="a_radius">Radius of spindle</param>
        /// <return>Geometry element created</return>
        public _Dom_Kinematics.domGeometryElement Spindle(float a_radius) {
            // spindle
            const float grx = 0;
            const float gry = 0;
            const float grz = 0;

            BeginShape();
            BeginSurface();

            // One cylinder at the local origin, with arguments 0.8 and 0.4 times a_radius. The
            // build methods pass m_size as a_radius.
            Cylinder(grx, gry, grz, 0.8f * a_radius, 0.4f * a_radius);
          
            EndSurface();
            return EndShape("spindle.dmt", System.Drawing.Color.LightGray);
        }

        /// <summary>Creates spindle holder</summary>
        /// <param name="a_radius">Radius of spindle holder</param>
        /// <return>Geometry element created</return>
        public _Dom_Kinematics.domGeometryElement SpindleHolder(float a_radius) {
            // spindle holder
            const float grx = 0;
            const float gry = 0;
            const float grz = 0;

            BeginShape();
            BeginSurface();
            // A single cylinder whose base position is 0.2*a_radius above the local origin, with
            // a_radius and 0.8*a_radius as its other arguments.
            Cylinder(grx, gry, grz + 0.2f * a_radius, a_radius, 0.8f * a_radius);            
            EndSurface();
            return EndShape("spindle_holder.dmt", System.Drawing.Color.LightBlue);
        }

        /// <summary>Creates nutated spindle holder</summary>
        /// <param name="a_radius">Radius of spindle holder</param>
        /// <return>Geometry element created</return>
        public _Dom_Kinematics.domGeometryElement SpindleHolderNutated(float a_radius, float a_height) {
            // spindle holder
            const float cx = 0;
            const float cy = 0;
            const float cz = 0;

            BeginShape();
            BeginSurface();
            // The cylinder fills the height left after the 0.2*a_radius gap, clamped at 0. For
            // a_radius 100 and a_height 500 it is 480, and the dome then starts at z 500, equal to
            // a_height. When a_height ≤ 0.2*a_radius no cylinder is drawn and the dome starts at
            // 0.2*a_radius.
            float height = Math.Max(0, a_height - 0.2f * a_radius);
            if (height > 0) {
                Cylinder(cx, cy, cz + 0.2f * a_radius, a_radius, height);
            }
            SemiSphere(cx, cy, cz + 0.2f * a_radius + height, a_radius);            
            EndSurface();
            // Uses the same element name as SpindleHolder, with the same colour.
            return EndShape("spindle_holder.dmt", System.Drawing.Color.LightBlue);
        }

        /// <summary>Creates nutated head</summary>
        /// <param name="a_radius">Size of head</param>
        /// <return>Geometry element created</return>
        public _Dom_Kinematics.domGeometryElement NutatedHead(float a_radius, bool a_boxedHandle)
        {
            BeginShape();
            BeginSurface();

            const float alpha = (float)(Math.PI / 20);
            // First loop: y and x are the Y and Z of a half circle of radius 0.5*a_radius, swept
            // from angle 0 to π with Z = -0.5*a_radius*sin, so the half discs lie below z 0.
            float y = 0.5f * a_radius, x = 0, prevy, prevx;
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D prev = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D(), now = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            now.Init(0, y, x);
            now.Normalise();
            for (int i = 1; i <= 20; ++i) {
                prevy = y;
                prevx = x;
                prev.Init(now);
                y = (float)(0.5 * a_radius * Math.Cos(alpha * i));
                x = (float)(-0.5 * a_radius * Math.Sin(alpha * i));
                now.Init(0, y, x);
                now.Normalise();

                // Each side gets a half-disc stub from |x| = a_radius to 1.4*a_radius. Each stub
                // has flat caps at both ends and a band with radial per-vertex normals.
                AppendTriangle(
                    a_radius, 0, 0,
                    a_radius, y, x,
                    a_radius, prevy, prevx,
                    -1, 0, 0);
                AppendQuad(
                    1.4f * a_radius, prevy, prevx, prev,
                    1.4f * a_radius, y, x, now,
                    a_radius, y, x, now,
                    a_radius, prevy, prevx, prev);
                AppendTriangle(
                    1.4f * a_radius, 0, 0,
                    1.4f * a_radius, y, x,
                    1.4f * a_radius, prevy, prevx,
                    1, 0, 0);

                // The next three calls mirror the stub at negative x.
                AppendTriangle(
                    -a_radius, 0, 0,
                    -a_radius, prevy, prevx,
                    -a_radius, y, x,
                    1, 0, 0);
                AppendQuad(
                    -a_radius, prevy, prevx, prev,
                    -a_radius, y, x, now,
                    -1.4f * a_radius, y, x, now,
                    -1.4f * a_radius, prevy, prevx, prev);
                AppendTriangle(
                    -1.4f * a_radius, 0, 0,
                    -1.4f * a_radius, prevy, prevx,
                    -1.4f * a_radius, y, x,
                    -1, 0, 0);
            }

            // Second loop: an arch in the XZ plane over angles 0..π, with Z = r*sin ≥ 0. Its inner
            // radius is a_radius, its outer radius 1.4*a_radius, and it runs from y -0.5*a_radius
            // to 0.5*a_radius. It joins the two stubs over the top.
            y = 1;
            x = 0;
            now.Init(y, 0, x);
            now.Normalise();
            for (int j = 1; j <= 20; j++) {
                prevy = y;
                prevx = x;
                prev.Init(now);
                y = (float)Math.Cos(alpha * j);
                x = (float)Math.Sin(alpha * j);
                now.Init(y, 0, x);
                now.Normalise();

                // Flat arch face at y = +0.5*a_radius, normal +y.
                AppendQuad(1 * a_radius * prevy, 0.5f * a_radius, 1 * a_radius * prevx,
                    1 * a_radius * y, 0.5f * a_radius, 1 * a_radius * x,
                    1.4f * a_radius * y, 0.5f * a_radius, 1.4f * a_radius * x,
                    1.4f * a_radius * prevy, 0.5f * a_radius, 1.4f * a_radius * prevx,
                    0, 1, 0);
                // Flat arch face at y = -0.5*a_radius, normal -y.
                AppendQuad(1.4f * a_radius * prevy, -0.5f * a_radius, 1.4f * a_radius * prevx,
                    1.4f * a_radius * y, -0.5f * a_radius, 1.4f * a_radius * x,
                    1 * a_radius * y, -0.5f * a_radius, 1 * a_radius * x,
                    1 * a_radius * prevy, -0.5f * a_radius, 1 * a_radius * prevx,
                    0, -1, 0);
                // Outer curved face at 1.4*a_radius with radial normals.
                AppendQuad(1.4f * a_radius * prevy, 0.5f * a_radius, 1.4f * a_radius * prevx, prev,
                    1.4f * a_radius * y, 0.5f * a_radius, 1.4f * a_radius * x, now,
                    1.4f * a_radius * y, -0.5f * a_radius, 1.4f * a_radius * x, now,
                    1.4f * a_radius * prevy, -0.5f * a_radius, 1.4f * a_radius * prevx, prev);
                // Inner curved face at a_radius, with negated normals pointing to the arch centre.
                AppendQuad(a_radius * prevy, 0.5f * a_radius, a_radius * prevx, -prev.X, -prev.Y, -prev.Z,
                    a_radius * y, 0.5f * a_radius, a_radius * x, -now.X, -now.Y, -now.Z,
                    a_radius * y, -0.5f * a_radius, a_radius * x, -now.X, -now.Y, -now.Z,
                    a_radius * prevy, -0.5f * a_radius, a_radius * prevx, -prev.X, -prev.Y, -prev.Z);
            }
          
            // a_boxedHandle selects the top handle: a box at 1.1*a_radius or a cylinder at
            // a_radius, both on the local Z axis. BuildHeadR and Build5AxisTableHead pass true;
            // BuildHeadRR and Build5AxisHeadHead pass false.
            if (a_boxedHandle)
            {
                Box(0, 0, 1.1f * a_radius, 1 * a_radius, 1 * a_radius, 0.4f * a_radius);
            }
            else
            {
                Cylinder(0, 0, 1 * a_radius,
                    0.6f * a_radius, 0.5f * a_radius);
            }
            EndSurface();

            // Named nutated_head.dmt, light green.
            return EndShape("nutated_head.dmt", System.Drawing.Color.LightGreen);
        }

        /// <summary>Creates rotary head</summary>
        /// <param name="a_radius">Size of Rotary head</param>
        /// <return>Geometry element created</return>
        public _Dom_Kinematics.domGeometryElement RotatedHead(float a_radius) {
            // rotary head
            const float c1x = 0f;
            const float c1y = 0f;
            const float c1z = 0f;

            BeginShape();
            BeginSurface();
            // Three primitives stacked on the local Z axis at 0.1, 1.0 and 1.5 times a_radius: a
            // truncated cone and two cylinders.
            ConeTrancated(c1x, c1y, c1z + 0.1f * a_radius, 0.1f * a_radius, 0.9f * a_radius, 0.9f * a_radius);
            Cylinder(c1x, c1y, c1z + a_radius, a_radius, 0.5f * a_radius);
            Cylinder(c1x, c1y, c1z + 1.5f * a_radius, 0.8f * a_radius, 0.8f * a_radius);            
            EndSurface();

            return EndShape("rotated_head.dmt", System.Drawing.Color.YellowGreen);
        }

        /// <summary>Creates spherical head</summary>
        /// <param name="a_radius">Size of head</param>
        /// <return>Geometry element created</return>
        private _Dom_Kinematics.domGeometryElement SphericalHead(float a_radius) {
            // spherical head
            const float c1x = 0f;
            const float c1y = 0f;
            const float c1z = 0f;

            BeginShape();
            BeginSurface();
            // Same cone as RotatedHead, topped by a semisphere at z a_radius instead of the two
            // cylinders.
            ConeTrancated(c1x, c1y, c1z + 0.1f * a_radius, 0.1f * a_radius, 0.9f * a_radius, 0.9f * a_radius);
            SemiSphere(c1x, c1y, c1z + a_radius, a_radius);
            EndSurface();

            // Uses the element name of RotatedHead, in yellow instead of yellow-green.
            return EndShape("rotated_head.dmt", System.Drawing.Color.Yellow);
        }

        /// <summary>Creates nutated head with rotationally movable arm</summary>
        /// <param name="a_cx">Shift of construction along X axis</param>
        /// <param name="a_cy">Shift of construction along Y axis</param>
        /// <param name="a_cz">Shift of construction along Z axis</param>
        /// <param name="a_radius">Size of head</param>
        /// <return>Geometry element created</return>
        public _Dom_Kinematics.domGeometryElement NutatedHeadWidthRotation(float a_cx, float a_cy, float a_cz,
            float a_radius)
        {
            BeginShape();
            BeginSurface();

            // withBeams is a constant true, so the beam branch below always runs.
            const bool withBeams = true;
            if (withBeams) {
                // Two side boxes at x a_cx ± 1.2*a_radius and a cylinder at z a_cz + 1.2*a_radius,
                // all shifted by the a_c* offsets.
                Box(a_cx - 1.2f * a_radius, a_cy, a_cz, 0.4f * a_radius, a_radius, 1.6f * a_radius);
                Cylinder(a_cx, a_cy, a_cz + 1.2f * a_radius, 1.2f * a_radius, 0.4f * a_radius);
                Box(a_cx + 1.2f * a_radius, a_cy, a_cz, 0.4f * a_radius, a_radius, 1.6f * a_radius);
            }

            const float alpha = (float)(Math.PI / 20);
            // Same start as NutatedHead's first loop: a half circle of radius 0.5*a_radius below
            // z, shifted by (a_cx, a_cy, a_cz). Sin of 0 makes x start at 0.
            float y = (float)(0.5f * a_radius), x = (float)(0.5 * a_radius * Math.Sin(alpha * 0));
            float prevy, prevx;
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D prev = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D(), now = new Veltelio.Postprocessor.Dom.Fundamental.domVector3D();
            now.Init(0, y, x);
            now.Normalise();
            // Each side gets a half-disc stub from |x| = a_radius to 1.4*a_radius with caps and a
            // curved band, as in NutatedHead. There is no arch loop here.
            for (int i = 1; i <= 20; ++i) {
                prevy = y;
                prevx = x;
                prev.Init(now);
                y = (float)(0.5f * a_radius * Math.Cos(alpha * i));
                x = (float)(-0.5f * a_radius * Math.Sin(alpha * i));
                now.Init(0, y, x);
                now.Normalise();

                AppendTriangle(
                    a_cx + a_radius, a_cy, a_cz,
                    a_cx + a_radius, a_cy + prevy, a_cz + prevx,
                    a_cx + a_radius, a_cy + y, a_cz + x,
                    -1, 0, 0);
                AppendQuad(
                    a_cx + a_radius, a_cy + prevy, a_cz + prevx,
                    prev,
                    a_cx + a_radius, a_cy + y, a_cz + x,
                    now,
                    a_cx + 1.4f * a_radius, a_cy + y, a_cz + x,
                    now,
                    a_cx + 1.4f * a_radius, a_cy + prevy, a_cz + prevx,
                    prev);
                AppendTriangle(
                    a_cx + 1.4f * a_radius, a_cy, a_cz,
                    a_cx + 1.4f * a_radius, a_cy + prevy, a_cz + prevx,
                    a_cx + 1.4f * a_radius, a_cy + y, a_cz + x,
                    1, 0, 0);

                // The next three calls mirror the stub at a_cx - a_radius .. a_cx - 1.4*a_radius.
                AppendTriangle(
                    a_cx - a_radius, a_cy, a_cz,
                    a_cx - a_radius, a_cy + prevy, a_cz + prevx,
                    a_cx - a_radius, a_cy + y, a_cz + x,
                    1, 0, 0);
                AppendQuad(
                    a_cx - a_radius, a_cy + prevy, a_cz + prevx,
                    prev,
                    a_cx - a_radius, a_cy + y, a_cz + x,
                    now,
                    a_cx - 1.4f * a_radius, a_cy + y, a_cz + x,
                    now,
                    a_cx - 1.4f * a_radius, a_cy + prevy, a_cz + prevx,
                    prev);
                AppendTriangle(
                    a_cx - 1.4f * a_radius, a_cy, a_cz,
                    a_cx - 1.4f * a_radius, a_cy + prevy, a_cz + prevx,
                    a_cx - 1.4f * a_radius, a_cy + y, a_cz + x,
                    -1, 0, 0);
            }
            
            EndSurface();
            // Named nutated_head_with_rotation.dmt, light green.
            return EndShape("nutated_head_with_rotation.dmt", System.Drawing.Color.LightGreen);
        }

        /// <summary>Creates head as cylinder</summary>
        /// <param name="a_cx">Shift of construction along X axis</param>
        /// <param name="a_cy">Shift of construction along Y axis</param>
        /// <param name="a_cz">Shift of construction along Z axis</param>
        /// <param name="a_radius">Size of head</param>
        /// <return>Geometry element created</return>
        public _Dom_Kinematics.domGeometryElement Head(float a_cx, float a_cy, float a_cz,
            float a_radius) {
            BeginShape();
            BeginSurface();
            // A single cylinder at the given offset, with a_radius and 4*a_radius as its other
            // arguments.
            Cylinder(a_cx, a_cy, a_cz, a_radius, 4 * a_radius);
         
            EndSurface();
            return EndShape("head.dmt", System.Drawing.Color.Yellow);
        }

        /// <summary>Finish definition of shape</summary>
        /// <param name="a_name">Name of shape</param>
        /// <param name="a_color">Color of shape</param>
        private _Dom_Kinematics.domGeometryElement EndShape(string a_name, System.Drawing.Color a_color) {
            // Surfaces gets a new array built from m_surfaces at this moment, so later changes to
            // the list do not alter this element's array.
            return new _Dom_Kinematics.domGeometryElement(a_name, a_color) {
                Surfaces = m_surfaces.ToArray()
            };
        }

        /// <summary>Initiate generator for specified configuration</summary>
        /// <param name="a_kinematics">Kinematics parameters of machine</param>
        public void Init(_Dom_Kinematics.domKinematics a_kinematics) {
            m_tableOrigin = a_kinematics.Table.AttachPoint.Origin.ToVector3D();
            m_headOrigin = a_kinematics.Head.AttachPoint.Origin.ToVector3D();

            // Directions are normalised so that the dot products in the build methods equal
            // cosines and can go straight into Math.Acos.
            m_headDirection = a_kinematics.Head.AttachPoint.Direction.ToVector3D();
            m_headDirection.Normalise();

            bool firstRotaryDirection = false;
            // Only rotary axes are read. The first one sets the first* fields, and every later one
            // overwrites the second* fields. With no rotary axes, all rotary fields keep the
            // values they had before.
            foreach (Veltelio.Postprocessor.Dom.Kinematics.IAxis axis in a_kinematics.AxisChain) {
                var rotary = axis as Veltelio.Postprocessor.Dom.Kinematics.domAxisRotary;
                if (rotary != null) {
                    if (firstRotaryDirection) {
                        m_secondRotaryOrigin = rotary.Origin.ToVector3D();
                        m_secondRotaryDirection = rotary.Direction.ToVector3D();
                        m_secondRotaryDirection.Normalise();
                    } else {
                        m_firstRotaryOrigin = rotary.Origin.ToVector3D();
                        m_firstRotaryDirection = rotary.Direction.ToVector3D();
                        m_firstRotaryDirection.Normalise();
                        firstRotaryDirection = true;
                    }
                }
            }

            // Sets the scale to the table-to-head distance with a floor of 100. Origins 350 apart
            // give 350; origins 40 apart give 100.
            m_size = Math.Max(100.0f, (m_tableOrigin - m_headOrigin).Length);
        }

        /// <summary>Build spindle normally</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <param name="a_geometry">Geometry to put element to</param>
        public void BuildSpindle(
            _Dom_Kinematics.domKinematics a_kinematics,
            uicGeometry a_geometry) {
            // common things
            m_matrix.InitMinRotation(new _Dom.Fundamental.domVector3D(0, 0, 1), m_headDirection, m_headOrigin);
            // m_matrix is set from the unit Z reference, the head direction and the head origin
            // before the two spindle shapes. Later shape calls in the build methods reset m_matrix
            // first, so each shape call follows its own setup.
            a_geometry.GeometryElements.Add(Spindle(m_size));
            a_geometry.GeometryElements.Add(SpindleHolder(m_size));
        }

        /// <summary>Build fixed table</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <param name="a_geometry">Geometry to put element to</param>
        public void BuildTable(
            _Dom_Kinematics.domKinematics a_kinematics,
            uicGeometry a_geometry) {
            // common things
            m_matrix.Init(m_tableOrigin);
            // The flat table is 4*m_size square, placed with m_matrix built from the table origin
            // alone.
            a_geometry.GeometryElements.Add(Table(m_nTableSlots * m_size, m_nTableSlots * m_size));
        }

        /// <summary>Build machine with 3 axis</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <return>Geometry built</return>
        public uicGeometry Build3Axis(
            _Dom_Kinematics.domKinematics a_kinematics) {
            // A 3-axis machine is shown as the head spindle plus a flat table.
            uicGeometry geometry = new uicGeometry();
            BuildSpindle(a_kinematics, geometry);
            BuildTable(a_kinematics, geometry);

            // return geometry built
            return geometry;
        }

        /// <summary>Build machine with 4 axis moving head</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <return>Geometry built</return>
        public uicGeometry Build4AxisHead(
            _Dom_Kinematics.domKinematics a_kinematics) {
            uicGeometry geometry = new uicGeometry();

            // The head part is BuildHeadR, which picks a nutated or rotary head from the first
            // rotary axis. The table is then the same flat table as in BuildTable.
            BuildHeadR(a_kinematics, geometry);

            // common things
            m_matrix.Init(m_tableOrigin);
            geometry.GeometryElements.Add(Table(m_nTableSlots * m_size, m_nTableSlots * m_size));

            // return geometry built
            return geometry;
        }

        /// <summary>Build machine with 4 axis moving table</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <return>Geometry built</return>
        public uicGeometry Build4AxisTable(
            _Dom_Kinematics.domKinematics a_kinematics) {
            uicGeometry geometry = new uicGeometry();
            // common things
            m_matrix.Init(new Dom.Fundamental.domVector3D(0,0,1),m_headDirection,m_headOrigin);
            // Spindle and straight holder at the head. m_matrix is set with Init here, where
            // BuildSpindle uses InitMinRotation.
            geometry.GeometryElements.Add(Spindle(m_size));
            geometry.GeometryElements.Add(SpindleHolder(m_size));

            // Tests the angle between the first rotary direction and Z. Between 72° and 108°
            // (0.4π..0.6π) the axis counts as horizontal and a nutated table with base is drawn;
            // (1,0,0) gives 90°. Otherwise, e.g. (0,0,1) at 0° or a 45° tilt, the round rotated
            // table is drawn. If rounding pushes the dot product past ±1, Math.Acos returns NaN,
            // both comparisons fail and the else branch runs.
            if (Math.Acos(m_firstRotaryDirection.ScalarMultiply(new Dom.Fundamental.domVector3D(0,0,1))) > Math.PI * 0.4 && Math.Acos(m_firstRotaryDirection.ScalarMultiply(new Dom.Fundamental.domVector3D(0,0,1))) < Math.PI * 0.6)
            {
                m_matrix.InitMinRotation(new Dom.Fundamental.domVector3D(1,0,0),m_firstRotaryDirection, m_tableOrigin);
                // NutatedTable and NutatedBase get a_size 4*m_size and a_radius m_size, e.g. 400
                // and 100.
                geometry.GeometryElements.Add(NutatedTable(m_nTableSlots * m_size, m_size));
                geometry.GeometryElements.Add(NutatedBase(m_nTableSlots * m_size, m_size));
            }
            else
            {
                // The round plate sits at the table origin. Its base is then placed along the
                // rotary direction at the rotary origin.
                m_matrix.Init(m_tableOrigin);
                geometry.GeometryElements.Add(RotatedTable(2 * m_size));
                m_matrix.InitMinRotation(new Dom.Fundamental.domVector3D(0,0,1),m_firstRotaryDirection, m_firstRotaryOrigin);
                geometry.GeometryElements.Add(RotatedTableBase(1.5f * m_size));
            }

            // return geometry built
            return geometry;
        }

        /// <summary>Build machine with 5 axis (head/head)</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <return>Geometry built</return>
        public uicGeometry Build5AxisHeadHead(
              _Dom_Kinematics.domKinematics a_kinematics) {
            // Runs the same steps as BuildHeadRR followed by the flat table.
            uicGeometry geometry = new uicGeometry();

            // common things
            m_matrix.Init(new Dom.Fundamental.domVector3D(0, 0, 1), m_headDirection, m_headOrigin);
            geometry.GeometryElements.Add(Spindle(m_size));
            // The holder reaches from the head origin to the last rotary origin, so its dome lands
            // at that pivot when the distance exceeds 0.2*m_size.
            geometry.GeometryElements.Add(SpindleHolderNutated(m_size, (m_secondRotaryOrigin - m_headOrigin).Length));

            // Uses the same 72°..108° window, here between the second rotary and the head
            // direction. Perpendicular gives a nutated head without a box handle; otherwise a
            // spherical head is drawn.
            if (Math.Acos(m_secondRotaryDirection.ScalarMultiply(m_headDirection)) > Math.PI * 0.4 && 
                Math.Acos(m_secondRotaryDirection.ScalarMultiply(m_headDirection)) < Math.PI * 0.6) {
                m_matrix.Init(new _Dom.Fundamental.domVector3D(1, 0, 0), m_secondRotaryDirection, m_secondRotaryOrigin);
                geometry.GeometryElements.Add(NutatedHead(m_size, false));
            }
            else
            {
                m_matrix.Init(new _Dom.Fundamental.domVector3D(0, 0, 1), m_secondRotaryDirection, m_secondRotaryOrigin);
                geometry.GeometryElements.Add(SphericalHead(m_size));
            }

            // The first rotary axis always gets a RotatedHead at its origin.
            m_matrix.Init(new _Dom.Fundamental.domVector3D(0, 0, 1), m_firstRotaryDirection, m_firstRotaryOrigin);
            geometry.GeometryElements.Add(RotatedHead(m_size));

            // common things
            m_matrix.Init(m_tableOrigin);
            geometry.GeometryElements.Add(Table(m_nTableSlots * m_size, m_nTableSlots * m_size));

            // return geometry construction
            return geometry;
        }

        /// <summary>Build machine with 5  axis (head/table)</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <return>Geometry built</return>
        public uicGeometry Build5AxisTableHead(
            _Dom_Kinematics.domKinematics a_kinematics) {
            // The second rotary is treated as part of the head and the first as part of the table.
            uicGeometry geometry = new uicGeometry();

            // common things
            m_matrix.Init(new Dom.Fundamental.domVector3D(0,0,1),m_headDirection, m_headOrigin);
            geometry.GeometryElements.Add(Spindle(m_size));
            // The holder height is the distance from the head origin to the second rotary origin.
            geometry.GeometryElements.Add(SpindleHolderNutated(m_size, (m_secondRotaryOrigin - m_headOrigin).Length));

            // A second rotary perpendicular to the head direction gives a nutated head with a box
            // handle; otherwise a RotatedHead is drawn.
            if (Math.Acos(
                m_secondRotaryDirection.ScalarMultiply(m_headDirection)) > Math.PI * 0.4 && 
                Math.Acos(m_secondRotaryDirection.ScalarMultiply(m_headDirection)) < Math.PI * 0.6) {
                m_matrix.Init(new _Dom.Fundamental.domVector3D(1, 0, 0), m_secondRotaryDirection, m_secondRotaryOrigin);
                geometry.GeometryElements.Add(NutatedHead(m_size, true));
            }
            else
            {
                m_matrix.Init(new _Dom.Fundamental.domVector3D(0, 0, 1), m_secondRotaryDirection, m_secondRotaryOrigin);
                geometry.GeometryElements.Add(RotatedHead(m_size));
            }

            // The first rotary follows the same test and shapes as Build4AxisTable and
            // BuildTableR.
            if (Math.Acos(m_firstRotaryDirection.ScalarMultiply(new _Dom.Fundamental.domVector3D(0, 0, 1))) > Math.PI * 0.4 &&
                Math.Acos(m_firstRotaryDirection.ScalarMultiply(new _Dom.Fundamental.domVector3D(0, 0, 1))) < Math.PI * 0.6) {
                m_matrix.InitMinRotation(new _Dom.Fundamental.domVector3D(1, 0, 0), m_firstRotaryDirection, m_tableOrigin);
                geometry.GeometryElements.Add(NutatedTable(m_nTableSlots * m_size, m_size));
                geometry.GeometryElements.Add(NutatedBase(m_nTableSlots * m_size, m_size));
            }
            else
            {
                m_matrix.Init(m_tableOrigin);
                geometry.GeometryElements.Add(RotatedTable(2 * m_size));
                m_matrix.InitMinRotation(new Dom.Fundamental.domVector3D(0,0,1),m_firstRotaryDirection, m_firstRotaryOrigin);
                geometry.GeometryElements.Add(RotatedTableBase(1.5f * m_size));
            }

            // return geometry construction
            return geometry;
        }

        /// <summary>Build machine with 5 axis (table/table)</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <return>Geometry built</return>
        public uicGeometry Build5AxisTableTable(
            _Dom_Kinematics.domKinematics a_kinematics) {
            // The head part matches Build4AxisTable; the table part has the same branches as
            // BuildTableRR.
            uicGeometry geometry = new uicGeometry();

            // common things
            m_matrix.Init(new _Dom.Fundamental.domVector3D(0, 0, 1), m_headDirection, m_headOrigin);
            geometry.GeometryElements.Add(Spindle(m_size));
            geometry.GeometryElements.Add(SpindleHolder(m_size));

            // First rotary within 18° of ±Z (acos below 0.1π or above 0.9π) counts as a vertical
            // turntable, drawn as the round rotated table.
            if (Math.Acos(m_firstRotaryDirection.ScalarMultiply(new _Dom.Fundamental.domVector3D(0, 0, 1))) < Math.PI * 0.1 || 
                Math.Acos(m_firstRotaryDirection.ScalarMultiply(new _Dom.Fundamental.domVector3D(0, 0, 1))) > Math.PI * 0.9)    {
                m_matrix.Init(m_tableOrigin);
                geometry.GeometryElements.Add(RotatedTable(2 * m_size));
                // A second rotary near horizontal gives a wide cradle on that axis. Otherwise a
                // spherical head is drawn on the first axis, with reference (0,0,-1), and a
                // rotated base on the second axis.
                if (Math.Acos(m_secondRotaryDirection.ScalarMultiply(new _Dom.Fundamental.domVector3D(0, 0, 1))) > Math.PI * 0.4 &&
                     Math.Acos(m_secondRotaryDirection.ScalarMultiply(new _Dom.Fundamental.domVector3D(0, 0, 1))) < Math.PI * 0.6)    {
                    m_matrix.InitMinRotation(new _Dom.Fundamental.domVector3D(1, 0, 0),m_secondRotaryDirection, m_secondRotaryOrigin);
                    // For m_size 100 this is Cradle(420, 80): radius 80, offset 130, bottom 0, so
                    // no support blocks.
                    geometry.GeometryElements.Add(Cradle(4.2f * m_size, 0.8f * m_size));
                }
                else {
                    m_matrix.InitMinRotation(new _Dom.Fundamental.domVector3D(0, 0, -1), m_firstRotaryDirection,m_firstRotaryOrigin);
                    geometry.GeometryElements.Add(SphericalHead(m_size));
                    m_matrix.InitMinRotation(new _Dom.Fundamental.domVector3D(0, 0, 1), m_secondRotaryDirection,m_secondRotaryOrigin);
                    geometry.GeometryElements.Add(RotatedTableBase(1.5f * m_size));
                }
            }
            else {
                // When the first rotary is not vertical, a small 2*m_size table is drawn inside a
                // narrow cradle on the first axis, which sits inside a wider cradle on the second
                // axis.
                m_matrix.Init(m_tableOrigin);
                geometry.GeometryElements.Add(Table(2 * m_size, 2 * m_size));
                m_matrix.InitMinRotation(new _Dom.Fundamental.domVector3D(1, 0, 0), m_firstRotaryDirection, m_firstRotaryOrigin);
                // For m_size 100 this is Cradle(220, 60): radius 60, offset 50.
                geometry.GeometryElements.Add(Cradle(2.2f * m_size, 0.6f * m_size));
                m_matrix.InitMinRotation(new _Dom.Fundamental.domVector3D(1, 0, 0), m_secondRotaryDirection, m_secondRotaryOrigin);
                // For m_size 100 this is Cradle(400, 100): radius 100, offset 100.
                geometry.GeometryElements.Add(Cradle(4 * m_size, m_size));
            }

            // return geometry built
            return geometry;
        }

        /// <summary>Build fixed table (LT or LLT)</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <param name="a_geometry">Geometry to put element to</param>
        public void BuildTableL(
            _Dom_Kinematics.domKinematics a_kinematics,
            uicGeometry a_geometry) {
            // common things
            m_matrix.Init(m_tableOrigin);
            // Same steps as BuildTable: a 4*m_size flat table at the table origin.
            a_geometry.GeometryElements.Add(Table(m_nTableSlots * m_size, m_nTableSlots * m_size));
        }

        /// <summary>Build A-rotating table (RT or LRT)</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <param name="a_geometry">Geometry to put element to</param>
        public void BuildTableR(
            _Dom_Kinematics.domKinematics a_kinematics,
            uicGeometry a_geometry) {
            // Same test and shapes as the table part of Build4AxisTable: a nutated table and base
            // when the first rotary is 72°..108° from Z, otherwise a rotated table and base.
            if (Math.Acos(m_firstRotaryDirection.ScalarMultiply(new Dom.
                    Fundamental.domVector3D(0, 0, 1))) > Math.PI * 0.4 &&
                Math.Acos(m_firstRotaryDirection.ScalarMultiply(new Dom.
                    Fundamental.domVector3D(0, 0, 1))) < Math.PI * 0.6)    {
                m_matrix.InitMinRotation(new Dom.Fundamental.domVector3D(1, 0, 0),
                    m_firstRotaryDirection, m_tableOrigin);
                a_geometry.GeometryElements.Add(
                    NutatedTable(m_nTableSlots * m_size, m_size));
                a_geometry.GeometryElements.Add(
                    NutatedBase(m_nTableSlots * m_size, m_size));
            }
            else {
                m_matrix.Init(m_tableOrigin);
                a_geometry.GeometryElements.Add(
                    RotatedTable(2 * m_size));
                // The base is placed along the first rotary direction at its origin, after the
                // plate at the table origin.
                m_matrix.InitMinRotation(new Dom.Fundamental.domVector3D(0, 0, 1),
                    m_firstRotaryDirection, m_firstRotaryOrigin);
                a_geometry.GeometryElements.Add(
                    RotatedTableBase(1.5f * m_size));
            }
        }

        /// <summary>Build B-nutating table (LLT)</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <param name="a_geometry">Geometry to put element to</param>
        public void BuildTableLL(
            _Dom_Kinematics.domKinematics a_kinematics,
            uicGeometry a_geometry) {
            // Delegates to BuildTableL, so this variant draws the same fixed table.
            BuildTableL(a_kinematics, a_geometry);
        }

        /// <summary>Build L-linear, B-rotational, ... table (LLLT)</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <param name="a_geometry">Geometry to put element to</param>
        public void BuildTableLLL(
            _Dom_Kinematics.domKinematics a_kinematics,
            uicGeometry a_geometry) {
            // BuildTableLLL goes through BuildTableLL to BuildTableL.
            BuildTableLL(a_kinematics, a_geometry);
        }

        /// <summary>Build L-rotating table (LRT)</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <param name="a_geometry">Geometry to put element to</param>
        public void BuildTableLR(
            _Dom_Kinematics.domKinematics a_kinematics,
            uicGeometry a_geometry) {
            // Delegates to BuildTableR.
            BuildTableR(a_kinematics, a_geometry);
        }

        /// <summary>Build L-rotating, B-rotating table (LLRT)</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <param name="a_geometry">Geometry to put element to</param>
        public void BuildTableLLR(
            _Dom_Kinematics.domKinematics a_kinematics,
            uicGeometry a_geometry) {
            // BuildTableLLR goes through BuildTableLR to BuildTableR.
            BuildTableLR(a_kinematics, a_geometry);
        }

        /// <summary>Build L-rotating, A-rotating, trunnion table (LRRT)</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <param name="a_geometry">Geometry to put element to</param>
        public void BuildTableRR(
            _Dom_Kinematics.domKinematics a_kinematics,
            uicGeometry a_geometry) {
            // Same branches as the table part of Build5AxisTableTable. First rotary within 18° of
            // ±Z gives a rotated table, then either a wide cradle or a spherical head with a
            // rotated base, depending on the second rotary.
            if (Math.Acos(m_firstRotaryDirection.ScalarMultiply(new Dom.
                    Fundamental.domVector3D(0, 0, 1))) < Math.PI * 0.1 ||
                Math.Acos(m_firstRotaryDirection.ScalarMultiply(new Dom.
                    Fundamental.domVector3D(0, 0, 1))) > Math.PI*0.9){
                m_matrix.Init(m_tableOrigin);
                a_geometry.GeometryElements.Add(
                    RotatedTable(2 * m_size));
                if (Math.Acos(m_secondRotaryDirection.ScalarMultiply(new Dom.
                        Fundamental.domVector3D(0, 0, 1)))>Math.PI * 0.4 &&
                    Math.Acos(m_secondRotaryDirection.ScalarMultiply(new Dom.
                        Fundamental.domVector3D(0, 0, 1))) < Math.PI * 0.6){
                    m_matrix.InitMinRotation(new Dom.Fundamental.domVector3D(1, 0, 0),
                        m_secondRotaryDirection, m_secondRotaryOrigin);
                    a_geometry.GeometryElements.Add(
                        Cradle(4.2f * m_size, 0.8f * m_size));
                }else{
                    // The spherical head uses the reference (0,0,-1) on the first axis; the base
                    // that follows uses (0,0,1) on the second.
                    m_matrix.InitMinRotation(new Dom.Fundamental.domVector3D(0, 0, -1),
                        m_firstRotaryDirection,m_firstRotaryOrigin);
                    a_geometry.GeometryElements.Add(
                        SphericalHead(m_size));
                    m_matrix.InitMinRotation(new Dom.Fundamental.domVector3D(0, 0, 1),
                        m_secondRotaryDirection, m_secondRotaryOrigin);
                    a_geometry.GeometryElements.Add(
                        RotatedTableBase(1.5f * m_size));
                }
            }else{
                // Non-vertical first rotary: a 2*m_size table inside cradles of 2.2 by 0.6 and 4
                // by 1 times m_size on the first and second axes.
                m_matrix.Init(m_tableOrigin);
                a_geometry.GeometryElements.Add(
                    Table(2 * m_size,2 * m_size));
                m_matrix.InitMinRotation(new Dom.Fundamental.domVector3D(1, 0, 0),
                    m_firstRotaryDirection, m_firstRotaryOrigin);
                a_geometry.GeometryElements.Add(
                    Cradle(2.2f * m_size, 0.6f * m_size));
                m_matrix.InitMinRotation(new Dom.Fundamental.domVector3D(1, 0, 0),
                    m_secondRotaryDirection, m_secondRotaryOrigin);
                a_geometry.GeometryElements.Add(
                    Cradle(4 * m_size, m_size));
            }
        }

        /// <summary>Build L-linear, ..., trunnion table (LLRRT)</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <param name="a_geometry">Geometry to put element to</param>
        public void BuildTableLRR(
            _Dom_Kinematics.domKinematics a_kinematics,
            uicGeometry a_geometry) {
            // Delegates to BuildTableRR.
            BuildTableRR(a_kinematics, a_geometry);
        }

        /// <summary>Build fixed head (HL or HLL)</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <param name="a_geometry">Geometry to put element to</param>
        public void BuildHeadL(
            _Dom_Kinematics.domKinematics a_kinematics,
            uicGeometry a_geometry) {
            // common things
            m_matrix.InitMinRotation(new Dom.Fundamental.domVector3D(0,0,1),m_headDirection,m_headOrigin);
            // Same steps as BuildSpindle.
            a_geometry.GeometryElements.Add(Spindle(m_size));
            a_geometry.GeometryElements.Add(SpindleHolder(m_size));
        }

        /// <summary>Build rotary head (LR or LLR)</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <param name="a_geometry">Geometry to put element to</param>
        public void BuildHeadR(
            _Dom_Kinematics.domKinematics a_kinematics,
            uicGeometry a_geometry) {
            // common things
            m_matrix.Init(new Dom.Fundamental.domVector3D(0, 0, 1), m_headDirection, m_headOrigin);
            // The head spindle with a holder reaching from the head origin to the first rotary
            // origin.
            a_geometry.GeometryElements.Add(Spindle(m_size));
            a_geometry.GeometryElements.Add(
                SpindleHolderNutated(m_size, (m_firstRotaryOrigin - m_headOrigin).Length));

            // A first rotary perpendicular (72°..108°) to the head direction gives a nutated head
            // with a box handle; otherwise a RotatedHead is drawn at the rotary origin.
            if (Math.Acos(m_firstRotaryDirection.ScalarMultiply(m_headDirection)) > 
                Math.PI * 0.4 && Math.Acos(m_firstRotaryDirection.ScalarMultiply(m_headDirection)) < Math.PI * 0.6)
            {
                m_matrix.Init(new Dom.Fundamental.domVector3D(1, 0, 0), m_firstRotaryDirection, m_firstRotaryOrigin);
                a_geometry.GeometryElements.Add(NutatedHead(m_size, true));
            }
            else
            {
                m_matrix.Init(new Dom.Fundamental.domVector3D(0, 0, 1), m_firstRotaryDirection, m_firstRotaryOrigin);
                a_geometry.GeometryElements.Add(RotatedHead(m_size));
            }
        }

        /// <summary>Build trunnion head (LRR or LLRR)</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <param name="a_geometry">Geometry to put element to</param>
        public void BuildHeadRR(
            _Dom_Kinematics.domKinematics a_kinematics,
            uicGeometry a_geometry) {
            // common things
            m_matrix.Init(new Dom.Fundamental.domVector3D(0,0,1),m_headDirection, m_headOrigin);
            // The holder here reaches to the second rotary origin, which is the rotary nearest the
            // spindle in this layout.
            a_geometry.GeometryElements.Add(Spindle(m_size));
            a_geometry.GeometryElements.Add(
                SpindleHolderNutated(m_size, (m_secondRotaryOrigin - m_headOrigin).Length));

            // Second rotary perpendicular to the head direction: a nutated head without a box
            // handle; otherwise a spherical head.
            if (Math.Acos(m_secondRotaryDirection.ScalarMultiply(m_headDirection)) > Math.PI * 0.4 &&
                Math.Acos(m_secondRotaryDirection.ScalarMultiply(m_headDirection)) < Math.PI * 0.6)
            {
                m_matrix.Init(new Dom.Fundamental.domVector3D(1, 0, 0), m_secondRotaryDirection, m_secondRotaryOrigin);
                a_geometry.GeometryElements.Add(NutatedHead(m_size, false));
            }
            else
            {
                m_matrix.Init(new Dom.Fundamental.domVector3D(0, 0, 1), m_secondRotaryDirection, m_secondRotaryOrigin);
                a_geometry.GeometryElements.Add(SphericalHead(m_size));
            }

            // The first rotary always gets a RotatedHead, placed after the part on the second
            // rotary.
            m_matrix.Init(new Dom.Fundamental.domVector3D(0, 0, 1), m_firstRotaryDirection, m_firstRotaryOrigin);
            a_geometry.GeometryElements.Add(RotatedHead(m_size));
        }

        /// <summary>Build L-linear, ... , trunnion head (LLRR)</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <param name="a_geometry">Geometry to put element to</param>
        public void BuildHeadLRR(
            _Dom_Kinematics.domKinematics a_kinematics,
            uicGeometry a_geometry)
        {
            // Delegates to BuildHeadRR.
            BuildHeadRR(a_kinematics, a_geometry);
        }

        /// <summary>Build L-ratating head (LR)</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <param name="a_geometry">Geometry to put element to</param>
        public void BuildHeadLR(
            _Dom_Kinematics.domKinematics a_kinematics,
            uicGeometry a_geometry) {
            // Delegates to BuildHeadR.
            BuildHeadR(a_kinematics, a_geometry);
        }

        /// <summary>Build L-linear,..., head (LLR)</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <param name="a_geometry">Geometry to put element to</param>
        public void BuildHeadLLR(
            _Dom_Kinematics.domKinematics a_kinematics,
            uicGeometry a_geometry) {
            // Delegates to BuildHeadR, like BuildHeadLR.
            BuildHeadR(a_kinematics, a_geometry);
        }

        /// <summary>Build L-linear head (LL)</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <param name="a_geometry">Geometry to put element to</param>
        public void BuildHeadLL(
            _Dom_Kinematics.domKinematics a_kinematics,
            uicGeometry a_geometry)
        {
            // Delegates to BuildHeadL.
            BuildHeadL(a_kinematics, a_geometry);
        }

        /// <summary>Build L-linear, ..., head (LLL)</summary>
        /// <param name="a_kinematics">Machine parameters</param>
        /// <param name="a_geometry">Geometry to put element to</param>
        public void BuildHeadLLL(
            _Dom_Kinematics.domKinematics a_kinematics,
            uicGeometry a_geometry)
        {
            // Delegates to BuildHeadL, like BuildHeadLL.
            BuildHeadL(a_kinematics, a_geometry);
        }

        /// <summary>Build constructions for an axis</summary>
        /// <param name="a_geometry">Geometry of construction</param>
        /// <param name="a_name">Name of axis</param>
        /// <param name="a_origin">Location of axis</param>
        /// <param name="a_direction">Direction of axis</param>
        /// <param name="a_isLinear">TRUE if axis linear</param>
        /// <param name="a_size">Size of construction</param>
        private void AppendAxis(
            uicGeometry a_geometry,
            string a_name,
            _Point3D a_origin,
            _Point3D a_direction,
            float a_size,
            bool a_isLinear) {
            // create arrow for axis
            if (a_isLinear) {
                // Linear axes get a LinearArrow of full a_size; rotary axes get a RotaryArrow of
                // half that size. Both are stored in AxisVectors under the axis name.
                a_geometry.AxisVectors.Add(
                    a_name, LinearArrow(a_origin.Clone(), a_direction.Clone(), a_size));
            } else {
                a_geometry.AxisVectors.Add(
                    a_name, RotaryArrow(a_origin.Clone(), a_direction.Clone(), 0.5f * a_size));
            }

            // create center for axis
            _Point3D normalized_direction = a_direction.Clone();
            // The centre lies a_size along the unit direction from the origin: origin (0,0,0),
            // direction (0,0,2) and a_size 200 give (0,0,200).
            normalized_direction.Normalize();
            a_geometry.AxisCenters.Add(
                a_name,
                new _Dom.Fundamental.domVector3D(
                    (float)(a_origin.X + a_size * normalized_direction.X),
                    (float)(a_origin.Y + a_size * normalized_direction.Y),
                    (float)(a_origin.Z + a_size * normalized_direction.Z)));
        }

        /// <summary>Build constructions for axis list</summary>
        /// <param name="a_geometry">Geometry build</param>
        /// <param name="a_axisList">List of axis</param>
        /// <param name="a_origin">Location of axis</param>
        /// <param name="a_size">Size of constructions</param>
        private void BuildAxes(
            uicGeometry a_geometry,
            _Dom_Kinematics.domAxisList a_axisList,
            _Point3D a_origin,
            float a_size) {
            // A linear axis is anchored at a_origin, the attach point passed in; a rotary axis is
            // anchored at its own Origin.
            foreach (Veltelio.Postprocessor.Dom.Kinematics.domAxisBase axis in a_axisList) {
                Veltelio.Postprocessor.Dom.Kinematics.domAxisRotary rotary =
                    axis as Dom.Kinematics.domAxisRotary;
                if (rotary == null) {
                    AppendAxis(
                        a_geometry, axis.Name, a_origin.Clone(),
                        axis.Direction.Clone(), a_size, true);
                } else {
                    AppendAxis(
                        a_geometry, axis.Name, rotary.Origin.Clone(),
                        axis.Direction.Clone(), a_size, false);
                }
            }
        }

        /// <summary>Build constructions for axis</summary>
        /// <param name="a_geometry">Geometry build</param>
        /// <param name="a_kinematics">Kinematics describing machine</param>
        public void BuildAxes(
            uicGeometry a_geometry,
            _Dom_Kinematics.domKinematics a_kinematics) {
            // clear all constructions first
            a_geometry.AxisVectors.Clear();
            // Both collections are cleared first, so each call replaces the arrows and centres of
            // the previous one.
            a_geometry.AxisCenters.Clear();

            // calculate size of constructions
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D tableOrigin =
                a_kinematics.Table.AttachPoint.Origin.ToVector3D();
            Veltelio.Postprocessor.Dom.Fundamental.domVector3D headOrigin =
                a_kinematics.Head.AttachPoint.Origin.ToVector3D();

            // Axis size is the table-to-head distance floored at 100, then capped at a quarter of
            // the geometry's bounding radius. A radius of 2000 and a distance of 350 give min(500,
            // 350) = 350.
            float size = Math.Min(
                (float)(0.25 * a_geometry.BoundingBox.Radius),
                Math.Max(100, (tableOrigin - headOrigin).Length));

            m_matrix.Init();

            // table axis
            a_geometry.AxesCentreSize = 0.8f * size;
            // Table and head axes use arrows of 2*size, with centres 2*size along each axis;
            // AxesCentreSize is 0.8*size.
            BuildAxes(a_geometry, a_kinematics.Table.Axes, a_kinematics.Table.AttachPoint.Origin, 2 * size);

            // head axis
            BuildAxes(a_geometry, a_kinematics.Head.Axes, a_kinematics.Head.AttachPoint.Origin, 2 * size);
            // ToolVector and Orientation are added as linear arrows of size at the head attach
            // point, built from its Direction and its Orientation. Their names share AxisVectors
            // and AxisCenters with the axis names.
            AppendAxis(
                a_geometry, "ToolVector", a_kinematics.Head.AttachPoint.Origin,
                a_kinematics.Head.AttachPoint.Direction, size, true);
            AppendAxis(
                a_geometry, "Orientation", a_kinematics.Head.AttachPoint.Origin,
                a_kinematics.Head.AttachPoint.Orientation, size, true);
        }
    }
}
