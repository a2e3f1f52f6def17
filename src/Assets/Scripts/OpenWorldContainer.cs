/*
 * Builds the purchase panel for a locked world and routes its button presses. Awake caches the
 * labels and creates the dismiss mark. Start reads StaticVar.worldNo, the language and the
 * openWorld flags, fills the title and guide text, and adds the banner plus whichever coin-unlock,
 * buy-all, trade-law and restore buttons apply. Child buttons forward their clicks back here, and
 * each handler acts only while StaticVar.playStatus is "BuyWorld". The coin handler moves that
 * status on and disables the dismiss mark's collider until SetNoMarkCollider turns it back on.
 */
using UnityEngine;

[System.Serializable]
public class OpenWorldContainer : MonoBehaviour {
	
	/// <summary>
	/// Each prefab is instantiated as a child of this panel at a fixed local position, and the
	/// private fields below keep the resulting instances.
	/// </summary>
	public GameObject useCoinWorldButtonPrefab;
	public GameObject buyAllWorldButtonPrefab;
	public GameObject roboBanner2Prefab;
	public GameObject roboBanner3Prefab;
	public GameObject roboBanner4Prefab;
	public GameObject roboBanner5Prefab;
	private GameObject useCoinWorldButton;
	private GameObject buyAllWorldButton;
	private UILabel buyAllWorldButtonPriceLabel;
	private UILabel buyAllWorldButtonLabel;
	private UILabel buyAllWorldButtonLabelENG;
	
	public GameObject buyWorldLowCoinPrefab;
	public GameObject buyWorldConfiCoinPrefab;
	public GameObject restorationButtonPrefab;
	public GameObject specificTradeLawButtonPrefab;
	public GameObject noMarkPrefab;
	
	/// <summary>
	/// buyWorldLowCoin and buyWorldConfiCoin also act as guards, because OnUseCoinWorldButton
	/// creates each dialog only while its field is null.
	/// </summary>
	private GameObject buyWorldLowCoin;
	private GameObject buyWorldConfiCoin;
	private GameObject restorationButton;
	private GameObject specificTradeLawButton;
	private GameObject noMark;
	
	private GameObject roboBanner2;
	private GameObject roboBanner3;
	private GameObject roboBanner4;
	private GameObject roboBanner5;
	
	private UILabel titleLabel;
	
	private UILabel guide1Label;
	private UILabel guide2Label;
	private UILabel guide3Label;
	private UILabel guide4Label;
	private UILabel guide1LabelENG;
	private UILabel guide2LabelENG;
	private UILabel guide3LabelENG;
	private UILabel guide4LabelENG;

	private UILabel restorationButtonLabel;
	private UILabel restorationButtonLabelENG;

	/// <summary>
	/// Used only to show the offline error when a buy-all purchase is attempted without network.
	/// </summary>
	private MessageController messageController;

	public void Awake () {

		// These lookups need the named scene object and child labels to exist; a missing one makes
		// Find return null, and the chained GetComponent call then throws.
		messageController = (MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController));

		titleLabel = (UILabel)this.transform.Find("TitleLabel").GetComponent("UILabel");
		
		guide1Label = (UILabel)this.transform.Find("Guide1Label").GetComponent("UILabel");
		guide2Label = (UILabel)this.transform.Find("Guide2Label").GetComponent("UILabel");
		guide3Label = (UILabel)this.transform.Find("Guide3Label").GetComponent("UILabel");
		guide4Label = (UILabel)this.transform.Find("Guide4Label").GetComponent("UILabel");
		guide1LabelENG = (UILabel)this.transform.Find("Guide1LabelENG").GetComponent("UILabel");
		guide2LabelENG = (UILabel)this.transform.Find("Guide2LabelENG").GetComponent("UILabel");
		guide3LabelENG = (UILabel)this.transform.Find("Guide3LabelENG").GetComponent("UILabel");
		guide4LabelENG = (UILabel)this.transform.Find("Guide4LabelENG").GetComponent("UILabel");

		// The dismiss mark is created in Awake, so it already exists when the coin handlers and
		// SetNoMarkCollider toggle its collider.
		noMark = Instantiate(noMarkPrefab);
		noMark.transform.parent = this.transform;
		noMark.transform.localScale = new Vector3(1, 1, 1);
		noMark.transform.localPosition = new Vector3(167, 230, 0);
				
	}

	public void Start(){
		// The title pads with a single zero, so worldNo 3 gives WORLD 03.
		titleLabel.text = "WORLD 0" + StaticVar.worldNo;

		// Only worlds 2 to 5 get a banner; any other worldNo leaves every banner field null.
		if (StaticVar.worldNo == 2) {
			roboBanner2 = Instantiate(roboBanner2Prefab);
			roboBanner2.transform.parent = this.transform;
			roboBanner2.transform.localScale = new Vector3(1, 1, 1);
			roboBanner2.transform.localPosition = new Vector3(0, 140, 0);
		}else if (StaticVar.worldNo == 3) {
			roboBanner3 = Instantiate(roboBanner3Prefab);
			roboBanner3.transform.parent = this.transform;
			roboBanner3.transform.localScale = new Vector3(1, 1, 1);
			roboBanner3.transform.localPosition = new Vector3(0, 140, 0);
		}else if (StaticVar.worldNo == 4) {
			roboBanner4 = Instantiate(roboBanner4Prefab);
			roboBanner4.transform.parent = this.transform;
			roboBanner4.transform.localScale = new Vector3(1, 1, 1);
			roboBanner4.transform.localPosition = new Vector3(0, 140, 0);
		}else if (StaticVar.worldNo == 5) {
			roboBanner5 = Instantiate(roboBanner5Prefab);
			roboBanner5.transform.parent = this.transform;
			roboBanner5.transform.localScale = new Vector3(1, 1, 1);
			roboBanner5.transform.localPosition = new Vector3(0, 140, 0);
		}
		
		// All eight labels are blanked first, so any line a branch below does not set stays empty.
		guide1Label.text = "";
		guide2Label.text = "";
		guide3Label.text = "";
		guide4Label.text = "";
		guide1LabelENG.text = "";
		guide2LabelENG.text = "";
		guide3LabelENG.text = "";
		guide4LabelENG.text = "";
	
		if (StaticVar.worldNo == 2) {
			  // Japanese text goes into the plain labels. For other languages the plain label
			  // holds only the bullet, and the ENG label holds the indented English line.
			  if (StaticVar.language == "JPN") {
			    guide1Label.text = "・15の新たなステージ";
			    guide2Label.text = "・新しいボムの入手チャンス";
			  }else{
			    guide1Label.text = "・";
			    guide2Label.text = "・";
			    guide1LabelENG.text = "   New 15 stage";
			    guide2LabelENG.text = "   Get a chance of new Bomb";
			  }
			} else if (StaticVar.worldNo == 3) {
			  // World 3 always shows all four lines, including the coin-gift line for buying
			  // worlds 3 to 5.
			  if (StaticVar.language == "JPN") {
			    guide1Label.text = "・25の新たなステージ";
			    guide2Label.text = "・新たな敵ロボット";
			    guide3Label.text = "・新しいボムの入手チャンス";
			    guide4Label.text = "・WORLD 03,04,05を購入すると\n   コインを100枚プレゼント！";
			  }else{
			    guide1Label.text = "・";
			    guide2Label.text = "・";
			    guide3Label.text = "・";
			    guide4Label.text = "・";
			    guide1LabelENG.text = "   New 25 stage";
			    guide2LabelENG.text = "   Adding a new enemy robot";
			    guide3LabelENG.text = "   Get a chance of new Bomb";
			    guide4LabelENG.text = "   If you purchased a WORLD 03,04,05,\n   and then presents 100 coins";
			  }
			} else if (StaticVar.worldNo == 4) {
				if (StaticVar.language == "JPN") {
					guide1Label.text = "・25の新たなステージ";
					guide2Label.text = "・新たな敵ロボット";
					guide3Label.text = "・新しいボムの入手チャンス";
				}else{
					guide1Label.text = "・";
					guide2Label.text = "・";
					guide3Label.text = "・";
					guide1LabelENG.text = "   New 25 stage";
					guide2LabelENG.text = "   Adding a new enemy robot";
					guide3LabelENG.text = "   Get a chance of new Bomb";
				}
				// openWorld is indexed by world number, with "1" for open and "0" for locked. The
				// gift line names 03,04,05 while none of them is open, or 04,05 once world 3 is
				// open and world 4 is not; any other combination leaves guide4 empty.
				if (StaticVar.openWorld[3] == "0" && StaticVar.openWorld[4] == "0" && StaticVar.openWorld[5] == "0") {
			    	if (StaticVar.language == "JPN") {
			    		guide4Label.text = "・WORLD 03,04,05を購入すると\n   コインを100枚プレゼント！";
			    	}else{
			        	guide4Label.text = "・";
			    		guide4LabelENG.text = "   If you purchased a WORLD 03,04,05,\n   and then presents 100 coins";
			    	}
			  }else if (StaticVar.openWorld[3] == "1" && StaticVar.openWorld[4] == "0") {
			    if (StaticVar.language == "JPN") {
			      guide4Label.text = "・WORLD 04,05を購入すると\n   コインを100枚プレゼント\n   (コインでの解放は対象外です)";
			    }else{
			        guide4Label.text = "・";
			    	guide4LabelENG.text = "   If you purchased a WORLD 04,05,\n   and then presents 100 coins";
			    }
			  }
		    }else{
		      if (StaticVar.language == "JPN") {
		        guide1Label.text = "・25の新たなステージ";
		        guide2Label.text = "・新たな敵ロボット";
		        guide3Label.text = "・新しいボムの入手チャンス";
		      }else{
			    guide1Label.text = "・";
			    guide2Label.text = "・";
			    guide3Label.text = "・";
			    guide1LabelENG.text = "   New 25 stage";
			    guide2LabelENG.text = "   Adding a new enemy robot";
			    guide3LabelENG.text = "   Get a chance of new Bomb";
			  }

		      // These are the same gift checks as for world 4, plus a third case that offers 200
		      // coins when world 4 is open and world 5 locked. For example, openWorld[3]="1",
		      // [4]="1", [5]="0" fails the first two tests and matches the third.
		      if (StaticVar.openWorld[3] == "0" && StaticVar.openWorld[4] == "0" && StaticVar.openWorld[5] == "0") {
			    	if (StaticVar.language == "JPN") {
			    		guide4Label.text = "・WORLD 03,04,05を購入すると\n   コインを100枚プレゼント！";
			    	}else{
			        	guide4Label.text = "・";
			    		guide4LabelENG.text = "   If you purchased a WORLD 03,04,05,\n   and then presents 100 coins";
			    	}
		      }else if (StaticVar.openWorld[3] == "1" && StaticVar.openWorld[4] == "0") {
		        if (StaticVar.language == "JPN") {
		          guide4Label.text = "・WORLD 04,05を購入すると\n   コインを100枚プレゼント\n   (コインでの解放は対象外です)";
			    }else{
			        guide4Label.text = "・";
			    	guide4LabelENG.text = "   If you purchased a WORLD 04,05,\n   and then presents 100 coins";
			    }
		      }else if (StaticVar.openWorld[4] == "1" && StaticVar.openWorld[5] == "0") {
		        if (StaticVar.language == "JPN") {
		          guide4Label.text = "・WORLD 05を購入すると\n   コインを200枚プレゼント\n   (コインでの解放は対象外です)";
			    }else{
			        guide4Label.text = "・";
			    	guide4LabelENG.text = "   If you purchased a WORLD 05,\n   and then presents 200 coins";
			    }
		      }
		    }
		
		
		// The coin-unlock button appears for world N only when world N-1 is open and world N is
		// still locked, e.g. worldNo 4 with openWorld[3]="1" and openWorld[4]="0".
		if (StaticVar.worldNo == 3) {
			if (StaticVar.openWorld[2] == "1" && StaticVar.openWorld[3] == "0") {
				DispUseCoinWorldButton();
			}
		}
		if (StaticVar.worldNo == 4) {
			if (StaticVar.openWorld[3] == "1" && StaticVar.openWorld[4] == "0") {
				DispUseCoinWorldButton();
			}
		}
		if (StaticVar.worldNo == 5) {
			if (StaticVar.openWorld[4] == "1" && StaticVar.openWorld[5] == "0") {
				DispUseCoinWorldButton();
			}
		}
		
		// Worlds 3 to 5 get the store section. The buy-all and trade-law buttons need
		// StaticVar.canMakePayments, while the restore button is added regardless.
		if (StaticVar.worldNo == 3 || StaticVar.worldNo == 4 || StaticVar.worldNo == 5) {
		
			if (StaticVar.canMakePayments) {
				buyAllWorldButton = Instantiate(buyAllWorldButtonPrefab);
				buyAllWorldButton.transform.parent = this.transform;
				buyAllWorldButton.transform.localScale = new Vector3(1, 1, 1);
				buyAllWorldButton.transform.localPosition = new Vector3(0, -146, 0);
				buyAllWorldButtonPriceLabel = (UILabel)buyAllWorldButton.transform.Find("PriceLabel").GetComponent("UILabel");
				buyAllWorldButtonLabel = (UILabel)buyAllWorldButton.transform.Find("Label").GetComponent("UILabel");
				buyAllWorldButtonLabelENG = (UILabel)buyAllWorldButton.transform.Find("LabelENG").GetComponent("UILabel");

				buyAllWorldButtonLabel.text = "";
				buyAllWorldButtonLabelENG.text = "";
				// The label lists the worlds from the first locked one onward: world 3 locked
				// lists 03,04,05, otherwise world 4 locked lists 04,05, and anything else lists
				// only 05.
				if (StaticVar.openWorld[3] == "0") {
					if (StaticVar.language == "JPN") {
						buyAllWorldButtonLabel.text = "WORLD 03,04,05 を購入する";
					}else{
						buyAllWorldButtonLabelENG.text = "Buy the world 03,04,05";
					}
				} else if (StaticVar.openWorld[4] == "0") {
					if (StaticVar.language == "JPN") {
						buyAllWorldButtonLabel.text = "WORLD 04,05 を購入する";
					}else{
						buyAllWorldButtonLabelENG.text = "Buy the world 04,05";
					}
				}else{
					if (StaticVar.language == "JPN") {
						buyAllWorldButtonLabel.text = "WORLD 05 を購入する";
					}else{
						buyAllWorldButtonLabelENG.text = "Buy the world 05";
					}
				}
				// The price string is shown exactly as stored in StaticVar.priceAllWorld.
				buyAllWorldButtonPriceLabel.text = StaticVar.priceAllWorld;
				if (StaticVar.language == "JPN") {
					// The trade-law button is added only for Japanese, at y -254 below the restore
					// button at -200.
					specificTradeLawButton = Instantiate(specificTradeLawButtonPrefab);
					specificTradeLawButton.transform.parent = this.transform;
					specificTradeLawButton.transform.localScale = new Vector3(1, 1, 1);
					specificTradeLawButton.transform.localPosition = new Vector3(0, -254, 0);
				}	
			}
			
			restorationButton = Instantiate(restorationButtonPrefab);
			restorationButton.transform.parent = this.transform;
			restorationButton.transform.localScale = new Vector3(1, 1, 1);
			restorationButton.transform.localPosition = new Vector3(0, -200, 0);
			restorationButtonLabel = (UILabel)restorationButton.transform.Find("Label").GetComponent("UILabel");
			restorationButtonLabelENG = (UILabel)restorationButton.transform.Find("LabelENG").GetComponent("UILabel");
			restorationButtonLabel.text = "";
			restorationButtonLabelENG.text = "";
			if (StaticVar.language == "JPN") {
				restorationButtonLabel.text = "購入の復元";
			}else{
				restorationButtonLabelENG.text = "Restore Purchases";
			}

		}
						
	}

	/// <summary>
	/// Only Start calls this here, and at most once; it places the button at y -92, between the
	/// banner and the buy-all button at -146.
	/// </summary>
	public void DispUseCoinWorldButton () {
		useCoinWorldButton = Instantiate(useCoinWorldButtonPrefab);
		useCoinWorldButton.transform.parent = this.transform;
		useCoinWorldButton.transform.localScale = new Vector3(1, 1, 1);
		useCoinWorldButton.transform.localPosition = new Vector3(0, -92, 0);
	}

	/// <summary>
	/// Asks StageController to handle dismissing this panel, and is ignored unless the status is
	/// BuyWorld.
	/// </summary>
	public void OnNoMark () {
		if (StaticVar.playStatus == "BuyWorld") {
			GameObject.Find("StageController").SendMessage("OnNoMarkWorldContainer", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Compares StaticCoin.TotalCoin() with 100: a total of 100 opens the confirm dialog with
	/// status ConfiCoin, while 99 opens the low-coin dialog with status LowCoin. Either new status
	/// makes every BuyWorld-gated handler here ignore clicks until playStatus is BuyWorld again.
	/// </summary>
	public void OnUseCoinWorldButton () {
		if (StaticVar.playStatus == "BuyWorld") {
			if (StaticCoin.TotalCoin() >= 100) {
				StaticVar.playStatus = "ConfiCoin";
				// The null check keeps a second dialog from being stacked on the first. Disabling
				// the dismiss mark's collider stops it taking clicks while the dialog is open.
				if (buyWorldConfiCoin == null) {
					((Collider)noMark.GetComponent(typeof(Collider))).enabled = false;
					buyWorldConfiCoin = Instantiate(buyWorldConfiCoinPrefab);
					buyWorldConfiCoin.transform.parent = this.transform;
					buyWorldConfiCoin.transform.localScale = new Vector3(1, 1, 1);
					buyWorldConfiCoin.transform.localPosition = new Vector3(0, 5, 0);
				}
			}else{
				StaticVar.playStatus = "LowCoin";
				if (buyWorldLowCoin == null) {
					((Collider)noMark.GetComponent(typeof(Collider))).enabled = false;
					buyWorldLowCoin = Instantiate(buyWorldLowCoinPrefab);
					buyWorldLowCoin.transform.parent = this.transform;
					buyWorldLowCoin.transform.localScale = new Vector3(1, 1, 1);
					buyWorldLowCoin.transform.localPosition = new Vector3(0, 5, 0);
				}
			}
		}
	}

	/// <summary>
	/// Re-enables the dismiss mark's collider that OnUseCoinWorldButton disabled when it opened a
	/// dialog.
	/// </summary>
	public void SetNoMarkCollider () {
		((Collider)noMark.GetComponent(typeof(Collider))).enabled = true;
	}

	/// <summary>
	/// With no network it shows error message 1 and starts nothing. Otherwise it records the
	/// product id in StaticVar.googleProductId before passing that id to GoogleIAB.purchaseProduct.
	/// </summary>
	public void OnBuyAllWorldButton () {
		if (StaticVar.playStatus == "BuyWorld") {
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				messageController.DispNetworkErrorMessage(1);
			}else{ 
				StaticVar.googleProductId = "bakurobo.allworld";
				Prime31.GoogleIAB.purchaseProduct (StaticVar.googleProductId);
			}
		}
	}

	/// <summary>
	/// Forwards to the Restoration handler on ApplicationController; DontRequireReceiver turns a
	/// missing handler into a silent no-op.
	/// </summary>
	public void OnRestorationButton () {
		if (StaticVar.playStatus == "BuyWorld") {
			GameObject.Find("ApplicationController").gameObject.SendMessage("Restoration", SendMessageOptions.DontRequireReceiver);
		}
	}
		
}
