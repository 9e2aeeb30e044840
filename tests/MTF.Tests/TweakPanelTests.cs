/*
 * Runs the tweak panel through the host's `tweak` command: each test boots a new player with
 * ActivitiesTests.Boot, sends commands through Host, which captures what the host prints, and
 * checks either that text or the pet's stats, the tutorials and the focused window. The
 * constructor clears saved progress and marks the run as a debug build before any boot; Dispose
 * closes the panel and clears the mark, so neither reaches later tests in the shared "Engine"
 * collection.
 */
using System;
using System.IO;
using System.Linq;
using Pelsara.Framework.Services;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Sheets;
using UnityEngine;
using Xunit;

namespace MTF.Tests
{
    /// <summary>The tweak panel through the host's `tweak` command, for a new player of a development build (the host started with `dev`).</summary>
    [Collection("Engine")]
    public class TweakPanelTests : IDisposable
    {
        public TweakPanelTests()
        {
            // Each test starts as a new player.
            PlayerPrefs.DeleteAll();
            // Set before the boot, since the panel is only offered in a debug build.
            Debug.isDebugBuild = true;
        }

        /// <summary>
        /// Runs even after a failed test, so an open panel or the debug mark never leaks.
        /// </summary>
        public void Dispose()
        {
            TweakPanel.Close();
            Debug.isDebugBuild = false;
        }

        /// <summary>What the host prints for the command.</summary>
        private static string Host(string command)
        {
            // Console output is swapped for a StringWriter only while the command runs; the
            // finally puts the old writer back even when a command throws, and the exception still
            // reaches the test.
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                CareTutorialsTests.Play(command);
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        /// <summary>
        /// The active pet's stat of the given type.
        /// </summary>
        private static Stat Stat(StatType type) => ActiveTamagotchi.Instance.Stats[type];

        [Fact]
        public void TweakListsTheCategoriesWithTheirObjectsFieldsAndActions()
        {
            ActivitiesTests.Boot();

            string panel = Host("tweak");

            Assert.True(TweakPanel.IsOpen);
            // Lines with no leading space are the categories, two spaces mark objects and four
            // their fields and actions; the four names listed must all be among the printed
            // categories.
            Assert.Subset(panel.Split('\n').Where(line => line.Length > 0 && line[0] != ' ').ToHashSet(), new[] { "Ads", "General", "Stats", "Tutorials" }.ToHashSet());
            Assert.Contains("Stats\n  Tamagotchi Urgency\n    Value: ", panel);
            Assert.Contains("  EnvironmentService\n    currentEnvironmentScene (read-only): House\n", panel);
            Assert.Contains("Tutorials\n  TermsOfService\n    IsComplete (read-only): False\n", panel);
            Assert.Contains("  OnboardingService\n    actions: SkipTutorials\n", panel);
        }

        [Fact]
        public void SkipTutorialsTakesANewPlayerPastTheFirstRunAndClosesThePanel()
        {
            ActivitiesTests.Boot();
            Assert.Same(WindowID.TermsOfService, Services.WindowService.FocussedWindow.ID);

            // SkipTutorials prints that the panel closed; the three seconds after it let the
            // windows move on to the main room.
            Assert.Equal("tweak panel closed\n", Host("tweak SkipTutorials"));
            Host("seconds 3");

            Assert.False(TweakPanel.IsOpen);
            Assert.All(TutorialID.Values, tutorial => Assert.True(tutorial.IsComplete));
            Assert.Same(WindowID.RoomWindowIDs.MainRoom, Services.WindowService.FocussedWindow.ID);
        }

        [Fact]
        public void GoForwardInTime3HoursDrainsEachStatByThreeHours()
        {
            ActivitiesTests.Boot();
            // Kept in StatType.Values order so each stat is compared with its own earlier value.
            float[] before = StatType.Values.Select(type => Stat(type).Value).ToArray();

            Host("tweak GoForwardInTime3Hours");

            Assert.True(TweakPanel.IsOpen);
            for (int i = 0; i < StatType.Values.Count; i++)
                Assert.Equal(Mathf.Clamp01(before[i] - 3 * 60 * 60 / StatTypesSheet.GetRunoutDuration(StatType.Values[i])), Stat(StatType.Values[i]).Value, 3);
        }

        [Fact]
        public void FillAllFillsEveryStat()
        {
            ActivitiesTests.Boot();
            // Every stat starts at 0.2 so a fill is visible.
            foreach (StatType type in StatType.Values)
                Stat(type).SetValue(0.2f);

            Host("tweak FillAll");

            Assert.All(StatType.Values, type => Assert.Equal(1f, Stat(type).Value, 3));
        }

        [Fact]
        public void AnActionOnSeveralObjectsRunsOnTheOneTitled()
        {
            ActivitiesTests.Boot();
            foreach (StatType type in StatType.Values)
                Stat(type).SetValue(0.2f);

            // "Fill" alone names an action that several objects have, so the host throws; naming
            // the object's title picks one, and only Hunger is filled.
            Assert.Throws<ArgumentException>(() => Host("tweak Fill"));
            Host("tweak Fill Tamagotchi Hunger");

            Assert.All(StatType.Values, type => Assert.Equal(type == StatType.Hunger ? 1f : 0.2f, Stat(type).Value, 2));
        }

        [Fact]
        public void ANormalStartShowsNoPanel()
        {
            // Cleared before the boot, so this run gets no panel: the host says so and
            // SkipTutorials changes nothing.
            Debug.isDebugBuild = false;
            ActivitiesTests.Boot();

            Assert.Contains("no tweak panel", Host("tweak"));
            Host("tweak SkipTutorials");

            Assert.False(TweakPanel.IsOpen);
            Assert.False(TutorialID.Values.First().IsComplete);
            Assert.Same(WindowID.TermsOfService, Services.WindowService.FocussedWindow.ID);
        }
    }
}
