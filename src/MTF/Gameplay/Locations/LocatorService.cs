namespace Pelsara.MTF.Gameplay.Locations
{
    /// <summary>
    /// The service scene locations are found through. Here each LocationID keeps its own reporter,
    /// so the service holds nothing; it is only named as a dependency.
    /// </summary>
    public class LocatorService
    {
    }
}
