using UnityEngine;
using UnityEngine.SocialPlatforms;


#if UNITY_ANDROID
using GooglePlayGames;
using GooglePlayGames.BasicApi;

namespace CyvoTro.GooglePlayGameServices {
	public class GameSocialAdapter : MonoBehaviour {

	    private static GameSocialAdapter sInstance = null;
	    public static GameSocialAdapter Instance {
	        get {
                if (sInstance == null) {

	                sInstance = FindObjectOfType<GameSocialAdapter>();

	                if (sInstance == null) {

	                    var aGameObject = new GameObject("GameSocialAdapter");
	                    aGameObject.AddComponent<GameSocialAdapter>();

	                } else {

	                    DontDestroyOnLoad(sInstance.gameObject);
	                }
	            }

	            return sInstance;
	        }
	    }

	    private void Awake() {

	        if (sInstance != null) {

	            if (this != sInstance) {

	                Destroy(gameObject);
	            }

	        } else {

	            sInstance = this;
	            DontDestroyOnLoad(this);
	        }
	    }

        public bool Authenicated {

            get {
                return GPGSAdapter.Instance.Authenicated;
            }
        }

        public void Login(bool mathodCallback) {
            
            GPGSAdapter.Instance.Login(mathodCallback);
        }

        public void Logout() {

            if (Authenicated) {

                GPGSAdapter.Instance.Logout();
            }
        }

        public void ShowLeaderboardsUI() {

            if (Authenicated) {
               
                Social.ShowLeaderboardUI();
            }
        }

        public void ShowLeaderboardUI(GPGSId.Leaderboard leaderboardId_) {

            GPGSAdapter.Instance.ShowLeaderboardUI(leaderboardId_);
        }

        public void SetDefaultLeaderboardForUI(GPGSId.Leaderboard leaderboardId_) {

            GPGSAdapter.Instance.SetDefaultLeaderboardForUI(leaderboardId_);
        }

        public void SubmitLeaderboardScore(GPGSId.Leaderboard leaderboardId_, long score_) {

            if (!Authenicated) {
                return;
            }

            Social.ReportScore(score_, GPGSId.GetLeaderboardId(leaderboardId_), (bool success_) => {

                Debug.Log("---- ReportScore: " + success_);
            });
        }

        public void ShowAchievementsUI() {

            if (!Authenicated) {
                return;
            }

            Social.ShowAchievementsUI();
        }

        public void UnlockAchievement(string achievementId_) {

            if (!Authenicated) {
                return;
            }

            Social.ReportProgress(achievementId_, 100.0d, (bool success_) => {
                Debug.Log("---- Report Progress: " + success_);
            });
        }
	}

}
#endif
