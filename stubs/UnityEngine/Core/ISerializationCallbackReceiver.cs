// Stand-in for UnityEngine.ISerializationCallbackReceiver (called around the engine's serialization:
// Instantiate copies and Resources data files).
namespace UnityEngine
{
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();

        void OnAfterDeserialize();
    }
}
