// Stand-in for UnityEngine.TextAsset (a text file loaded from Resources).
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] data;

        internal TextAsset(byte[] bytes)
        {
            data = bytes;
        }

        public string text => Encoding.UTF8.GetString(data).TrimStart('\uFEFF');
    }
}
