/*
 * Credits purchased hint packs to the player. On Start it sets up the Soomla store with the
 * WhiteoutStoreAssets catalog and subscribes to purchase events. Each purchased item's id picks
 * how many hints to add to the saved "Hints" count, which is then written to disk and copied into
 * the scene's GameController.
 */
using System;
using UnityEngine;
using Soomla.Store;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute {
    public MonoPInvokeCallbackAttribute(Type type) {}
}

public class IABController : MonoBehaviour {
    // Use this for initialization
    void Start () {
        // Registers the catalog whose item ids are the strings matched in OnItemPurchased.
        SoomlaStore.Initialize(new WhiteoutStoreAssets());
        StoreEvents.OnItemPurchased += OnItemPurchased;
    }

    public void OnItemPurchased(PurchasableVirtualItem pvi, string s){
        // An id matching no case adds nothing but still saves and refreshes; for example, 30 saved
        // hints plus a "50hintspack" purchase gives 80.
        switch (pvi.ItemId.ToString()) {
        case "10hintspack":
            PlayerPrefs.SetInt ("Hints", (PlayerPrefs.GetInt ("Hints") + 10));
                break;
            case "50hintspack":
                PlayerPrefs.SetInt ("Hints", (PlayerPrefs.GetInt ("Hints") + 50));
                break;
        case "100hintspack":
            PlayerPrefs.SetInt ("Hints", (PlayerPrefs.GetInt ("Hints") + 100));
                break;
        case "250hintspack":
            PlayerPrefs.SetInt ("Hints", (PlayerPrefs.GetInt ("Hints") + 250));
                break;
        case "1000hintspack":
            PlayerPrefs.SetInt ("Hints", (PlayerPrefs.GetInt ("Hints") + 1000));
                break;
        }
        PlayerPrefs.Save ();
        // Assumes a GameController exists in the scene, since the result is used without a null
        // check.
        GameController gc = FindObjectOfType<GameController> ();
        gc.hintsRemain = PlayerPrefs.GetInt ("Hints");
    }

}
