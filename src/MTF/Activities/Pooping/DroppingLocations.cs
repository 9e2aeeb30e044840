/*
 * Finds a DroppingLocation by its id among the children of this singleton object.
 */
namespace Pelsara.MTF.Activities.Pooping
{
    using Pelsara.Framework.BetterCoroutines;
    using Pelsara.MTF.General;
    using UnityEngine;
    using UnityEngine.SceneManagement;

    public class DroppingLocations : SingletonBehaviour<DroppingLocations>
    {
        private DroppingLocation[] locations;
        private DroppingLocation[] Locations
        {
            get
            {
                // Children are gathered on first access and cached, so locations added as children
                // after that are not searched.
                if (locations == null)
                {
                    locations = GetComponentsInChildren<DroppingLocation>();
                }
                return locations;
            }
        }

        /// <summary>
        /// Linear search that returns the first match when ids repeat, and null when none matches.
        /// </summary>
        public DroppingLocation GetDroppingLocation(int droppingId)
        {
            for (int i = 0; i < Locations.Length; i++)
            {
                DroppingLocation droppingLocation = Locations[i];
                if (droppingLocation.DroppingId == droppingId)
                {
                    return droppingLocation;
                }
            }
            return null;
        }
    }
}
