namespace Pelsara.MTF.Visuals
{
    /// <summary>
    /// Effects played on the pet, such as hearts when it is cared for.
    /// </summary>
    public enum VisualEffect
    {
        ShowLove,
        Poof
    }
}
