/*
 * Marks a serialized string field as a scene choice, defaulting to build scenes and a non-object
 * display, with an optional InFolder setting.
 */
namespace Pelsara.MTF.Initialization.Scenes
{
    using UnityEngine;

    public class SceneSelectAttribute : PropertyAttribute
    {
        public SceneSelectAttribute()
        {
            this.BuildScenes = true;
            this.ShowAsObject = false;
        }

        public bool BuildScenes { get; set; }

        public bool ShowAsObject { get; set; }

        public string InFolder { get; set; }
    }
}
