namespace Pelsara.MTF.UI.Floaters
{
    /// <summary>
    /// The kind of message a floater shows.
    /// </summary>
    public enum FloaterType
    {
        Positive
    }
}
