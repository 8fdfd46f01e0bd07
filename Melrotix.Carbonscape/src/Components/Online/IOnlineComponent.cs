namespace Melrotix.Carbonscape.Components.Online
{
    /// <summary>
    /// Marks components that read from or send to the CarbonScape server; signing in re-solves them.
    /// </summary>
    public interface IOnlineComponent
    {
    }
}
