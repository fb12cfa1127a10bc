using UnityEngine;

using Unibill;
using Unibill.Impl;

namespace CyvoTro.InApp {
	public class UnibillAdapter : MonoBehaviour {
		
        private static UnibillAdapter sInstance = null;
        public static UnibillAdapter Instance {
            get {
                if (sInstance == null) {

                    sInstance = FindObjectOfType<UnibillAdapter>();

                    if (sInstance != null)
                        DontDestroyOnLoad(sInstance.gameObject);
                }

                return sInstance;
            }
        }

        void Awake() {

            if (sInstance == null) {

                // This is the first instance - make it persist
                sInstance = this;
                DontDestroyOnLoad(this);

            } else if (this != sInstance) {

                // This must be a duplicate from a scene reload - DESTROY!
                Destroy(gameObject);
            }
        }

		private PurchasableItem[] items;
		
        void Start() {
			
            if(Resources.Load("unibillInventory.json") == null) {
				
                Debug.LogError("You must define your purchasable inventory within the inventory editor!");
                gameObject.SetActive(false);
                return;
            }
			
            // Optional. We declare that we are interested in certain events...
            Unibiller.onBillerReady              += onBillerReady;
            Unibiller.onTransactionsRestored     += onTransactionsRestored;
            Unibiller.onPurchaseFailed           += onFailed;
            Unibiller.onPurchaseCompleteEvent    += onPurchased;
            Unibiller.onPurchaseDeferred         += onDeferred;

            // Kick off the comms with the store.
            // You can pass an array of product ids here if you want to use a subset of your
            // products (useful if you want to test IAP building for different stores all
            // together)
			
            Unibiller.Initialise();

		   	items = Unibiller.AllPurchasableItems;
			for(int i=0 ; i<items.Length ; i++)
			{
				Debug.Log("item " + items[i].localizedTitle.ToString());
				
			}



        }


		public void InitPurchase(Purchase.Items item){
			Debug.Log("items " + items[0].localizedTitle.ToString());
            for(int i=0 ; i<items.Length ; i++)
            {
                if(items[i].name == item.ToString())
                {
                    Unibiller.initiatePurchase(items[i], "");

                }
            }   
            
		}

		public void RestoreTransaction(){
			Unibiller.restoreTransactions();
		}


        /// <summary>
        /// Called when Unibill has successfully initialized
        /// </summary>
        private void onBillerReady(UnibillState state) {
            
			Debug.Log("onBillerReady:" + state);
			
            if (state != UnibillState.UNIBILL_INITIALISED_NO_NETWORK) {
				
                Debug.Log("Available items:");
				
                foreach (var item in Unibiller.AllPurchasableItems) {
					
                    if (item.AvailableToPurchase) {
						
                        Debug.Log(string.Join(" - ",
                            new[] {
                                item.localizedTitle,
                                item.localizedDescription,
                                item.isoCurrencySymbol,
                                item.priceInLocalCurrency.ToString(),
                                item.localizedPriceString
                            }));
                    }
                }
            }
        }
        
        /// <summary>
        /// Called when transactions have been restored on iOS as a result of Unibiller.RestoreTransactions
        /// Always yields true on Android since restoration is automatic.
        /// </summary>
        private void onTransactionsRestored (bool success)
        {
			
            Debug.Log("Transactions restored." + success);
			
            if(success)
            {

				HandleNonConsumableRestore ();
				PlayerPrefs.SetInt("FirstTimePlayingGame",1);
			}
			
        }
		
        // Fires once the purchase has gone through. At this point you can safely release the prize.
        private void onPurchased (PurchaseEvent e)
        {
			
            Debug.Log ("Purchase OK: " + e.PurchasedItem.Id);
            Debug.Log ("Receipt: " + e.Receipt);

            // We have plenty of information about the item in its PurchasableItem field.
            // For example, we could say
            Debug.Log (string.Format ("{0} has now been purchased {1} times.",
                                      e.PurchasedItem.name, Unibiller.GetPurchaseCount (e.PurchasedItem)));


			Purchase.Items value= (Purchase.Items) System.Enum.Parse(typeof(Purchase.Items), e.PurchasedItem.name);
			switch(value)
			{
				case Purchase.Items.COINS_100:

				Debug.Log("Coins 100 purchased");
				int prevCoins=PlayerPrefs.GetInt("totalcoins",0);
				//Calculate new Coins
				int newCoins = prevCoins+100;
				PlayerPrefs.SetInt("totalcoins",newCoins);

				break;
				case Purchase.Items.COINS_500:
				
				Debug.Log("Coins 500 purchased");
				prevCoins=PlayerPrefs.GetInt("totalcoins",0);
				//Calculate new Coins
				newCoins = prevCoins+500;
				PlayerPrefs.SetInt("totalcoins",newCoins);
				break;
				case Purchase.Items.REMOVE_ADS:

				Debug.Log("REMOVE_ADS purchased");
				PlayerPrefs.SetInt("RemoveAds",1);

				break;
			
			}
			


        }
		
        // Fires if the store defers a purchase, e.g. while it awaits approval.
        private void onDeferred (PurchasableItem item)
        {
			
            Debug.Log("Purchase deferred blud: " + item.Id);
        }
        

		
        // Fires if a purchase cannot be honoured. NB that due to the nature of the underlying payment systems,
        // it is technically possible for an item to be both purchased and to fail the purchase.
        // This situation should be handled by your IAP support team.
        private void onFailed (PurchaseFailedEvent e)
        {
			
            Debug.Log ("Purchase failed: " + e.PurchasedItem.Id);
            Debug.Log (e.Reason);
        }
        
		// Update is called once per frame
		void Update () {
		
		}
	
		//This Function Get the Id from the name of the item like REMOVE_ADS item Name get the Id from this function and se the value for that
		public string GetPurchaseIdFromDatabase(Purchase.Items tPurchaseItems){
			for(int i=0 ; i<items.Length ; i++)
			{
				if(items[i].name == tPurchaseItems.ToString())
				{
					return items[i].Id;	
				}
			}

			return null;
		}

		void HandleNonConsumableRestore(){
			//Get the Item Count
			int itemCount=Unibiller.GetPurchaseCount(UnibillAdapter.Instance.GetPurchaseIdFromDatabase(Purchase.Items.REMOVE_ADS));
			if(itemCount==1){
				PlayerPrefs.SetInt("RemoveAds",1);	
			}


		}
	}
}
