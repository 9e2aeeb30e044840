namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// A set of windows that IWindowService.CloseGroup closes together; a window names its group
    /// through Window.Group.
    /// </summary>
    public class WindowGroup
    {
    }
}
