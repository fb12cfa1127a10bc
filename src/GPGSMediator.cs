using UnityEngine;

using CyvoTro.GooglePlayGameServices;

public class GPGSMediator : MonoBehaviour {

    private static GPGSMediator sInstance = null;
    public static GPGSMediator Instance {
        get {
            if (sInstance == null) {

                sInstance = FindObjectOfType<GPGSMediator>();

                if (sInstance == null) {

                    var aGameObject = new GameObject("GPGSMediator");
                    aGameObject.AddComponent<GPGSMediator>();

                } else {

                    DontDestroyOnLoad(sInstance.gameObject);
                }
            }
            return sInstance;
        }
    }

	private void Awake()
    {
        if (sInstance != null)
        {
            if (this != sInstance)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            sInstance = this;
            DontDestroyOnLoad(this);
        }
    }
	public void ShowLeaderBoard(){
		GPGSAdapter.Instance.ShowLeaderboardUI(GPGSId.Leaderboard.Miles_LeaderBoard);
	}
}
