/*
 * Builds an axis-aligned box from two corner points as six faces, each with four corners and a
 * unit normal along one axis. GetSortedPlanes then orders those faces by a depth value computed
 * from a 4x4 transformation matrix. The faces are fixed once built; a new box needs a new
 * instance.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System.Linq;

namespace Veltelio.Postprocessor.Controls.OutputView
{
  /// <summary>
  /// Part of the PostDB option file model.
  /// </summary>
  public class domBoundBlock
  {
    /// <summary>
    /// Initialises a new instance of the <see cref="domBoundBlock"/> class.
    /// </summary>
    public domBoundBlock() : this(new domVector3D(), new domVector3D())
    {
    }

    /// <summary>
    /// Initialises a new instance of the <see cref="domBoundBlock"/> class.
    /// </summary>
    /// <param name="a_vec1">The vector 1.</param>
    /// <param name="a_vec2">The vector 2.</param>
    public domBoundBlock(domVector3D a_vec1, domVector3D a_vec2)
    {
      // a block is represented with two points
      // and three values how much the points difer on axis

      domVector3D delta = a_vec2 - a_vec1;
      // Every face corner is a_vec1 plus none, some or all of these three deltas. For example,
      // a_vec1 (0,0,0) and a_vec2 (2,3,4) give deltas 2, 3 and 4, so the right face lies at x=2,
      // the top face at y=3 and the back face at z=4.
      float xdif = delta.X;
      float ydif = delta.Y;
      float zdif = delta.Z;

      // making array of planes
      m_planes = new domBoundPlane[6];
      // LEFT
      m_planes[0] = new domBoundPlane(
       new domVector3D[]
            {
              a_vec1,                                          
              new domVector3D(a_vec1.X, a_vec1.Y, a_vec1.Z + zdif),           
              new domVector3D(a_vec1.X, a_vec1.Y + ydif, a_vec1.Z + zdif),    
              new domVector3D(a_vec1.X, a_vec1.Y + ydif, a_vec1.Z),           
            },
        new domVector3D(-1f, 0, 0));
      // FRONT
      m_planes[1] = new domBoundPlane(
        new domVector3D[]
            {
              a_vec1,                                          
              new domVector3D(a_vec1.X, a_vec1.Y + ydif, a_vec1.Z),           
              new domVector3D(a_vec1.X + xdif, a_vec1.Y + ydif, a_vec1.Z),    
              new domVector3D(a_vec1.X + xdif, a_vec1.Y, a_vec1.Z),           
            },
        new domVector3D(0, 0, -1f));
      // BOTTOM
      m_planes[2] = new domBoundPlane(
        new domVector3D[]
            {
              a_vec1,                                          
              new domVector3D(a_vec1.X + xdif, a_vec1.Y, a_vec1.Z),           
              new domVector3D(a_vec1.X + xdif, a_vec1.Y, a_vec1.Z + zdif),    
              new domVector3D(a_vec1.X, a_vec1.Y, a_vec1.Z + zdif),           
            },
        new domVector3D(0, -1f, 0));
      // RIGHT
      m_planes[3] = new domBoundPlane(
        new domVector3D[]
            {
              new domVector3D(a_vec1.X + xdif, a_vec1.Y, a_vec1.Z),           
              new domVector3D(a_vec1.X + xdif, a_vec1.Y + ydif, a_vec1.Z),    
              new domVector3D(a_vec1.X + xdif, a_vec1.Y + ydif, a_vec1.Z + zdif), 
              new domVector3D(a_vec1.X + xdif, a_vec1.Y, a_vec1.Z + zdif),    
            },
        new domVector3D(1f, 0, 0));
      // BACK
      m_planes[4] = new domBoundPlane(
        new domVector3D[]
            {
              new domVector3D(a_vec1.X + xdif, a_vec1.Y, a_vec1.Z + zdif),    
              new domVector3D(a_vec1.X + xdif, a_vec1.Y + ydif, a_vec1.Z + zdif), 
              new domVector3D(a_vec1.X, a_vec1.Y + ydif, a_vec1.Z + zdif),          
              new domVector3D(a_vec1.X, a_vec1.Y, a_vec1.Z + zdif),           
            },
        new domVector3D(0, 0, 1f));
      // TOP
      m_planes[5] = new domBoundPlane(
        new domVector3D[]
            {
              new domVector3D(a_vec1.X + xdif, a_vec1.Y + ydif, a_vec1.Z + zdif), 
              new domVector3D(a_vec1.X + xdif, a_vec1.Y + ydif, a_vec1.Z),           
              new domVector3D(a_vec1.X, a_vec1.Y + ydif, a_vec1.Z),          
              new domVector3D(a_vec1.X, a_vec1.Y + ydif, a_vec1.Z + zdif),    
            },
        new domVector3D(0, 1f, 0));
    }

    #region Properties
    /// <summary>
    /// Gets the sorted planes after matrix transformation
    /// </summary>
    /// <value>
    /// The sorted planes.
    /// </value>
    public System.Linq.IOrderedEnumerable<domBoundPlane> GetSortedPlanes(double[] a_matrix)
    {
      // In the grid in the comments the matrix indices run column by column, so 2, 6, 10 and 14
      // form its third row. Each face's key is that row applied to its normal, taken as a point
      // with w of 1. With the identity matrix the key is just normal.Z: front gives -1 and comes
      // first, back gives 1 and comes last. Left, bottom, right and top all give 0 and keep their
      // array order, since OrderBy is stable.
      var result = m_planes.OrderBy(o => a_matrix[2] * o.VectorNormal.X  //  0  4  8 12
                                       + a_matrix[6] * o.VectorNormal.Y     //  1  5  9 13
                                       + a_matrix[10] * o.VectorNormal.Z    //  2  6 10 14
                                       + a_matrix[14]                       //  3  7 11 15
                                   );
      // The ordering is deferred and keeps a reference to a_matrix, so the array is read each time
      // the result is enumerated, not when this method is called.
      return result;
    }
    #endregion

    /// <summary>
    /// Faces are stored in index order 0 to 5 as left, front, bottom, right, back, top. Sorting
    /// never reorders this array.
    /// </summary>
    public domBoundPlane[] m_planes; 
  }
}
