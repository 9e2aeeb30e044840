using System;

namespace Pelsara.Framework.TweakPanel
{
    /// <summary>
    /// Lists a class's tweakable members under a category; TitleProperty names the member that
    /// labels each instance.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TweakableClassAttribute : Attribute
    {
        public TweakableClassAttribute(string category)
        {
            Category = category;
        }

        public string Category { get; private set; }
        public string TitleProperty { get; set; }
    }
}
