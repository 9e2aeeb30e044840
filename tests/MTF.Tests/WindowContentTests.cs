using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Onboarding;
using UnityEngine;
using Xunit;

namespace MTF.Tests
{
    /// <summary>
    /// The windows' content (src/Resources/Windows) as a returning player meets it from the host: the currency
    /// bar, the coin converter, the store's way back, the credits, the town's home button and the careers' texts.
    /// </summary>
    [Collection("Engine")]
    public class WindowContentTests
    {
        private const string Windows = "TamagotchiWindowManager/";

        public WindowContentTests()
        {
            PlayerPrefs.DeleteAll();
            ActivitiesTests.Boot();
            foreach (TutorialID tutorial in TutorialID.Values)
                tutorial.SetComplete();
            ActivitiesTests.Boot();
            // The player's data lives as long as the process: each test starts with no coins and no diamonds.
            CurrencyID.Coins.Subtract(CurrencyID.Coins.PlayerAmount.Value);
            CurrencyID.Diamonds.Subtract(CurrencyID.Diamonds.PlayerAmount.Value);
            CareTutorialsTests.Play("seconds 5");
        }

        private static string Text(string path) => Host.Program.Find(Windows + path).GetComponent<UnityEngine.UI.Text>().text;

        [Fact]
        public void TheCurrencyBarShowsTheCoinsAndDiamondsAndFollowsThem()
        {
            Assert.Equal("0", Text("Currency/Coins/amountText"));
            CurrencyID.Coins.Add(25);
            CurrencyID.Diamonds.Add(3);
            CareTutorialsTests.Play("seconds 1");
            Assert.Equal("25", Text("Currency/Coins/amountText"));
            Assert.Equal("3", Text("Currency/Diamonds/amountText"));
        }
    }
}
