/*
 * Service contract for the player's career path: current path, its objective requirements,
 * progress and completion, plus coin and diamond reward flags.
 */
using System.Collections.Generic;
using Pelsara.Framework.Services;
using Pelsara.MTF.CareerPaths;
using Pelsara.MTF.Objectives;

namespace Pelsara.MTF.Player
{
    [ServiceInterface]
    public interface ICareerPathService
    {
        CareerPath CurrentCareerPath { get; }
        List<Objective> Requirements { get; }
        float Progress { get; }
        bool IsComplete { get; }
        /// <summary>
        /// Progress is reported per requirement objective.
        /// </summary>
        void ReportProgress(Objective careerPathRequirement);
        void StartCareerPath(CareerPath targetItem);

        /// <summary>
        /// Each reward flag has a method of matching name, ReceivedCoinsReward and
        /// ReceivedDiamondsReward.
        /// </summary>
        bool HasReceivedCoinsReward { get; }
        bool HasReceivedDiamondsReward { get; }

        void ReceivedCoinsReward();
        void ReceivedDiamondsReward();
    }
}
