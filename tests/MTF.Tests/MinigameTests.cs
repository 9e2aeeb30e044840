/*
 * Exercises the three minigames (match three, piano tiles, planet hop), their end-of-game payout
 * and the daily challenge, then the same games reached through the arcade with the host's command
 * runner. MinigameTests builds each game manager on an inactive GameObject, fills its private
 * fields through Set with prefabs that Prefab returns for the factory lambdas given it, activates
 * it, and then drives it by stepping the engine loop in fixed frames. Each test instance resets
 * the engine and adds the player services, ads, windows and analytics before the test body runs.
 * Dispose takes the player back out of the Playing sequence. ArcadeTests instead boots a returning
 * player and plays taps and waits by object path, reading the results from the game's currencies,
 * windows and screen text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Pelsara.Framework.Audio.Library;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF;
using Pelsara.MTF.Ads;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.GameStateMachines;
using Pelsara.MTF.General;
using Pelsara.MTF.Minigames;
using Pelsara.MTF.Minigames.MatchThree;
using Pelsara.MTF.Minigames.PianoTiles;
using Pelsara.MTF.Minigames.PlanetHop;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Player;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.Store;
using Pelsara.MTF.UI.WindowManager;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static Host.Content;

namespace MTF.Tests
{
    /// <summary>The window service with only the continue dialog, which the games ask at their end.</summary>
    public class MinigameTestWindowManager : TamagotchiWindowManager
    {
        protected override IEnumerable<WindowID> GetWindowIDs()
        {
            // The ID is made in memory rather than loaded, and its name is the only thing that
            // marks it as the continue dialog.
            WindowID id = ScriptableObject.CreateInstance<WindowID>();
            id.name = "WatchAdDialog";
            return new[] { id };
        }
    }

    [Collection("Engine")]
    public class MinigameTests : IDisposable
    {
        /// <summary>
        /// A static constructor runs once per process, before the first instance; the "N" GUID
        /// format gives 32 hex digits with no dashes, so every run gets a folder that no earlier
        /// run wrote.
        /// </summary>
        static MinigameTests()
        {
            // A save file of their own, so that the player starts new.
            Environment.SetEnvironmentVariable("MTF_DATA_DIR", Path.Combine(Path.GetTempPath(), "mtf-minigame-tests-" + Guid.NewGuid().ToString("N")));
        }

        public MinigameTests()
        {
            // xUnit makes a new instance for each test, so every test starts from a reset engine;
            // the reset comes first so the objects added below belong to the fresh world.
            EngineLoop.Reset();
            // Registers the pet, player and career only if they are missing, so a second test in
            // the same process does not register them twice.
            TestServices.RegisterPlayer();
            // Ads are never ready, so no continue is offered.
            new GameObject("Ads").AddComponent<AdsService>();
            new GameObject("Windows").AddComponent<MinigameTestWindowManager>();
            new GameObject("Analytics").AddComponent<AnalyticsService>();
        }

        /// <summary>A game keeps the player in a sequence until the score window closes; none is open here.</summary>
        public void Dispose()
        {
            // xUnit calls this after each test; without it the next test would start with the
            // Playing sequence still active.
            GameState.InSequence.Deactivate(Pelsara.MTF.Activities.ActivityID.Playing);
        }

        /// <summary>An inactive object with the component, so its fields can be set before Awake.</summary>
        internal static T Inactive<T>(string name) where T : Component
        {
            var gameObject = new GameObject(name);
            // Deactivating before AddComponent holds back Awake until the caller calls
            // SetActive(true), after its Set calls.
            gameObject.SetActive(false);
            return gameObject.AddComponent<T>();
        }

        /// <summary>Runs frames until the condition holds (a board at rest after its cascades).</summary>
        private static void RunUntil(Func<bool> condition)
        {
            // At most 900 frames of 1/30 s, which is 30 s of game time; the assertion after the
            // loop fails the test if the condition never came true.
            for (int frame = 0; frame < 900 && !condition(); frame++)
            {
                EngineLoop.Step(1f / 30f);
            }
            Assert.True(condition());
        }

        private static int Payout(int pickups, int score, int coinPerScore)
        {
            // Integer division drops the remainder: with 3 pickups, a score of 95 and 10 per coin
            // this gives 3 + 9 = 12, or 24 with the coin doubler owned.
            int coins = pickups + score / coinPerScore;
            return StoreItem.CoinDoubler.IsOwned ? coins * 2 : coins;
        }

        private static MatchThreeManager MatchThree(string rows)
        {
            var gems = new List<Gem>();
            // One prefab for every bonus and colour pair, so the manager can spawn any gem a
            // cascade or a special match asks for.
            foreach (GemBonus bonus in Enum.GetValues(typeof(GemBonus)))
            {
                foreach (GemColor color in Enum.GetValues(typeof(GemColor)))
                {
                    gems.Add(Prefab("Tests/Gems/" + color + bonus, () =>
                    {
                        var gem = new GameObject("Gem").AddComponent<Gem>();
                        Set(gem, "gemColor", color);
                        Set(gem, "gemBonus", bonus);
                        new GameObject("Sprite").AddComponent<SpriteRenderer>().transform.SetParent(gem.transform);
                        return gem.gameObject;
                    }).GetComponent<Gem>());
                }
            }

            var manager = Inactive<MatchThreeManager>("MatchThree");
            Set(manager, "gemPrefabs", gems.ToArray());
            manager.gameObject.SetActive(true);
            // One frame after activation lets the manager finish its start-up before the tutorial
            // board is laid.
            EngineLoop.Step(1f / 30f);

            // Rows from the top; b g o p y are the colours, x-major as the tutorial gives them.
            string[] lines = rows.Split('\n');
            var colors = new GemColor[49];
            for (int x = 0; x < 7; x++)
            {
                for (int y = 0; y < 7; y++)
                {
                    // Column-major index x * 7 + y, with lines[6 - y] so that y = 0 is the last
                    // text line: x = 0, y = 0 reads the bottom row "bbgbybg" at 0, 'b', which is
                    // index 0 in "bgopy".
                    colors[x * 7 + y] = (GemColor)"bgopy".IndexOf(lines[6 - y][x]);
                }
            }
            manager.StartWithTutorial(colors);
            // The tutorial board may settle through falls first, so moves are only made once the
            // board accepts input.
            RunUntil(() => manager.IsInteractable);
            return manager;
        }

        private static PianoTilesManager PianoTiles()
        {
            GameObject tile = Prefab("Tests/PianoTile", () =>
            {
                var newTile = new GameObject("Tile").AddComponent<PianoTilesTile>();
                // Four audio entries, one per note column, matching the 4 by 4 grid set below.
                Set(newTile, "noteblockAudio", new[] { new AudioKeyReference(), new AudioKeyReference(), new AudioKeyReference(), new AudioKeyReference() });
                return newTile.gameObject;
            });

            var manager = Inactive<PianoTilesManager>("PianoTiles");
            Set(manager, "tilePrefab", tile.GetComponent<PianoTilesTile>());
            Set(manager, "gridSize", new Point { x = 4, y = 4 });
            manager.gameObject.SetActive(true);
            EngineLoop.Step(1f / 30f);
            return manager;
        }

        [Fact]
        public void MatchThreeSwapsThatMatchScoreAndCascadeOthersGoBack()
        {
            MatchThreeManager manager = MatchThree(
                "opybgop\n" +
                "bgopybg\n" +
                "pybgopy\n" +
                "gopybgo\n" +
                "ybpopyb\n" +
                "oggbgop\n" +
                "bbgbybg");
            int moves = manager.MovesLeft;
            int greens = 0;
            Action<int> onGreen = count => greens += count;
            Events.Minigame.MatchThree.OnGreenGemMatch += onGreen;

            // No line: the gems go back and no move is spent.
            Gem left = manager.GetGridGem(5, 5);
            // The gem at (5, 5) is the 'b' in the second text line; the mostly rightward swipe
            // pairs it with the 'g' at (6, 5), which forms no line, so the board must return it to
            // the same cell.
            manager.DoSwipe(left, new Vector2(40f, 5f));
            RunUntil(() => manager.IsInteractable);
            Assert.Same(left, manager.GetGridGem(5, 5));
            Assert.Equal(moves, manager.MovesLeft);
            Assert.Equal(0, manager.Score);

            // Three blues in the bottom row; the greens above them fall next to a green and clear
            // in a second step, which counts double.
            manager.SetClicked(manager.GetGridGem(2, 0));
            manager.SetClicked(manager.GetGridGem(3, 0));
            RunUntil(() => manager.IsInteractable);
            // The handler is removed before the asserts so a failure does not leave it attached to
            // the static event for later tests.
            Events.Minigame.MatchThree.OnGreenGemMatch -= onGreen;

            int perGem = MinigameSettingsSheet.MatchThree.ScorePerGem;
            Assert.Equal(moves - 1, manager.MovesLeft);
            // The first clear is worth 3 per gem and the cascade's three gems count double, so at
            // least 3 + 6 = 9 times ScorePerGem.
            Assert.True(manager.Score >= 3 * perGem + 2 * 3 * perGem);
            Assert.Equal(manager.Score, manager.RoundScore);
            Assert.True(greens >= 3);

            // The board is full again, every gem where the grid says, with no line left (colour
            // bombs match nothing).
            Gem[,] grid = manager.GetGrid();
            // Colour bombs are left out because their colour field does not make them part of a
            // line.
            bool Line(Gem a, Gem b, Gem c) => a.GemBonus != GemBonus.ColorBomb && b.GemBonus != GemBonus.ColorBomb
                && c.GemBonus != GemBonus.ColorBomb && a.GemColor == b.GemColor && b.GemColor == c.GemColor;
            for (int x = 0; x < 7; x++)
            {
                for (int y = 0; y < 7; y++)
                {
                    // Every gem's own coordinates must match its cell, so nothing was left
                    // half-moved after the cascades.
                    Assert.Equal((x, y), (grid[x, y].X, grid[x, y].Y));
                    // Checking only the triples that end at (x, y), going left and going down,
                    // covers every horizontal and vertical run of three exactly once.
                    Assert.False(x >= 2 && Line(grid[x - 2, y], grid[x - 1, y], grid[x, y]));
                    Assert.False(y >= 2 && Line(grid[x, y - 2], grid[x, y - 1], grid[x, y]));
                }
            }
        }

        [Fact]
        public void PianoTilesTappedTileScoresAndAMissedRowEndsTheGame()
        {
            PianoTilesManager manager = PianoTiles();
            int coins = CurrencyID.Coins.PlayerAmount.Value;

            // The first tap starts the game, so the state is already Playing and the score holds
            // exactly one tile's worth.
            PointerInput.Tap(manager.GetFirstTile().gameObject);
            Assert.Equal(PianoTilesManager.MinigameState.Playing, manager.minigameState);
            Assert.Equal(MinigameSettingsSheet.PianoTiles.ScorePerTileClear, manager.Score);

            // Nothing else is tapped: the next note row reaches the bottom and the game ends,
            // paying the score's coins.
            EngineLoop.Run(8f);
            Assert.Equal(PianoTilesManager.MinigameState.Finished, manager.minigameState);
            Assert.Equal(MinigameSettingsSheet.PianoTiles.ScorePerTileClear, manager.Score);
            // No pickups were collected, so the payout comes from the score alone.
            int payout = Payout(0, manager.Score, MinigameSettingsSheet.PianoTiles.CoinPerScore);
            Assert.Equal(payout, manager.Coins);
            Assert.Equal(coins + payout, CurrencyID.Coins.PlayerAmount.Value);
        }

        [Fact]
        public void PianoTilesRowsPastTheCoinCooldownCarryACoinAtTheirChance()
        {
            // With a chance of 1 every row past the cooldown carries a coin.
            MinigameSettingsRecord record = MinigameSettingsSheet.Instance[0];
            float chance = MinigameSettingsSheet.PianoTiles.ChanceForCoin;
            Set(record, "pianoTilesChanceForCoin", 1f);
            try
            {
                PianoTilesManager manager = PianoTiles();
                // Every note tapped for 5 s, as the rows come in.
                for (int frame = 0; frame < 150; frame++)
                {
                    PianoTilesTile note = manager.GetFirstUnclearedTile();
                    if (note != null)
                    {
                        PointerInput.Tap(note.gameObject);
                    }
                    EngineLoop.Step(1f / 30f);
                }
                Assert.Equal(PianoTilesManager.MinigameState.Playing, manager.minigameState);

                // The tile type field is private, so it is read by reflection and compared by its
                // name; inactive tiles are skipped because they are not on the board.
                PianoTilesTile coinTile = Array.Find(UnityEngine.Object.FindObjectsOfType<PianoTilesTile>(), tile =>
                    tile.gameObject.activeInHierarchy && typeof(PianoTilesTile).GetField("tileType", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tile).ToString() == "Coin");
                Assert.NotNull(coinTile);
                PointerInput.Tap(coinTile.gameObject);
                Assert.True(manager.Coins > 0);
            }
            finally
            {
                Set(record, "pianoTilesChanceForCoin", chance);
            }
        }

        [Fact]
        public void PlanetHopLandsOnTheNextPlanetAndDiesOffScreen()
        {
            // Each part is a level piece with one planet at the given local offset; the trigger
            // collider of radius 2 is what catches the player, whose own radius is 0.25.
            GameObject Part(string name, Vector3 planetPosition) => Prefab("Tests/PlanetHop/" + name, () =>
            {
                var part = new GameObject(name).AddComponent<PlanetHopLevelPart>();
                var planet = new GameObject("Planet").AddComponent<PlanetHopPlanet>();
                planet.transform.SetParent(part.transform);
                planet.transform.localPosition = planetPosition;
                // The collider is fetched, not added, so the planet object must already carry one.
                CircleCollider2D capture = planet.GetComponent<CircleCollider2D>();
                capture.isTrigger = true;
                capture.radius = 2f;
                return part.gameObject;
            });
            GameObject first = Part("First", Vector3.zero);
            GameObject ahead = Part("Ahead", new Vector3(0f, 4f, 0f));
            GameObject player = Prefab("Tests/PlanetHop/Player", () =>
            {
                var newPlayer = new GameObject("Player").AddComponent<PlanetHopPlayer>();
                newPlayer.GetComponent<CircleCollider2D>().radius = 0.25f;
                return newPlayer.gameObject;
            });

            var manager = Inactive<PlanetHopManager>("PlanetHop");
            Set(manager, "normalLevelParts", new[] { first, ahead });
            Set(manager, "starterLevelParts", new[] { ahead });
            Set(manager, "difficultLevelParts", new[] { ahead, ahead });
            Set(manager, "playerObject", player);
            Set(manager, "offScreenOverflow", 0.5f);
            // The camera pivot is private; the camera is hung under it 10 units back on z and made
            // orthographic, so the pivot's movement carries the view.
            Transform pivot = (Transform)typeof(PlanetHopManager).GetField("cameraPivot", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);
            manager.GameCamera.transform.SetParent(pivot, false);
            manager.GameCamera.orthographic = true;
            manager.GameCamera.transform.localPosition = new Vector3(0f, 0f, -10f);
            manager.gameObject.SetActive(true);

            // The player starts on the first planet, which brings the course's next part.
            EngineLoop.Run(1.5f);
            PlanetHopPlanet start = manager.LastHoppedPanet;
            Assert.NotNull(start);
            Transform hopper = UnityEngine.Object.FindObjectOfType<PlanetHopPlayer>().transform;

            // Jumps when it moves straight up, at the right of the planet: the next planet is above.
            JumpWhen(manager, () => hopper.position.x > start.transform.position.x && Mathf.Abs(hopper.position.y - start.transform.position.y) < 0.1f);
            EngineLoop.Run(1.5f);
            Assert.Equal(PlanetHopManager.MinigameState.Playing, manager.minigameState);
            Assert.NotSame(start, manager.LastHoppedPanet);
            // The "Ahead" part places its planet 4 units up, so the new planet must sit exactly
            // that far above the start.
            Assert.Equal(start.transform.position + new Vector3(0f, 4f, 0f), manager.LastHoppedPanet.transform.position);
            Assert.Equal(MinigameSettingsSheet.PlanetHop.ScorePerPlanetHop, manager.Score);
            // After landing, the player circles the new planet at about 1.5 units from its centre.
            Assert.InRange(Vector3.Distance(hopper.position, manager.LastHoppedPanet.transform.position), 1.4f, 1.6f);

            // Straight down from the left side there is nothing left to land on.
            Vector3 planet = manager.LastHoppedPanet.transform.position;
            // On the left side at the planet's height the player moves straight down, where no
            // part lies, so it drifts off screen and the game ends.
            JumpWhen(manager, () => hopper.position.x < planet.x && Mathf.Abs(hopper.position.y - planet.y) < 0.1f);
            EngineLoop.Run(3f);
            Assert.Equal(PlanetHopManager.MinigameState.Finished, manager.minigameState);
        }

        private static void JumpWhen(PlanetHopManager manager, Func<bool> when)
        {
            // At most 300 frames of 1/60 s, 5 s of game time, before the assertion fails; the tap
            // comes only once the condition holds.
            for (int frame = 0; frame < 300 && !when(); frame++)
            {
                EngineLoop.Step(1f / 60f);
            }
            Assert.True(when());
            manager.OnUserTap();
        }

        [Fact]
        public void TheEndPaysCoinsHappinessAndXPAndKeepsTheHighScore()
        {
            PianoTilesManager manager = PianoTiles();
            int coins = CurrencyID.Coins.PlayerAmount.Value;
            int highScore = PlayerData.HighScores.GetHighScore(MinigameID.PianoTiles);
            float xp = 0f;
            Action<float> onXP = amount => xp += amount;
            Events.Game.Player.OnXPAdded += onXP;
            int coinsWhenFinished = -1;
            // Records Coins at the moment the finish event fires, to show the payout is already
            // final when listeners are told.
            manager.OnGameFinishedEvent += () => coinsWhenFinished = manager.Coins;

            manager.AddCoins(3);
            manager.AddScore(95);
            // With 3 pickups and a score of 95, ending the game should pay, raise XP and store the
            // high score in this one call.
            manager.TryToEndGame();
            Events.Game.Player.OnXPAdded -= onXP;

            int payout = Payout(3, 95, MinigameSettingsSheet.PianoTiles.CoinPerScore);
            Assert.Equal(payout, manager.Coins);
            Assert.Equal(payout, coinsWhenFinished);
            Assert.Equal(coins + payout, CurrencyID.Coins.PlayerAmount.Value);
            // XP is the payout times the happiness per coin earned times the Playing activity's XP
            // gain, compared to 4 decimal places.
            Assert.Equal(payout * GeneralSheet.Instance[0].HappinessIncreasePerMinigameCoinEarned * ActivitySheet.GetXPGain(Pelsara.MTF.Activities.ActivityID.Playing), xp, 4);
            // The stored high score only rises: a lower 95 leaves an earlier better score in
            // place.
            Assert.Equal(Math.Max(highScore, 95), PlayerData.HighScores.GetHighScore(MinigameID.PianoTiles));
        }

        [Fact]
        public void TodaysCompletedChallengePaysTheNextDailyRewardOnce()
        {
            var service = new GameObject("DailyChallenges").AddComponent<DailyChallengeService>();
            Pelsara.MTF.Objectives.MinigameObjective challenge = service.CurrentObjective;
            // Reading the objective twice must give the same object, so it is not rebuilt on each
            // access.
            Assert.Same(challenge, service.CurrentObjective);
            Assert.Null(service.CurrentReward);

            // Whichever game the day picked, its own events complete it.
            Events.Minigame.PianoTiles.OnCoinEarned.Dispatch(challenge.RequiredCount);
            Events.Minigame.MatchThree.OnLineClear.Dispatch(challenge.RequiredCount);
            Events.Minigame.PlanetJump.OnStarCollected.Dispatch(challenge.RequiredCount);
            DailyReward reward = service.CurrentReward;
            Assert.Same(service.DailyRewards[0], reward);
            int before = reward.CurrencyID.PlayerAmount.Value;
            reward.Obtain();
            Assert.Equal(before + reward.RewardAmount, reward.CurrencyID.PlayerAmount.Value);
            // Once obtained, the reward is gone and the day counts as completed.
            Assert.Null(service.CurrentReward);
            Assert.Equal(1, service.CompletedDays);
        }
    }

    /// <summary>
    /// A game started from the arcade and played with the host's commands over its shipped content
    /// (host/MinigameContent.cs): the results pay its coins, and the XP it gives opens the level-up.
    /// </summary>
    [Collection("Engine")]
    public class ArcadeTests
    {
        /// <summary>Piano tiles from the arcade, started by a tap on its lowest note.</summary>
        private static void StartPianoTiles(Action setUp = null)
        {
            TestServices.BootReturningPlayer(setUp);
            // Home to town, into the arcade, then the second minigame card's play button, with
            // waits for each screen to open.
            CareTutorialsTests.Play("seconds 5", "tap TamagotchiWindowManager/MainButtons/TamatownButton", "seconds 5", "tap Tamatown/Arcade", "seconds 3",
                "tap TamagotchiWindowManager/Arcade/Minigames/pagedScrollRect/Minigame(Clone)#2/Play/button/GenericButton", "seconds 3");
            // Group 1 takes the path of the first note tile the screen text lists, including an
            // optional "#n" suffix that tells apart tiles of the same name.
            CareTutorialsTests.Play("tap " + Regex.Match(Host.Program.Screen(), @"(PianoTiles/Tile\(Clone\)(#\d+)?)/customizableTile/tileRenderer <Note").Groups[1].Value);
        }

        [Fact]
        public void AGameFromTheArcadePaysItsCoinsAndItsXPOpensTheLevelUp()
        {
            // XP progress is set just under a full level, so the game's small XP gain crosses it.
            StartPianoTiles(() => PlayerData.Instance.SetMinLevelXPProgress(0.998f));
            int coins = CurrencyID.Coins.PlayerAmount.Value;

            // The next row missed.
            CareTutorialsTests.Play("seconds 20");
            Assert.True(WindowID.MinigameScore.Window.IsOpen);
            Assert.Equal(coins + 1, CurrencyID.Coins.PlayerAmount.Value);

            CareTutorialsTests.Play("tap TamagotchiWindowManager/MinigameScore/Options/arcadeButtonSubPrefab/IconGenericButton", "seconds 5");
            Assert.True(WindowID.LevelUp.Window.IsOpen);
        }

        [Fact]
        public void ClosingARunningGameAsksFirstThenNoPlaysOnAndYesLeavesForTheArcade()
        {
            StartPianoTiles();
            int coins = CurrencyID.Coins.PlayerAmount.Value;
            const string Close = "tap TamagotchiWindowManager/PianoTiles/minigameScore/MinigameScore/closeButtonSubprefab/GenericButton";

            // Cancel on the close alert keeps the game focused and running, with no coins paid.
            CareTutorialsTests.Play(Close, "seconds 1", "tap TamagotchiWindowManager/Alert/cancelButtonSubPrefab/IconGenericButton", "frames 5");
            Assert.Same(WindowID.MinigameWindowIDs.PianoTiles.Window, Services.WindowService.FocussedWindow);
            Assert.Equal(PianoTilesManager.MinigameState.Playing, PianoTilesManager.Instance.minigameState);

            // The manager is kept before leaving so its state can still be checked after the
            // arcade takes focus.
            PianoTilesManager manager = PianoTilesManager.Instance;
            CareTutorialsTests.Play(Close, "seconds 1", "tap TamagotchiWindowManager/Alert/confirmButtonSubPrefab/IconGenericButton", "seconds 3");
            Assert.Same(WindowID.Arcade.Window, Services.WindowService.FocussedWindow);
            Assert.Equal(coins, CurrencyID.Coins.PlayerAmount.Value);
            // Yes resumed the game before leaving it, so it is not left paused.
            Assert.Equal(PianoTilesManager.MinigameState.Playing, manager.minigameState);
        }

        [Fact]
        public void TheDailyRewardTrackMarksTheDaysDoneNextAndLockedAndMovesOnWhenADayIsPaid()
        {
            TestServices.BootReturningPlayer();
            const string Day = "TamagotchiWindowManager/Arcade/dailyRewardGUIs/Day(Clone)";
            CareTutorialsTests.Play("seconds 5", "tap TamagotchiWindowManager/MainButtons/TamatownButton", "seconds 5", "tap Tamatown/Arcade", "seconds 3");
            // The screen text lists each object by path; the first day card has no suffix, the
            // second "#2".
            string screen = Host.Program.Screen();
            Assert.Contains(Day + "/dayNumber \"1\"\n", screen);
            Assert.Contains(Day + "/Current <Current>\n", screen);
            Assert.Contains(Day + "#2/Locked <Locked>\n", screen);

            // Completing the objective and taking its reward moves the track by a day; the arcade
            // is left and entered again so its day cards are built anew.
            Services.DailyChallengeService.CurrentObjective.CheatCompletion();
            Services.DailyChallengeService.CurrentReward.Obtain();
            CareTutorialsTests.Play("tap TamagotchiWindowManager/DefaultBackButton/button/GenericButton", "seconds 5", "tap Tamatown/Arcade", "seconds 3");
            screen = Host.Program.Screen();
            Assert.Contains(Day + "/Complete <Complete>\n", screen);
            Assert.Contains(Day + "#2/Current <Current>\n", screen);
        }
    }
}
