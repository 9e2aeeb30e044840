using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Activities.Eating;
using Pelsara.MTF.AR;
using Pelsara.MTF.Gameplay.Locations;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.XR.iOS;
using Xunit;

namespace MTF.Tests
{
    /// <summary>The AR demo in the AR scene of host/ARScene.cs, on a floor the AR device stand-in reports.</summary>
    [Collection("Engine")]
    public class ARTests
    {
        /// <summary>Starts as the AR build, picks the AR demo, lets the device find a 50 cm floor, fixes it and knocks on the door.</summary>
        private static void StartDemo()
        {
            EngineLoop.Reset();
            ServiceLocator.Instance.RemoveAll();
            PlayerPrefs.DeleteAll();
            Host.ARScene.Register();
            Assert.Empty(Host.ARScene.Boot());
            EngineLoop.Run(10f);
            PointerInput.Tap(WindowID.ARStart.Window.transform.Find("startArDemoButton").gameObject);
            EngineLoop.Run(2f);
            ARDevice.SetPlane("floor", Vector3.zero, new Vector3(0.5f, 0f, 0.5f));
            PointerInput.Tap(WindowID.ARSetup.Window.transform.Find("okButton").gameObject);
            EngineLoop.Run(1f);
            // The ground, flat and sized from the floor, still shows.
            Assert.Equal(new Vector3(7f, 0f, 7f), Host.Program.Find("ARWorld/Ground").transform.localScale);
            Assert.Contains("ARWorld/Ground at", Host.Program.Screen());
            PointerInput.Tap(Host.Program.Find("ARWorld/House/Door"));
            EngineLoop.Run(2f);
        }

        [Fact]
        public void HiddenTamagotchisAreFoundByLookingAtTheirSpots()
        {
            StartDemo();
            WindowID.ARHideAndSeek.Window.Open();
            EngineLoop.Run(3f);

            foreach (ARHideBehaviour hider in ARHideAndSeekArea.Instance.ARHideBehaviours)
            {
                Assert.False(hider.Found);
                Host.ARScene.Look(hider.transform, 2f);
                EngineLoop.Run(6f);
                Assert.True(hider.Found);
            }
            EngineLoop.Run(10f);

            Assert.Equal(WindowState.Shown, WindowID.AREndSequence.Window.State);
        }

        [Fact]
        public void FoodThrownToMametchiIsEaten()
        {
            StartDemo();
            Assert.Equal(WindowState.Shown, WindowID.ARGiveFood.Window.State);
            ARFoodUI slot = WindowID.ARGiveFood.Window.GetComponentInChildren<ARFoodUI>();
            Draggable food = slot.CurrentDraggable;
            Vector2 from = PointerInput.ScreenPoint(food.gameObject);

            PointerInput.Press(food.gameObject, from);
            PointerInput.Move(from + new Vector2(0f, 200f));
            EngineLoop.Run(0.3f);
            PointerInput.Release();
            EngineLoop.Run(1f);
            Vector3 landed = food.transform.position;
            EngineLoop.Run(6f);

            // Eaten: gone and not made again (a lost food would be), and Mametchi went to where it landed.
            Assert.True(food == null && slot.CurrentDraggable == null);
            Assert.True(Vector3.Distance(LocationID.ARMametchi.GameObject.transform.position, landed) < 0.6f);
        }
    }
}
