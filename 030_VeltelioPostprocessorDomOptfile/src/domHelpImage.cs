/*
 * A named help image in the optfile that holds a System.Drawing image and visits as a help image.
 * Setting Image to a different object raises DocumentHelpChanged, the same action the help
 * document uses.
 */
#region Using directives
using System.Drawing;
using Veltelio.Postprocessor.Dom.Fundamental;
#endregion

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public	class	domHelpImage
		: domNamedElement<IOptfileVisitor>
		, IHelpImageRO
	{
		#region Object constructor
		public domHelpImage(string a_sId, string a_sName)
			: base(a_sId, a_sName)
		{
		}
		#endregion

		#region IOptfile properties

		public	override	Fundamental.eContext	Context { get { return	Fundamental.eContext.HelpImage; } }
		#endregion

		#region IOptfile methods
		public	override	void	Accept(IOptfileVisitor a_visitor)
		{
			a_visitor.VisitHelpImage(this);
		}
		#endregion

		#region IOptfileElement implementation
		public	override	object	Clone()
		{
			return	Clone<domHelpImage>();
		}
		#endregion

		#region IHelpImageRO
		[Comparable]
		public	Image	Image	
		{ 	
			get
			{
				return	m_Image;
			}
				
			set
			{
				// Images are compared by reference, so assigning the same Image object again
				// notifies nothing.
				if	(m_Image	==	value)
				{
					return;
				}

				m_Image = value;

				Notify(CreateNotification(Fundamental.eAction.DocumentHelpChanged, this));
			}
		}
		#endregion

		#region Object attributes
		private	Image	m_Image;
		#endregion

		#region Object methods
		public	void	Assign(domHelpImage	a_obj)
		{
			// Copies only the image reference, without notification, because it bypasses the
			// setter.
			m_Image = a_obj.Image;
		}

		public	override	void	CheckName(string	a_sName)
		{
			// Keeping the current name throws; any other name is checked by the shared state name
			// checker.
			if	(a_sName.Equals(Name))
			{
				throw	new	domExceptionNull();
			}
			else
			{
				Fundamental.domNameChecker<domNameCheckerOfState>.Instance.Check(a_sName);
			}
		}
		#endregion

	}
}
