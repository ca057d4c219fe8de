/*
 * Turns a data provider's content into a domOptfile or a domOptfileSatellite.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    public interface IOptfileReader
    {
        domOptfile Load(IOptfileDataProvider a_dataProvider);
        
        domOptfileSatellite LoadSatellite(IOptfileDataProvider a_dataProvider);
    }
}
