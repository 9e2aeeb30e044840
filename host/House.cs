// The House scene (the rooms' props and the pet) and the prefabs of the plates and foods, as the game's scene and
// prefab assets hold them. Those assets are not written, so they are built here from the game's own components, with
// the fields the assets would set; what they leave unset gets the engine stand-in's placeholders. The room windows
// are data (src/Resources/Windows). Each room's camera spot stands near the origin looking along +z, the props stand
// 4 to 6 units ahead of it.
using System;
using System.IO;
using System.Reflection;
using Pelsara.Activities.Eating;
using Pelsara.Framework.UserInterface;
using Pelsara.Framework.UserInterface.Utilities;
using Pelsara.MTF.Activities.Bathing;
using Pelsara.MTF.Activities.Eating;
using Pelsara.MTF.Activities.Eating.Visuals;
using Pelsara.MTF.Activities.Pooping;
using Pelsara.MTF.Activities.Sleeping;
using Pelsara.MTF.Camera;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.DayNightSwitching;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.Gameplay.Locations.Camera;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.Player;
using Pelsara.MTF.UI.Activities.Pooping;
using UnityEngine;
using static Host.Content;
using UnityEngine.SceneManagement;

namespace Host
{
    public static class House
    {
        /// <summary>The scene's path, as EnvironmentScene.House names it.</summary>
        public const string ScenePath = "Assets/Scenes/House.unity";

        /// <summary>Registers the scene and the prefabs, and points the food assets at their prefabs.</summary>
        public static void Register()
        {
            SceneManager.RegisterSceneBuilder(ScenePath, BuildScene);
            Resources.RegisterPrefab("Prefabs/Plate", Plate);
            foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", "Enums", "FoodItems"), "*.json"))
            {
                string name = Path.GetFileNameWithoutExtension(file);
                Resources.RegisterPrefab("Prefabs/Food/" + name, () => Food(name));
            }
            foreach (FoodItem foodItem in FoodItem.Values)
            {
                Set(foodItem, "prefab", Resources.Load<FoodBehaviour>("Prefabs/Food/" + foodItem.Name));
            }
        }

        private static void BuildScene()
        {
            // The pet, with the spot near its mouth that food is dropped on.
            var tamagotchi = Child(null, "ActiveTamagotchiVisual", new Vector3(0f, 0f, 4f));
            tamagotchi.AddComponent<ActiveTamagotchiVisual>();
            var dropArea = Child(tamagotchi, "FoodDropArea", Vector3.zero);
            dropArea.AddComponent<BoxCollider>();
            dropArea.AddComponent<FoodDropArea>();
            // The house's anchor: the pet stands here while it is at home.
            Child(null, "TamagotchiPosition", new Vector3(0f, 0f, 4f)).AddComponent<ActiveTamagotchiPosition>();

            // Kitchen: the table with five plate spots, the middle three seen.
            var eatingArea = Child(null, "EatingArea", new Vector3(0f, -1.5f, 4f)).AddComponent<EatingArea>();
            Set(eatingArea, "platePrefab", Resources.Load<Plate>("Prefabs/Plate"));
            Set(eatingArea, "foodDragPlaneOrigin", Child(eatingArea.gameObject, "FoodDragPlaneOrigin", Vector3.zero).transform);
            Set(eatingArea, "plateSpawnOrigin", Child(eatingArea.gameObject, "Plates", Vector3.zero).transform);
            Type platePosition = typeof(EatingArea).GetNestedType("PlatePosition", BindingFlags.NonPublic);
            Array positions = Array.CreateInstance(platePosition, 5);
            for (int i = 0; i < positions.Length; i++)
            {
                object position = Activator.CreateInstance(platePosition, true);
                Set(position, "position", new Vector3((i - 2) * 0.8f, 0f, 0f));
                Set(position, "visible", i > 0 && i < 4);
                positions.SetValue(position, i);
            }
            Set(eatingArea, "platePositions", positions);

            // Bathroom: the toilet with its button, the droppings, the bathtub with the soap and the shower.
            var poopingArea = Child(null, "PoopingArea", new Vector3(2f, -1f, 5f));
            poopingArea.AddComponent<BoxCollider>();
            poopingArea.AddComponent<PoopingArea>();
            Child(poopingArea, "ToiletButton", new Vector3(0f, 0.5f, 0f)).AddComponent<ToiletButton>();
            var droppingLocations = Child(null, "DroppingLocations", new Vector3(-2f, -1.5f, 5f)).AddComponent<DroppingLocations>();
            for (int id = 0; id < 3; id++)
            {
                var dropping = Child(droppingLocations.gameObject, "Dropping" + id, new Vector3(id * 0.6f, 0f, 0f));
                dropping.AddComponent<BoxCollider>();
                Set(dropping.AddComponent<DroppingLocation>(), "droppingId", id);
            }
            var bathingArea = Child(null, "BathingArea", new Vector3(-2f, -1f, 6f)).AddComponent<BathingArea>();
            Set(Child(bathingArea.gameObject, "Bathtub", Vector3.zero).AddComponent<OpenWindowOnClick>(), "windowID", WindowID.Bathing);
            Child(bathingArea.gameObject, "Soap", new Vector3(0.8f, 0.3f, 0f)).AddComponent<Soap>();
            Child(bathingArea.gameObject, "Shower", new Vector3(-0.8f, 1.2f, 0f)).AddComponent<Shower>();

            // Mametchi beside the egg, who sees it open and then walks off to town; its model stands in the scene. Built
            // inactive and woken once set, as a scene wakes once it is read.
            var eggOpening = Child(null, "EggOpening", new Vector3(0f, 0f, 4f));
            eggOpening.SetActive(false);
            var mametchi = Child(eggOpening, "EggOpeningMametchi", new Vector3(1.2f, 0f, 0f));
            Set(mametchi.AddComponent<LocationIDReporter>(), "locationID", LocationID.House.EggOpeningMametchi);
            mametchi.AddComponent<TamagotchiVisual>().Show(new UnlockedTamagotchi(TamagotchiID.Mametchi), true);
            eggOpening.SetActive(true);

            // Bedroom: the bed, the night stand with the lamp, the curtain.
            Child(null, "SleepingArea", new Vector3(1.5f, -1f, 6f)).AddComponent<SleepingArea>();
            Child(null, "Curtain", new Vector3(0f, 1.5f, 6f)).AddComponent<Curtain>();
            // The sky in the window: the sun by day, the moon at night; the other slides down out of sight. Woken once set.
            var sky = Child(null, "Sky", new Vector3(0f, 2f, 7f));
            sky.SetActive(false);
            foreach (string name in new[] { "Sun", "Moon" })
            {
                var part = Child(sky, name, Vector3.zero);
                part.AddComponent<MeshRenderer>();
                Set(part.AddComponent<ShowAtDayNight>(), "showAtNight", name == "Moon");
            }
            sky.SetActive(true);

            // The rooms' camera spots, where their windows move the camera.
            Room("MainRoom", new Vector3(0f, 0.5f, 0f));
            Room("DinnerRoom", Vector3.zero);
            Room("BathRoom", new Vector3(-1f, 0f, 0f));
            Room("BedRoom", new Vector3(1f, 0f, 0f));
            Room("Toilet", new Vector3(2f, 0f, 1f));
        }

        /// <summary>A room's camera spot, reported under the room's camera ID once set.</summary>
        private static void Room(string name, Vector3 cameraPosition)
        {
            var spot = Child(null, name + "Camera", cameraPosition);
            spot.SetActive(false);
            Set(spot.AddComponent<LocationIDReporter>(), "locationID", Pelsara.Framework.Enums.EnumRegistry.FindEnumItem(typeof(CameraID), name));
            spot.AddComponent<CameraPositionComponent>();
            spot.SetActive(true);
        }

        private static GameObject Plate()
        {
            var plate = new GameObject("Plate");
            Set(plate.AddComponent<Plate>(), "scaleCurve", new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f)));
            return plate;
        }

        private static GameObject Food(string name)
        {
            var food = new GameObject(name);
            food.AddComponent<BoxCollider>().size = Vector3.one * 0.5f;
            food.AddComponent<Animator>();
            Set(food.AddComponent<FoodBehaviour>(), "foodItem", Resources.Load<FoodItem>("Enums/FoodItems/" + name));
            return food;
        }

        /// <summary>A new object at the local position under the parent (a root of the scene being built when null).</summary>
        private static GameObject Child(GameObject parent, string name, Vector3 localPosition)
        {
            var child = parent != null && parent.transform is RectTransform ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
            if (parent != null)
            {
                child.transform.SetParent(parent.transform, false);
            }
            child.transform.localPosition = localPosition;
            return child;
        }
    }
}
