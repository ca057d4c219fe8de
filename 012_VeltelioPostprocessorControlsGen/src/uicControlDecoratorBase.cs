/*
 * Gives ICustomControlDecorator implementations empty virtual PrePaint and PostPaint methods, so a
 * subclass overrides only the paint stage it needs.
 */
using System.Drawing;
namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public abstract class uicControlDecoratorBase<T> : ICustomControlDecorator 
        where T : class
    {
        public virtual void PrePaint(Graphics a_gfx, params object[] a_params)
        { }
        public virtual void PostPaint(System.Drawing.Graphics a_gfx, params object[] a_params)
        {
        }
    }
}
