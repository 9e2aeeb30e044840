using Pelsara.Framework.SubPrefab;

namespace Pelsara.MTF.UI.Generic
{
    public class GenericRewardGUISubPrefab : SubPrefab<GenericRewardGUI>
    {
        /// <summary>
        /// Takes the shown reward away.
        /// </summary>
        public void Remove()
        {
            Instance.gameObject.SetActive(false);
        }
    }
}
