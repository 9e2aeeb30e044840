/*
 * Callback run after a sub-prefab is shown in the editor.
 */
namespace Pelsara.Framework.SubPrefab
{
    public interface IOnAfterEditorSubPrefabShown
    {
        void OnAfterEditorSubPrefabShown(SubPrefab subPrefab);
    }
}
