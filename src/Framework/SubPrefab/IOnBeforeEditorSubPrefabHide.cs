/*
 * Callback run before a sub-prefab is hidden in the editor.
 */
namespace Pelsara.Framework.SubPrefab
{
    public interface IOnBeforeEditorSubPrefabHide
    {
        void OnBeforeEditorSubPrefabHide(SubPrefab subPrefab);
    }
}
