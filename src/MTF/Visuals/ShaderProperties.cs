using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.MTF.Visuals
{
    /// <summary>
    /// A set of global shader values. Applying a set makes it the active one; restoring goes back
    /// to the set that was active before.
    /// </summary>
    public class ShaderProperties : MonoBehaviour
    {
        [SerializeField]
        private List<string> floatNames = new List<string>();

        [SerializeField]
        private List<float> floatValues = new List<float>();

        private static readonly List<ShaderProperties> activeStack = new List<ShaderProperties>();

        public void ApplyShaderProperties()
        {
            activeStack.Add(this);
            Apply();
        }

        public void RestoreLastActiveShaderProperties()
        {
            activeStack.Remove(this);
            if (activeStack.Count > 0)
            {
                activeStack[activeStack.Count - 1].Apply();
            }
        }

        private void Apply()
        {
            for (int i = 0; i < floatNames.Count; i++)
            {
                Shader.SetGlobalFloat(floatNames[i], floatValues[i]);
            }
        }
    }
}
