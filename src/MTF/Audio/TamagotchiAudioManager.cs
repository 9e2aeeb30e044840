using Pelsara.Framework.Audio;
using Pelsara.Framework.Audio.Library;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.General;
using UnityEngine;

namespace Pelsara.MTF.Audio
{
    /// <summary>
    /// The game's audio service: plays the sounds that belong to no object of their own, such as
    /// earning currency.
    /// </summary>
    public class TamagotchiAudioManager : AutoRegisterService<TamagotchiAudioManager>, IAudioService
    {
        [SerializeField]
        private AudioKeyReference earnCoinsAudio;

        [SerializeField]
        private AudioKeyReference earnDiamondsAudio;

        public void PlayEarnCurrencyAudio(CurrencyID currencyID)
        {
            (currencyID == CurrencyID.Coins ? earnCoinsAudio : earnDiamondsAudio).Play(this);
        }
    }
}
