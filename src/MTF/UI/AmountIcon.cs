using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI
{
    /// <summary>
    /// An icon with an amount beside it.
    /// </summary>
    public class AmountIcon : MonoBehaviour
    {
        [SerializeField]
        private StyledText amountText;

        public void SetAmountText(int amount)
        {
            amountText.Text = amount.ToString();
        }
    }
}
