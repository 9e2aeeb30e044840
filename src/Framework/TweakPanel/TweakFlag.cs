/*
 * Flags for tweak entries; Default is zero, meaning no flags.
 */
using System;

namespace Pelsara.Framework.TweakPanel
{
    [Flags]
    public enum TweakFlag
    {
        Default = 0,
        ReadOnly = 1
    }
}
