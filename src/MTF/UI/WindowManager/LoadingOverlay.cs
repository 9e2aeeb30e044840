using Pelsara.MTF.General;

namespace Pelsara.MTF.UI.WindowManager
{
    /// <summary>
    /// Covers the screen while the window manager switches environments; its object is active
    /// only while it shows.
    /// </summary>
    public class LoadingOverlay : SingletonBehaviour<LoadingOverlay>
    {
        public bool IsShowing { get; private set; }

        protected override void Awake()
        {
            base.Awake();
            gameObject.SetActive(false);
        }

        public void Show()
        {
            IsShowing = true;
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            IsShowing = false;
            gameObject.SetActive(false);
        }
    }
}
