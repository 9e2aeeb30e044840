/*
 * Exposes a state; out makes the type parameter covariant.
 */
namespace Pelsara.MTF.UI.Generic
{
    public interface IStateful<out StateType>
    {
        StateType State { get; }
    }
}
