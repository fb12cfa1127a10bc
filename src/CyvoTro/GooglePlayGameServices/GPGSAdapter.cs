#if UNITY_ANDROID

using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

namespace CyvoTro.GooglePlayGameServices {
	public class GPGSAdapter : MonoBehaviour {

	    private static GPGSAdapter sInstance = null;
	    public static GPGSAdapter Instance {
	        get {
                if (sInstance == null) {

	                sInstance = FindObjectOfType<GPGSAdapter>();

	                if (sInstance == null) {

	                    var aGameObject = new GameObject("GPGSAdapter");
	                    aGameObject.AddComponent<GPGSAdapter>();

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

	    private void Start() {

            PlayGamesPlatform.Activate();
	    }

	    void Update() {

	    }

        public bool Authenicated {

            get {
                return Social.localUser.authenticated;
            }
        }
        public void Login(bool methodCallback) {
        	

            if (!Authenicated) {

                Social.localUser.Authenticate((bool success_) => {

                    Debug.Log("---- Authenticate: " + success_);

                    if(methodCallback)
                    	GPGSMediator.Instance.ShowLeaderBoard();

                });
                
            }
        }

        public void Logout() {
        	
            if (Authenicated) {

                ((PlayGamesPlatform)Social.Active).SignOut();
                
            }
        }

        public void ShowLeaderboardsUI() {
        	Debug.Log ("ShowLeaderboardsUI");
            if (Authenicated) {
               	
                Social.ShowLeaderboardUI();
            }
        }

        public void ShowLeaderboardUI(string leaderboardId_) {
        	Debug.Log ("ShowLeaderboardUI");

            if (Authenicated) {

                ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboardId_);
            }
        }

        public void SetDefaultLeaderboardForUI(string leaderboardId_) {
        	Debug.Log ("SetDefaultLeaderboardForUI");

            ((PlayGamesPlatform)Social.Active).SetDefaultLeaderboardForUI(leaderboardId_);
        }

        public void SubmitLeaderboardScore(string leaderboardId_, long score_) {
        	Debug.Log ("SubmitLeaderboardScore");

            if (!Authenicated) {
                return;
            }

            Social.ReportScore(score_, leaderboardId_, (bool success_) => {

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
