using System.Collections.Generic;
using Pelsara.MTF.Timelines;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.Tamatown
{
    /// <summary>
    /// A part of the welcome ceremony, played by the welcoming pets: one pet binder per welcomer,
    /// in order; binders without a welcomer stay empty.
    /// </summary>
    public class TamagotchiWelcomeCeremonySequenceController : SequenceController<TamagotchiWelcomeCeremonySequenceController.SetupData>
    {
        public class SetupData
        {
            private readonly List<GameObject> welcomeTamagotchiGOs;

            public SetupData(List<GameObject> welcomeTamagotchiGOs)
            {
                this.welcomeTamagotchiGOs = welcomeTamagotchiGOs;
            }

            public List<GameObject> WelcomeTamagotchiGOs
            {
                get { return welcomeTamagotchiGOs; }
            }
        }

        public override void Setup(SetupData setupData)
        {
            IList<TamagotchiInSequence> tamas = GetBindersByType<TamagotchiInSequence>();
            int count = Mathf.Min(tamas.Count, setupData.WelcomeTamagotchiGOs.Count);
            for (int i = 0; i < count; i++)
            {
                tamas[i].Setup(setupData.WelcomeTamagotchiGOs[i]);
            }
        }

        public void ClearAndDestroy()
        {
            Clear();
            Destroy(gameObject);
        }
    }
}
