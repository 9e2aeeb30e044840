/*
 * Shows player currency amounts and prices in the UI. PlayerCurrencyGUI binds to one currency's
 * player amount and redraws through the base CurrencyGUI on every change. It prints large values
 * in a shortened "k"/"m" form and has a matching parser. PriceGUI tracks a Price and recolours its
 * amount text whenever the paying currency changes whether the price can be paid. The button and
 * sub-prefab classes only forward click events, prices and colour settings to the instance they
 * wrap.
 */
namespace Pelsara.MTF.UI.Activities
{
	public class PlayerCurrencyGUI : CurrencyGUI, Pelsara.Pooling.IOnDespawn
	{
		// Fields
		[UnityEngine.SerializeField]
		private Pelsara.MTF.Currencies.CurrencyID targetCurrencyID;

		/// <summary>
		/// Currency actually bound, taken from targetCurrencyID in Awake; OnEnable and OnDestroy
		/// check it for null before touching its amount.
		/// </summary>
		private Pelsara.MTF.Currencies.CurrencyID currencyID;

		private const int MAX_ALLOWED_DIGITS_COUNT = 4;

		/// <summary>
		/// Computed lazily once per type as 10^4 - 1 = 9999, so values of up to four digits are
		/// shown in full.
		/// </summary>
		private static System.Nullable<int> maxAllowedValueBeforeShortened;
		/// <summary>
		/// These delegates are built once and shared by every instance, so Awake and Initialize
		/// reuse them instead of creating a new delegate per view.
		/// </summary>
		private static DG.Tweening.IntToString cachedCurrencyToString;
		private static DG.Tweening.IntToString cachedInitializeCurrencyToString;
		private static System.Func<string, int> cachedStringToCurrency;
		// Properties
		private static int MaxAllowedValueBeforeShortened
		{
			get
			{
				if (!PlayerCurrencyGUI.maxAllowedValueBeforeShortened.HasValue)
				{
					PlayerCurrencyGUI.maxAllowedValueBeforeShortened = (int)UnityEngine.Mathf.Pow(10f, MAX_ALLOWED_DIGITS_COUNT) - 1;
				}
				return PlayerCurrencyGUI.maxAllowedValueBeforeShortened.Value;
			}
		}

		// Methods
		protected virtual void Awake()
		{
			if (PlayerCurrencyGUI.cachedCurrencyToString == null)
			{
				PlayerCurrencyGUI.cachedCurrencyToString = Pelsara.MTF.UI.Activities.PlayerCurrencyGUI.PlayerCurrencyToString;
			}
			this.currencyToStringMethod = PlayerCurrencyGUI.cachedCurrencyToString;
			this.Initialize(this.targetCurrencyID);
		}
		
		/// <summary>
		/// Binds the view to a currency: installs the formatter and parser, subscribes to amount
		/// changes, then draws the current amount at once so the text is right before the first
		/// change event arrives.
		/// </summary>
		private void Initialize(Pelsara.MTF.Currencies.CurrencyID targetItem)
		{
			if (PlayerCurrencyGUI.cachedInitializeCurrencyToString == null)
			{
				PlayerCurrencyGUI.cachedInitializeCurrencyToString = Pelsara.MTF.UI.Activities.PlayerCurrencyGUI.PlayerCurrencyToString;
			}
			this.currencyToStringMethod = PlayerCurrencyGUI.cachedInitializeCurrencyToString;
			if (PlayerCurrencyGUI.cachedStringToCurrency == null)
			{
				PlayerCurrencyGUI.cachedStringToCurrency = Pelsara.MTF.UI.Activities.PlayerCurrencyGUI.StringToPlayerCurrency;
			}
			this.stringToCurrencyMethod = PlayerCurrencyGUI.cachedStringToCurrency;
			this.currencyID = targetItem;
			this.RegisterListeners();
			this.SetPrice(targetItem, targetItem.PlayerAmount.Value);
		}
		
		/// <summary>
		/// Removing before adding keeps exactly one subscription even though both Initialize and
		/// OnEnable call this; delegate removal matches by target and method, so a newly created
		/// delegate still finds the earlier one.
		/// </summary>
		private void RegisterListeners()
		{
			this.currencyID.PlayerAmount.OnValueChangeEvent -= new Pelsara.MTF.Tools.Observables.IntChangeDelegate(this.OnValueChangeEvent);
			this.currencyID.PlayerAmount.OnValueChangeEvent += new Pelsara.MTF.Tools.Observables.IntChangeDelegate(this.OnValueChangeEvent);
		}
		
		private void OnValueChangeEvent(int previousValue, int newValue, int change)
		{
			this.UpdateAmount(newValue);
		}
		
		/// <summary>
		/// Called by the pool on despawn; drops the subscription so a pooled view stops updating
		/// while it waits for reuse.
		/// </summary>
		public void OnDespawn()
		{
			this.currencyID.PlayerAmount.OnValueChangeEvent -= new Pelsara.MTF.Tools.Observables.IntChangeDelegate(this.OnValueChangeEvent);
		}
		
		protected virtual void OnEnable()
		{
			// Skips when no currency is bound; otherwise re-subscribes and redraws from the
			// currency's current value.
			if (this.currencyID != null)
			{
				this.RegisterListeners();
				this.SetPrice(this.currencyID, this.currencyID.PlayerAmount.Value);
			}
		}
		
		protected virtual void OnDestroy()
		{
			if (this.currencyID != null)
			{
				this.currencyID.PlayerAmount.OnValueChangeEvent -= new Pelsara.MTF.Tools.Observables.IntChangeDelegate(this.OnValueChangeEvent);
			}
		}
		
		private static string ToStringWithSingleDigitAfterComma(float f)
		{
			// One decimal with the current culture's separator; StringToPlayerCurrency uses
			// float.TryParse without a culture, which also reads the current culture, so both
			// sides agree.
			return f.ToString("F1", System.Globalization.CultureInfo.CurrentCulture);
		}
		
		/// <summary>
		/// Values up to 9999 print in full. 12345 gives 12.3k (one decimal below 100000), 250000
		/// gives 250k (floored), 1500000 gives 1.5m and 250000000 gives 250m.
		/// </summary>
		private static string PlayerCurrencyToString(int value)
		{
			if (value > PlayerCurrencyGUI.MaxAllowedValueBeforeShortened)
			{
				if ((value > 1000) && (value < 1000000))
				{
					float thousands = value / 1000f;
					if (value < 100000)
					{
						return PlayerCurrencyGUI.ToStringWithSingleDigitAfterComma(thousands) + "k";
					}
					return UnityEngine.Mathf.FloorToInt(thousands) + "k";
				}
				if (value >= 1000000)
				{
					float millions = value / 1000000f;
					if (value < 100000000)
					{
						return PlayerCurrencyGUI.ToStringWithSingleDigitAfterComma(millions) + "m";
					}
					return UnityEngine.Mathf.FloorToInt(millions) + "m";
				}
			}
			return value.ToString();
		}
		
		/// <summary>
		/// Inverse of PlayerCurrencyToString, but lossy for shortened values: "12.3k" yields about
		/// 12300, not the 12345 it was made from. Text that fails to parse, including an empty
		/// string, yields 0 because the TryParse results are not checked.
		/// </summary>
		private static int StringToPlayerCurrency(string s)
		{
			int result = 0;
			if (s.EndsWith("k"))
			{
				string thousandsText = s.Substring(0, s.Length - 1);
				float thousands;
				float.TryParse(thousandsText, out thousands);
				// FloorToInt drops any fraction left over from the float multiplication.
				result = UnityEngine.Mathf.FloorToInt(thousands * 1000f);
			}
			else
			{
				if (s.EndsWith("m"))
				{
					string millionsText = s.Substring(0, s.Length - 1);
					float millions;
					float.TryParse(millionsText, out millions);
					result = UnityEngine.Mathf.FloorToInt(millions * 1000f * 1000f);
				}
				else
				{
					int.TryParse(s, out result);
				}
			}
			return result;
		}
		
	}
	/// <summary>
	/// Price display with a button; subscribers to OnClickEvent are attached directly to the
	/// wrapped GenericButtonSubprefab.
	/// </summary>
	public class PriceButton : PriceGUI
	{
		[UnityEngine.SerializeField]
		private Pelsara.MTF.UI.Generic.GenericButtonSubprefab button;
		public event System.Action OnClickEvent
		{
			add
			{
				this.button.OnClickEvent += value;
			}
			remove
			{
				this.button.OnClickEvent -= value;
			}
		}
	}
	/// <summary>
	/// Sub-prefab wrapper that exposes the click event and SetPrice of its PriceButton instance.
	/// </summary>
	public class PriceButtonSubPrefab : Pelsara.Framework.SubPrefab.SubPrefab<Pelsara.MTF.UI.Activities.PriceButton>
	{
		[UnityEngine.SerializeField]
		private Pelsara.MTF.Currencies.Price priceInEditor;

		public event System.Action OnClickEvent
		{
			add
			{
				this.Instance.OnClickEvent += value;
			}
			remove
			{
				this.Instance.OnClickEvent -= value;
			}
		}
		
		public void SetPrice(Pelsara.MTF.Currencies.Price price)
		{
			this.Instance.SetPrice(price);
		}

		protected override void OnValidate()
		{
			base.OnValidate();
		}
	}
	public class PriceGUI : CurrencyGUI
	{
		
		/// <summary>
		/// Price currently shown; its currency's change event is the one subscribed, so that
		/// handler is removed before this field is replaced and on destroy.
		/// </summary>
		private Pelsara.MTF.Currencies.Price price;
		
		private UnityEngine.Color defaultCurrencyColor;
		
		private UnityEngine.Color notEnoughCurrencyColor;
		
		/// <summary>
		/// Set only by SetColors; once true, the custom colours are used for both the affordable
		/// and the unaffordable state.
		/// </summary>
		private bool useCustomTextColors;
		
		/// <summary>
		/// Outside play mode the base still updates the text, but no listener is added and the
		/// colours are not refreshed.
		/// </summary>
		public override void SetPrice(Pelsara.MTF.Currencies.Price price)
		{
			if (this.price != null)
			{
				this.price.CurrencyID.PlayerAmount.OnValueChangeEvent -= new Pelsara.MTF.Tools.Observables.IntChangeDelegate(this.OnValueChange);
			}
			this.price = price;
			base.SetPrice(price);
			if (!UnityEngine.Application.isPlaying)
			{
				return;
			}
			// Removing first keeps one subscription per currency when SetPrice is called
			// repeatedly; a handler on a previously set currency is removed above.
			price.CurrencyID.PlayerAmount.OnValueChangeEvent -= new Pelsara.MTF.Tools.Observables.IntChangeDelegate(this.OnValueChange);
			price.CurrencyID.PlayerAmount.OnValueChangeEvent += new Pelsara.MTF.Tools.Observables.IntChangeDelegate(this.OnValueChange);
			this.UpdateNotEnough();
		}
		
		private void OnValueChange(int previousvalue, int newvalue, int change)
		{
			this.UpdateNotEnough();
		}
		
		protected virtual void OnDestroy()
		{
			if (this.price != null)
			{
				this.price.CurrencyID.PlayerAmount.OnValueChangeEvent -= new Pelsara.MTF.Tools.Observables.IntChangeDelegate(this.OnValueChange);
			}
		}
		
		/// <summary>
		/// Four cases: affordable with custom colours uses defaultCurrencyColor; affordable without
		/// them clears the override so the text keeps its own colour; unaffordable uses
		/// notEnoughCurrencyColor, or red when no custom colours are set.
		/// </summary>
		private void UpdateNotEnough()
		{
			if (this.price == null)
			{
				return;
			}
			if (this.price.CanBePaid)
			{
				if (this.useCustomTextColors)
				{
					this.amountText.TextColor = this.defaultCurrencyColor;
					this.amountText.OverrideColor = true;
				}
				else
				{
					this.amountText.OverrideColor = false;
				}
			}
			else
			{
				if (this.useCustomTextColors)
				{
					this.amountText.TextColor = this.notEnoughCurrencyColor;
					this.amountText.OverrideColor = true;
				}
				else
				{
					this.amountText.OverrideColor = true;
					this.amountText.TextColor = UnityEngine.Color.red;
				}
			}
		}
		
		/// <summary>
		/// Switches to custom colours and recolours at once; calling it before any price is set
		/// just stores them, because UpdateNotEnough returns while price is null.
		/// </summary>
		public void SetColors(UnityEngine.Color targetEnoughCurrencyColor, UnityEngine.Color targetMissingCurrencyColor)
		{
			this.defaultCurrencyColor = targetEnoughCurrencyColor;
			this.notEnoughCurrencyColor = targetMissingCurrencyColor;
			this.useCustomTextColors = true;
			this.UpdateNotEnough();
		}
	}
	public class PriceGUISubPrefab : Pelsara.Framework.SubPrefab.SubPrefab<Pelsara.MTF.UI.Activities.PriceGUI>
	{
		
		[UnityEngine.SerializeField]
		private Pelsara.MTF.Currencies.Price priceInEditor;
		
		[UnityEngine.SerializeField]
		private bool overrideColors;
		
		[UnityEngine.SerializeField]
		[Pelsara.Framework.Attributes.HideIf("overrideColors", false)]
		private UnityEngine.Color defaultCurrencyColor;
		
		[UnityEngine.SerializeField]
		[Pelsara.Framework.Attributes.HideIf("overrideColors", false)]
		private UnityEngine.Color notEnoughCurrencyColor;
		
		public void SetPrice(Pelsara.MTF.Currencies.Price price)
		{
			this.Instance.SetPrice(price);
		}
		
		/// <summary>
		/// Colours are pushed to the instance right after it is created, so they are already in
		/// place when a price is set later.
		/// </summary>
		protected override void OnInstantiate()
		{
			base.OnInstantiate();
			if (this.overrideColors)
			{
				this.Instance.SetColors(this.defaultCurrencyColor, this.notEnoughCurrencyColor);
			}
		}

		protected override void OnValidate()
		{
			base.OnValidate();
		}
	}
}
