// The content of the arcade flow's scene and prefab files, which are not written: the three minigame scenes, the
// level map scene and the arcade and score window prefabs, built from the game's own components with their fields
// set as the files would set them (fields left out get the engine's blank placeholders).
using System;
using System.Reflection;
using Pelsara.Framework.Audio.Library;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Camera;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.Minigames;
using Pelsara.MTF.Minigames.MatchThree;
using Pelsara.MTF.Minigames.MatchThree.UI;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.UI.Onboarding;
using Pelsara.MTF.Minigames.PianoTiles;
using Pelsara.MTF.Minigames.PianoTiles.UI;
using Pelsara.MTF.Minigames.PlanetHop;
using Pelsara.MTF.Minigames.PlanetHop.UI;
using Pelsara.MTF.UI.Arcade;
using Pelsara.MTF.UI.Leveling.LevelMap;
using Pelsara.MTF.UI.MinigameScore;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Host.Content;

namespace Host
{
    public static class MinigameContent
    {
        /// <summary>
        /// Each scene path and resource name is tied to the builder that makes its content. The
        /// strings must match the paths and names the game asks for.
        /// </summary>
        public static void Register()
        {
            SceneManager.RegisterSceneBuilder("Assets/Scenes/MatchThree.unity", MatchThreeScene);
            SceneManager.RegisterSceneBuilder("Assets/Scenes/PianoTiles.unity", PianoTilesScene);
            SceneManager.RegisterSceneBuilder("Assets/Scenes/PlanetHop.unity", PlanetHopScene);
            SceneManager.RegisterSceneBuilder("Assets/Scenes/LevelMap.unity", LevelMapScene);
            Resources.RegisterPrefab("Windows/Arcade", ArcadeWindowPrefab);
            Resources.RegisterPrefab("Windows/MatchThree", MatchThreeWindowPrefab);
            // The piano tiles window needs nothing beyond its window, script and tutorial, so it
            // uses the generic builder directly.
            Resources.RegisterPrefab("Windows/PianoTiles", () => WindowPrefab<PianoTilesWindow, BandPracticeTutorial>("PianoTiles"));
            Resources.RegisterPrefab("Windows/PlanetHop", PlanetHopWindowPrefab);
            Resources.RegisterPrefab("Windows/MinigameScore", ScoreWindowPrefab);
        }

        /// <summary>
        /// The child gets a RectTransform so it can sit in a UI hierarchy. Parenting with false
        /// keeps its local values instead of its world position.
        /// </summary>
        private static T Child<T>(GameObject parent, string name) where T : Component
        {
            var child = new GameObject(name, typeof(RectTransform));
            child.transform.SetParent(parent.transform, false);
            return child.AddComponent<T>();
        }

        /// <summary>A scene object whose fields are set before it wakes.</summary>
        private static T SceneObject<T>(string name, Action<T> setup) where T : Component
        {
            // Adding the component while the object is inactive holds back Awake and OnEnable
            // until SetActive(true). The fields set in setup are therefore in place when the
            // component wakes.
            var gameObject = new GameObject(name);
            gameObject.SetActive(false);
            T component = gameObject.AddComponent<T>();
            setup(component);
            gameObject.SetActive(true);
            return component;
        }

        private static void Orthographic(Camera camera, float z)
        {
            // The cameras are put at z -10 so that content at z 0 lies in front of them.
            camera.orthographic = true;
            camera.transform.localPosition = new Vector3(0f, 0f, z);
        }

        private static void MatchThreeScene()
        {
            // There is one prefab for every bonus and colour pair, grouped by bonus in enum order.
            var prefabs = new System.Collections.Generic.List<Gem>();
            foreach (GemBonus bonus in Enum.GetValues(typeof(GemBonus)))
            {
                foreach (GemColor color in Enum.GetValues(typeof(GemColor)))
                {
                    // The resource name always carries the bonus, None included, so every pair has
                    // its own key. The object name below leaves None off.
                    prefabs.Add(Prefab("MatchThree/" + color + bonus, () =>
                    {
                        var gem = new GameObject(color + (bonus == GemBonus.None ? "" : bonus.ToString())).AddComponent<Gem>();
                        Set(gem, "gemColor", color);
                        Set(gem, "gemBonus", bonus);
                        new GameObject("Sprite").AddComponent<SpriteRenderer>().transform.SetParent(gem.transform, false);
                        return gem.gameObject;
                    }).GetComponent<Gem>());
                }
            }
            SceneObject<MatchThreeManager>("MatchThree", manager =>
            {
                Set(manager, "gemPrefabs", prefabs.ToArray());
                Orthographic(manager.GameCamera, -10f);
            });
        }

        private static void PianoTilesScene()
        {
            GameObject tile = Prefab("PianoTiles/Tile", () =>
            {
                var newTile = new GameObject("Tile").AddComponent<PianoTilesTile>();
                Set(newTile, "noteblockAudio", new[] { new AudioKeyReference(), new AudioKeyReference(), new AudioKeyReference(), new AudioKeyReference() });
                // Blank art under the names the tile's looks take.
                PianoTilesCustomizableTile look = newTile.GetComponentInChildren<PianoTilesCustomizableTile>(true);
                foreach (string name in new[] { "Note", "Coin", "Bonus" })
                {
                    // This fills noteSprite, coinSprite and bonusSprite from Sprites/Note,
                    // Sprites/Coin and Sprites/Bonus.
                    Set(look, name.ToLowerInvariant() + "Sprite", Resources.Load<Sprite>("Sprites/" + name));
                }
                return newTile.gameObject;
            });
            SceneObject<PianoTilesManager>("PianoTiles", manager =>
            {
                Set(manager, "tilePrefab", tile.GetComponent<PianoTilesTile>());
                // The grid is 4 by 4.
                Set(manager, "gridSize", new Point { x = 4, y = 4 });
                Orthographic(manager.GameCamera, -10f);
            });
        }

        /// <summary>
        /// Parts of the course: each starts at the planet the player lands on and holds the planets
        /// ahead of it (a star and a coin on the way, a sun beside in the harder ones).
        /// </summary>
        private static GameObject LevelPart(string name, bool withSun, params Vector3[] planets)
        {
            return Prefab("PlanetHop/" + name, () =>
            {
                var part = new GameObject(name).AddComponent<PlanetHopLevelPart>();
                Set(part, "cameraCenterOffset", new Vector3(0f, 2f, 0f));
                // Planets are named from 1, so the first is Planet1. Each planet's own collider is
                // made a trigger of radius 2.
                for (int i = 0; i < planets.Length; i++)
                {
                    var planet = new GameObject("Planet" + (i + 1)).AddComponent<PlanetHopPlanet>();
                    planet.transform.SetParent(part.transform, false);
                    planet.transform.localPosition = planets[i];
                    CircleCollider2D capture = planet.GetComponent<CircleCollider2D>();
                    capture.isTrigger = true;
                    capture.radius = 2f;
                }
                // Pickup type 1 is used for the star and 0 for the coin. They sit 0.6 either side
                // of x 0 and 2 up.
                Pickup(part.gameObject, "Star", 1, new Vector3(0.6f, 2f, 0f));
                Pickup(part.gameObject, "Coin", 0, new Vector3(-0.6f, 2f, 0f));
                if (withSun)
                {
                    var sun = new GameObject("Sun").AddComponent<PlanetHopPlanet>();
                    sun.transform.SetParent(part.transform, false);
                    sun.transform.localPosition = new Vector3(4f, 3f, 0f);
                    // The sun sits at (4, 3) beside the course. Its 0.8 trigger is smaller than a
                    // planet's 2, and it carries a death zone.
                    Set(sun, "planetType", PlanetHopPlanet.PlanetTypeEnum.Sun);
                    CircleCollider2D heat = sun.GetComponent<CircleCollider2D>();
                    heat.isTrigger = true;
                    heat.radius = 0.8f;
                    sun.gameObject.AddComponent<PlanetHopDeathZone>();
                }
                return part.gameObject;
            });
        }

        private static void Pickup(GameObject part, string name, int type, Vector3 position)
        {
            var pickup = new GameObject(name).AddComponent<PlanetHopPickup>();
            pickup.transform.SetParent(part.transform, false);
            pickup.transform.localPosition = position;
            // PickupType is a private nested enum, so it is found by reflection and built from its
            // number.
            Set(pickup, "pickupType", Enum.ToObject(pickup.GetType().GetNestedType("PickupType", BindingFlags.NonPublic), type));
            Set(pickup, "starPickupAudio", new[] { new AudioKeyReference(), new AudioKeyReference() });
            CircleCollider2D collider = pickup.gameObject.AddComponent<CircleCollider2D>();
            collider.isTrigger = true;
            collider.radius = 0.3f;
        }

        private static void PlanetHopScene()
        {
            // The start part has a single planet at the origin. The other parts place their planet
            // ahead, 4 to 4.5 up.
            GameObject start = LevelPart("Start", false, Vector3.zero);
            GameObject straight = LevelPart("Straight", false, new Vector3(0f, 4f, 0f));
            GameObject left = LevelPart("Left", false, new Vector3(-1.5f, 4f, 0f));
            GameObject sun = LevelPart("Sun", true, new Vector3(0f, 4.5f, 0f));
            GameObject player = Prefab("PlanetHop/Player", () =>
            {
                var newPlayer = new GameObject("Player").AddComponent<PlanetHopPlayer>();
                // The player's collider radius is 0.25, next to 0.3 for pickups and 2 for planets.
                newPlayer.GetComponent<CircleCollider2D>().radius = 0.25f;
                return newPlayer.gameObject;
            });
            GameObject particle = Prefab("PlanetHop/PickupParticle", () => new GameObject("PickupParticle", typeof(ParticleSystem)));
            SceneObject<PlanetHopManager>("PlanetHop", manager =>
            {
                Set(manager, "normalLevelParts", new[] { start, straight, left });
                Set(manager, "starterLevelParts", new[] { straight });
                Set(manager, "difficultLevelParts", new[] { sun, sun });
                Set(manager, "playerObject", player);
                Set(manager, "pickupParticle", particle);
                Set(manager, "offScreenOverflow", 0.5f);
                Set(manager, "rotateRange", 20f);
                // cameraPivot is private and is read by reflection. Once the camera is parented to
                // it, the z of -10 is relative to the pivot.
                Transform pivot = (Transform)typeof(PlanetHopManager).GetField("cameraPivot", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);
                manager.GameCamera.transform.SetParent(pivot, false);
                Orthographic(manager.GameCamera, -10f);
            });
        }

        private static void LevelMapScene()
        {
            GameObject node = Prefab("LevelMap/LevelNode", () =>
            {
                var levelNode = new GameObject("LevelNode").AddComponent<LevelNode>();
                Set(levelNode, "unlockedStateColor", Color.green);
                Set(levelNode, "currentStateColor", Color.yellow);
                Set(levelNode, "lockedStateColor", Color.gray);
                var button = new GameObject("Button", typeof(MeshRenderer));
                button.transform.SetParent(levelNode.transform, false);
                // buttonMesh takes the GameObject that holds the MeshRenderer, not the renderer
                // itself.
                Set(levelNode, "buttonMesh", button);
                // The current level's mark, a blank sprite under its name.
                Set(levelNode, "particleCurrentLevelPrefab", Prefab("LevelMap/CurrentLevel", () =>
                {
                    var mark = new GameObject("CurrentLevel").AddComponent<SpriteRenderer>();
                    mark.sprite = Resources.Load<Sprite>("Sprites/CurrentLevel");
                    return mark.gameObject;
                }));
                return levelNode.gameObject;
            });
            SceneObject<LevelNodesController>("LevelNodes", controller =>
            {
                // This count must match the 20 Level children made below.
                Set(controller, "levelNodeCount", 20);
                Set(controller, "levelNodePrefab", node);
                for (int i = 0; i < 20; i++)
                {
                    var level = new GameObject("Level" + (i + 1));
                    level.transform.SetParent(controller.transform, false);
                    // Levels are 2 apart going up: Level1 at y 0, Level20 at 19 × 2 = 38.
                    level.transform.localPosition = new Vector3(0f, i * 2f, 0f);
                }
            });
            // The map's camera: the window puts the camera on it and a drag on the map moves it up along its spots, from
            // the first level to the last.
            SceneObject<LocationIDReporter>("Camera", camera =>
            {
                Set(camera, "locationID", LocationID.CameraIDs.LevelMap);
                camera.transform.localPosition = new Vector3(0f, 0f, -10f);
                var spots = new System.Collections.Generic.List<CameraPositionComponentBase>();
                // These two spots match the first and last level's y (0 and 38). Keep them in step
                // with the spacing and count above.
                foreach (float y in new[] { 0f, 38f })
                {
                    var spot = new GameObject("Spot").AddComponent<CameraPositionComponent>();
                    spot.transform.SetParent(camera.transform, false);
                    spot.transform.localPosition = new Vector3(0f, y, 0f);
                    spots.Add(spot);
                }
                Set(camera.gameObject.AddComponent<CameraPositionGroup>(), "positions", spots);
            });
        }

        /// <summary>The arcade: its list of minigames, one entry each with its play button.</summary>
        private static GameObject ArcadeWindowPrefab()
        {
            var window = new GameObject("Arcade", typeof(RectTransform));
            window.AddComponent<Window>();
            window.AddComponent<ArcadeWindow>();
            window.AddComponent<ArcadeTutorial>();
            // The text a pet too tired to play is shown.
            var noEnergy = Child<Pelsara.MTF.UI.Generic.StyledText>(window, "noEnergyText");
            // The text is the localized value of the key, not the key itself.
            noEnergy.Text = Pelsara.Localizations.LocalizationKeys.ArcadeWindowNoEnergy.Localized;
            Set(window.GetComponent<ArcadeWindow>(), "noEnergyText", noEnergy);
            var list = Child<InteractionGUIs>(window, "Minigames");
            var entry = Child<InteractionGUI>(list.gameObject, "Minigame");
            var play = Child<PlayMinigameInteractiveOptionGUI>(entry.gameObject, "Play");
            var other = Child<InstallAppInteractiveOptionGUI>(entry.gameObject, "Other");
            // The same Other option fills both the second and third slots.
            Set(entry, "interactiveGUIs", new InteractiveOptionGUI[] { play, other, other });
            // The entry serves as the template for the list's items.
            Set(list, "itemTemplate", entry);
            DailyRewardTrack(window.GetComponent<ArcadeWindow>());
            return window;
        }

        /// <summary>The daily reward track: a day's number and its mark for a day done, the next day or a locked one (blank art under those names).</summary>
        private static void DailyRewardTrack(ArcadeWindow window)
        {
            var track = Child<Pelsara.MTF.UI.DailyChallenges.DailyRewardGUIs>(window.gameObject, "dailyRewardGUIs");
            var day = Child<Pelsara.MTF.UI.DailyChallenges.DailyRewardGUI>(track.gameObject, "Day");
            // dayNumberText is an array, here holding one text.
            Set(day, "dayNumberText", new[] { Child<Pelsara.MTF.UI.Generic.StyledText>(day.gameObject, "dayNumber") });
            foreach (string mark in new[] { "Complete", "Current", "Locked" })
            {
                var image = Child<UnityEngine.UI.Image>(day.gameObject, mark);
                image.sprite = Resources.Load<Sprite>("Sprites/" + mark);
                // This fills completeGameObject, currentGameObject and lockedGameObject, each with
                // its sprite from Sprites/Complete, Sprites/Current or Sprites/Locked.
                Set(day, mark.ToLowerInvariant() + "GameObject", image.gameObject);
            }
            Set(track, "itemTemplate", day);
            Set(window, "dailyRewardGUIs", track);
        }

        /// <summary>A window with its script and the tutorial that plays in it the first time.</summary>
        private static GameObject WindowPrefab<TWindow, TTutorial>(string name) where TWindow : Component where TTutorial : Component
        {
            var window = new GameObject(name, typeof(RectTransform));
            window.AddComponent<Window>();
            window.AddComponent<TWindow>();
            window.AddComponent<TTutorial>();
            return window;
        }

        private static GameObject PlanetHopWindowPrefab()
        {
            GameObject window = WindowPrefab<PlanetHopWindow, PlanetHopTutorial>("PlanetHop");
            // The tutorial is pointed at the window script on the same object.
            Set(window.GetComponent<PlanetHopTutorial>(), "planetHopWindow", window.GetComponent<PlanetHopWindow>());
            return window;
        }

        /// <summary>
        /// The match-three tutorial's board (rows from the top, b g o p y the colours): moving the
        /// green at the bottom, third from the left, to the right lines up the three blues.
        /// </summary>
        private static GameObject MatchThreeWindowPrefab()
        {
            GameObject window = WindowPrefab<MatchThreeWindow, MatchThreeTutorial>("MatchThree");
            // Rows are written top first, but y counts from the bottom, so y 0 reads rows[6],
            // "bbgbybg".
            string[] rows = { "opybgop", "bgopybg", "pybgopy", "gopybgo", "ybpopyb", "oggbgop", "bbgbybg" };
            var grid = new GemColor[49];
            for (int x = 0; x < 7; x++)
            {
                for (int y = 0; y < 7; y++)
                {
                    // The grid is laid out by columns: index = x × 7 + y, so x 2, y 0 is index 14.
                    // The cast assumes GemColor lists b g o p y in that order, as 0 to 4.
                    grid[x * 7 + y] = (GemColor)"bgopy".IndexOf(rows[6 - y][x]);
                }
            }
            MatchThreeTutorial tutorial = window.GetComponent<MatchThreeTutorial>();
            // The tutorial waits on the window's tap catcher in front of the board.
            Set(tutorial, "tapCollider", typeof(MatchThreeWindow).GetField("tapCollider", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window.GetComponent<MatchThreeWindow>()));
            Set(tutorial, "initialGrid", grid);
            Set(tutorial, "targetGemToMove", new Point { x = 2, y = 0 });
            // These are the three blues of the bottom row (x 0, 1 and 3) as they stand before the
            // move.
            Set(tutorial, "targetMatchPositions", new[] { new Point { x = 0, y = 0 }, new Point { x = 1, y = 0 }, new Point { x = 3, y = 0 } });
            return window;
        }

        /// <summary>The results: title, score and high score, coins, daily challenge, leaderboard and the buttons.</summary>
        private static GameObject ScoreWindowPrefab()
        {
            var window = new GameObject("MinigameScore", typeof(RectTransform));
            window.AddComponent<Window>();
            MinigameScoreWindow script = window.AddComponent<MinigameScoreWindow>();
            Set(script, "itemsToBeDisplayed", new ScoreItemGUIBase[]
            {
                Child<MinigameTitleScoreItemGUI>(window, "Title"),
                Child<HighScoreItemGUI>(window, "Score"),
                Child<CoinCountScoreItemGUI>(window, "Coins"),
                Child<DailyChallengeScoreItemGUI>(window, "DailyChallenge"),
                Child<DailyChallengeCompleteItemGUI>(window, "DailyChallengeComplete"),
                Child<LeaderboardScoreItemGUI>(window, "Leaderboard"),
                Child<InteractionOptionsScoreItemGUI>(window, "Options"),
            });
            return window;
        }
    }
}
