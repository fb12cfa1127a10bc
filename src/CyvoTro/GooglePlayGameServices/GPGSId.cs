using UnityEngine;
using System.Collections.Generic;

namespace CyvoTro.GooglePlayGameServices {
    public static class GPGSId {

        public enum Leaderboard {

            Miles_LeaderBoard,
        }

        #region Lead Board id List

        static Dictionary<Leaderboard, string> mLeaderboards = new Dictionary<Leaderboard, string>() {

            {
                 Leaderboard.Miles_LeaderBoard,                  "YOUR_LEADERBOARD_ID_MILES"
            }
        };

        public static string GetLeaderboardId(Leaderboard lb_) {

            string gpgsId;
            return mLeaderboards.TryGetValue(lb_, out gpgsId) ? gpgsId : null;
        }

        #endregion lid


        public enum Achievement {

            Thousand_Coins,
            Red_Cars,
            Green_Cars,
            Orange_Cars,
            Thousand_Miles,
            Complete_Play_Time,
        }

        #region Achivemnts id List

        static Dictionary<Achievement, string> mAchievements = new Dictionary<Achievement, string>() {

            {
                Achievement.Thousand_Coins,         "YOUR_ACHIEVEMENT_ID_THOUSAND_COINS"
            },
            {
                Achievement.Red_Cars,               "YOUR_ACHIEVEMENT_ID_RED_CARS"
            },
            {
                Achievement.Green_Cars,             "YOUR_ACHIEVEMENT_ID_GREEN_CARS"
            },
			{
                Achievement.Orange_Cars,            "YOUR_ACHIEVEMENT_ID_ORANGE_CARS"
            },
			{
                Achievement.Thousand_Miles,         "YOUR_ACHIEVEMENT_ID_THOUSAND_MILES"
            },
            {
                Achievement.Complete_Play_Time,     "YOUR_ACHIEVEMENT_ID_COMPLETE_PLAY_TIME"
            },
        };

        public static string GetAchievementId(Achievement ach_) {

            string gpgsId;
            return mAchievements.TryGetValue(ach_, out gpgsId) ? gpgsId : null;
        }

        #endregion aid

    }


#if UNITY_ANDROID
    internal static class GPGSAdapter_Extention {

        public static void ShowLeaderboardUI(this GPGSAdapter adapter, GPGSId.Leaderboard leaderboardId_) {

            adapter.ShowLeaderboardUI(GPGSId.GetLeaderboardId(leaderboardId_));
        }

        public static void SetDefaultLeaderboardForUI(this GPGSAdapter adapter, GPGSId.Leaderboard leaderboardId_) {

            adapter.SetDefaultLeaderboardForUI(GPGSId.GetLeaderboardId(leaderboardId_));
        }

        public static void SubmitLeaderboardScore(this GPGSAdapter adapter, GPGSId.Leaderboard leaderboardId_, long score_) {

            adapter.SubmitLeaderboardScore(GPGSId.GetLeaderboardId(leaderboardId_), score_);
        }

        public static void UnlockAchievement(this GPGSAdapter adapter, GPGSId.Achievement achievementId_) {

            adapter.UnlockAchievement(GPGSId.GetAchievementId(achievementId_));
        }
    }
#endif
}
