/*
 * Contract for registering objects and named actions with the tweak panel.
 */
using System;

namespace Pelsara.Framework.TweakPanel
{
    public interface ITweakPanelService
    {
        void RegisterTweakableObject (object instance);
        void UnregisterTweakableObject (object instance);
        /// <summary>
        /// doAfterAction defaults to Refresh when not given.
        /// </summary>
        void AddTweakAction (object target, Action action, string name, DoAfterAction doAfterAction = DoAfterAction.Refresh);
        bool IsOpen ();
    }
}
