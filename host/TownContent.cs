// The Tamatown scene, as the game's scene asset holds it: the street's camera spots, the pet's path, the playground
// that town items are placed on and the places of the memorable moments. The scene asset is not written, so it is
// built here from the game's own components, with the fields the asset would set. The town's windows are data
// (src/Resources/Windows), as are the pets' models and the sequences (src/Resources/Prefabs); the data assets that use
// those prefabs are pointed at them here, as their asset files would.
// The street runs from the house towards -x (the buy-town-item tutorial's hand scrolls right, carrying the camera left
// to the field); its camera spots stand at z = -10 looking along +z, the places 8 units apart. The raised pets' spots
// and the population sign stand along it too.
using System;
using System.Collections.Generic;
using System.Reflection;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Camera;
using Pelsara.MTF.Camera.Memories;
using Pelsara.MTF.Environments.Buttons;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.Gameplay.Gifts;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.Gameplay.Locations.Camera;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.Gameplay.Tamatown;
using Pelsara.MTF.Items.Costumes;
using Pelsara.MTF.Items.Town;
using Pelsara.MTF.Memories;
using Pelsara.MTF.Timelines;
using Pelsara.MTF.UI.Generic;
using Pelsara.Splines;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;
using static Host.Content;
using UnityEngine.SceneManagement;

namespace Host
{
    public static class TownContent
    {
        /// <summary>The scene's path, as EnvironmentScene.Tamatown names it.</summary>
        public const string ScenePath = "Assets/Scenes/Tamatown.unity";

        public static void Register()
        {
            SceneManager.RegisterSceneBuilder(ScenePath, BuildScene);

            // Every pet in every outfit has the one blank model; the egg's has the mesh that breaks open.
            GameObject model = Resources.Load<GameObject>("Prefabs/Tamagotchis/Tamagotchi");
            GameObject egg = Resources.Load<GameObject>("Prefabs/Tamagotchis/Egg");
            FieldInfo targets = typeof(CostumeItem).GetField("targetDatas", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (CostumeItem costume in CostumeItem.Values)
            {
                foreach (CostumeItem.TargetData target in (CostumeItem.TargetData[])targets.GetValue(costume))
                {
                    Set(target, "prefab", target.Tamagotchi == TamagotchiID.Egg ? egg : model);
                }
            }

            // The growing sequence of each phase that grows into another; the egg opens in its own window.
            foreach (EvolutionPhaseID phase in EvolutionPhaseID.Values)
            {
                if (!phase.IsEgg && phase.NextEvolutionPhaseID != null)
                {
                    Set(phase, "evolutionSequencePrefab", Resources.Load<GameObject>("Prefabs/Sequences/Evolution"));
                }
            }

            // The town moments' sequence, standing in for the town item the moment happens at.
            foreach (TamaTownMemorableMoment moment in MemorableMoments.GetMomentsOfType<TamaTownMemorableMoment>())
            {
                Set(moment, "sequencePrefab", Resources.Load<GameObject>("Prefabs/Sequences/MemorableMoment"));
            }

            // The town items' models, which the playground shows and the album pictures while an item's moments are
            // still to come.
            foreach (TownItem item in TownItem.Values)
            {
                Set(item, "prefab", Resources.Load<GameObject>("Prefabs/TownItems/" + item.Name));
            }
        }

        /// <summary>The places along the street, in order, from the house on.</summary>
        private static readonly string[] Places = { "OutsideGroceryStore", "OutsideClothingShop", "FootballField", "OutsideArcade", "OutsideTamaDepa", "OutsidePark" };

        private static void BuildScene()
        {
            // The pet's visual, which its spot in town takes in.
            new GameObject("ActiveTamagotchiVisual").AddComponent<ActiveTamagotchiVisual>();

            // Built inactive and woken at the end, as a scene wakes once it is read.
            var town = new GameObject("Tamatown");
            town.SetActive(false);

            // The scrolling camera runs along the street, its spots in order of x (a drag to the right moves it back
            // along them, towards -x); its last spot is outside the house.
            GameObject street = Child(town, "Street", new Vector3(0f, 2f, -10f));
            Reporter(street, LocationID.Tamatown.ScrollCameras);
            Reporter(street, CameraID.TownCameraIDs.OutsideHouse);
            var spots = new List<CameraPositionComponentBase> { street.AddComponent<CameraPositionComponent>() };
            for (int i = 0; i < Places.Length; i++)
            {
                GameObject spot = Child(town, Places[i], new Vector3(-(i + 1) * 8f, 2f, -10f));
                Reporter(spot, (CameraID)EnumItemNamed(typeof(CameraID), Places[i]));
                spots.Insert(0, spot.AddComponent<CameraPositionComponent>());
            }
            var streetCameras = street.AddComponent<CameraPositionGroup>();
            Set(streetCameras, "positions", spots);

            // The pet's path along the street, from past the last spot to beyond the house: the distance along it grows
            // to the right on screen, as the path's search steps it. The pet stands outside its house on it, and walks
            // it to the screen's centre as the camera scrolls.
            GameObject path = Child(town, "Path", Vector3.zero);
            var spline = path.AddComponent<Spline>();
            Set(spline, "points", new List<Vector3> { new Vector3(-(Places.Length + 1) * 8f, 0f, 0f), new Vector3(4f, 0f, 0f) });
            GameObject pet = Child(path, "TamagotchiPosition", Vector3.zero);
            Reporter(pet, LocationID.TamagotchiPositionTamaTown);
            var petPath = path.AddComponent<ActiveTamagotchiPath>();
            Set(petPath, "spline", spline);
            Set(petPath, "activeTamagotchiPosition", pet.AddComponent<ActiveTamagotchiPosition>());
            Set(petPath, "walkingController", pet.AddComponent<WalkingController>());
            Set(petPath, "cameraPositionGroup", streetCameras);

            // The playground, in front of the football field's camera spot, with the models of the items placed there;
            // the shop looks at it from closer.
            GameObject playground = Child(town, "Playground", new Vector3(-24f, 0f, 0f));
            var visual = playground.AddComponent<TownItemVisual>();
            Set(visual, "townItemLocationID", TownItemLocationID.Playground);
            Set(visual, "defaultTownItem", (TownItem)EnumItemNamed(typeof(TownItem), "EmptyPlayground"));
            var instances = new List<TownItemVisual.TownItemInstanceData>();
            foreach (TownItem item in TownItem.Values)
            {
                GameObject model = Resources.Load<GameObject>("Prefabs/TownItems/" + item.Name);
                if (item.TownLocationID == TownItemLocationID.Playground && model != null)
                {
                    GameObject instance = UnityEngine.Object.Instantiate(model, playground.transform);
                    instance.name = item.Name;
                    instances.Add(new TownItemVisual.TownItemInstanceData { townItem = item, instance = instance });
                }
            }
            Set(visual, "townItemInstances", instances);
            Set(visual, "shopCameraPosition", Child(playground, "ShopCamera", new Vector3(0f, 2f, -6f)).AddComponent<CameraPositionComponent>());

            // The shops' doors, each opening its shop's screen.
            Door(town, "GroceryStore", -8f, WindowID.NavigationWindowIDs.FoodShop);
            Door(town, "ClothingShop", -16f, WindowID.NavigationWindowIDs.ClothingShop);
            Door(town, "Arcade", -32f, WindowID.Arcade);
            Door(town, "TamaDepa", -40f, WindowID.NavigationWindowIDs.Store);
            Door(town, "Park", -48f, WindowID.Careers);

            // The moments' places: the football field on the playground, the career ceremony in the park.
            MomentLocation(playground, "FootballField01");
            MomentLocation(town.transform.Find("Park").gameObject, "CareerCeremony");

            // The raised pets' spots along the street: three where a pet idles, two where one walks by. Their service is
            // their parent (a spot finds its service among its parents), so it stands in this scene, not the boot scene.
            var tamagotchis = Child(town, "Tamagotchis", new Vector3(0f, 0f, 2f)).AddComponent<TamatownTamagotchiService>();
            GameObject idle = Child(tamagotchis.gameObject, "Idle", Vector3.zero);
            GameObject walking = Child(tamagotchis.gameObject, "Walking", Vector3.zero);
            Set(tamagotchis, "idleVisualsTransform", idle.transform);
            Set(tamagotchis, "walkingVisualsTransform", walking.transform);
            GameObject idleSequence = Prefab("Prefabs/Sequences/TownIdle", () => TownSequence("TownIdle", DirectorWrapMode.Loop));
            GameObject walkSequence = Prefab("Prefabs/Sequences/TownWalk", () => TownSequence("TownWalk", DirectorWrapMode.None));
            for (int i = 0; i < 5; i++)
            {
                bool isIdle = i < 3;
                var slot = Child(isIdle ? idle : walking, isIdle ? "Idle" : "Walking", new Vector3(-4f - i * 8f, 0f, 0f)).AddComponent<TamatownTamagotchiVisual>();
                Set(slot, "townSequencePrefab", isIdle ? idleSequence : walkSequence);
                Set(slot, "isIdle", isIdle);
            }

            // The sign at the town's entrance, with the count of pets raised.
            var sign = Child(town, "PopulationSign", new Vector3(4f, 0f, 2f)).AddComponent<PopulationSign>();
            Set(sign, "populationText", Child(sign.gameObject, "Text", Vector3.zero).AddComponent<Text>());

            town.SetActive(true);
        }

        /// <summary>A town pet's sequence: one pet on its track; the idle one loops, the walk ends.</summary>
        private static GameObject TownSequence(string name, DirectorWrapMode wrapMode)
        {
            var sequence = new GameObject(name);
            sequence.AddComponent<PlayableDirector>().extrapolationMode = wrapMode;
            sequence.AddComponent<TamaWalkInTownSequenceController>();
            Set(Child(sequence, "Tamagotchi", Vector3.zero).AddComponent<TamagotchiInSequence>(), "animationTrack", ScriptableObject.CreateInstance<TrackAsset>());
            return sequence;
        }

        /// <summary>
        /// The present a gifting pet holds (the gift service's prefab, which the boot scene gives it): a box that turns
        /// and bounces, and the burst it opens with.
        /// </summary>
        public static GameObject Present()
        {
            return Prefab("Prefabs/Present", () =>
            {
                var present = new GameObject("Present");
                var box = present.AddComponent<GiftBoxBehaviour>();
                Set(box, "rotator", Child(present, "Box", Vector3.zero).transform);
                Set(box, "rotateSpeed", 90f);
                Set(box, "bounceSpeed", 2f);
                Set(box, "bounceHeight", 0.2f);
                Set(box, "particle", Prefab("Prefabs/PresentParticle", () => new GameObject("PresentParticle", typeof(ParticleSystem))));
                foreach (string curve in new[] { "shrinkCurve", "suspenseCurve", "explodeCurve" })
                {
                    Set(box, curve, new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f)));
                }
                return present;
            });
        }

        private static void Door(GameObject town, string name, float x, WindowID windowID)
        {
            Set(Child(town, name, new Vector3(x, 0f, 4f)).AddComponent<NavigationGUI>(), "windowID", windowID);
        }

        /// <summary>A moment's place: its button (a tap on the spot) and the camera its photo is taken from.</summary>
        private static void MomentLocation(GameObject parent, string id)
        {
            GameObject place = Child(parent, id, new Vector3(0f, 0f, 1f));
            var location = place.AddComponent<MemorableMomentLocation>();
            Set(location, "memorableMomentLocationID", (MemorableMomentLocationID)EnumItemNamed(typeof(MemorableMomentLocationID), id));
            Set(location, "environmentButton", Child(place, "Button", new Vector3(0f, 0.5f, 0f)).AddComponent<EnvironmentButton>());
            Set(location, "camera", Child(place, "Camera", new Vector3(0f, 2f, -9f)).AddComponent<MemorableMomentCamera>());
        }

        private static void Reporter(GameObject gameObject, LocationID id)
        {
            Set(gameObject.AddComponent<LocationIDReporter>(), "locationID", id);
        }

        private static object EnumItemNamed(Type type, string name) => Pelsara.Framework.Enums.EnumRegistry.FindEnumItem(type, name);

        private static GameObject Child(GameObject parent, string name, Vector3 localPosition)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform, false);
            child.transform.localPosition = localPosition;
            return child;
        }
    }
}
