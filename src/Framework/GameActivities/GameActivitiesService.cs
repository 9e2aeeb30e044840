using UnityEngine;

namespace Pelsara.Framework.GameActivities
{
    /// <summary>
    /// The platform's game services (sign-in, leaderboard, achievements), reached through the
    /// provider made in Awake from the configuration of the running platform.
    /// </summary>
    public abstract class GameActivitiesService : MonoBehaviour
    {
        [SerializeField]
        private GameActivitiesConfig[] configs = new GameActivitiesConfig[0];

        protected IGameActivitiesProvider Provider { get; private set; }

        /// <summary>
        /// Neither platform's game-services SDK is part of this build, so every platform gets the
        /// signed-out provider.
        /// </summary>
        protected virtual void Awake()
        {
            var config = new GameActivitiesConfig { RuntimePlatform = Application.platform };

            for (int i = 0; i < configs.Length; i++)
            {
                if (configs[i].RuntimePlatform == Application.platform)
                {
                    config = configs[i];
                }
            }

            Provider = new SignedOutGameActivitiesProvider(config);
        }
    }
}
