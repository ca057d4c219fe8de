/*
 * Read-write multiaxis settings: Euler convention, workplane definition, constant surface speed,
 * linearization, and a tolerance with its own use flag.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public interface IMultiaxis
	{
		eEulerConventions EulerConvention { get; set; }
		bool UseConstantSurfaceSpeed { get; set; }
		bool Linearization { get; set; }
		double Tolerance { get; set; }
		bool UseSpecificTolerance { get; set; }
		eWorkplaneDefinition WorkplaneDefinition { get; set; }
	}
}
