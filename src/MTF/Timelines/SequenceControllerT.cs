namespace Pelsara.MTF.Timelines
{
    /// <summary>
    /// A sequence that is set up with data of type TSetup before it plays.
    /// </summary>
    public abstract class SequenceController<TSetup> : SequenceController
    {
        public abstract void Setup(TSetup setupData);
    }
}
