/*
 * Runs a shop confirmation panel for one consumable item, identified by a goods number from 6 to
 * 10, and sells it in three tiers of 1, 5 or 10 units. Awake first resolves the child labels and
 * the scene's coin counter. DispInitProc then builds the item images, the description, the three
 * prices and, per tier, either a buy button or an out-of-coin marker. OnCheckButton spends coins,
 * refreshes the counter, asks MessageController to animate the purchase from the tier's column,
 * and swaps buttons the player can no longer afford for markers. DispInitProc must run before
 * OnCheckButton, because it sets the goods number and prices that OnCheckButton reads.
 */
using UnityEngine;

[System.Serializable]
public class ItemConfirmationBoard : MonoBehaviour {
	/// <summary>
	/// Each of these five prefabs serves one goods number, 6 through 10 in this order, and is used
	/// for both the header image and the three detail images.
	/// </summary>
	public GameObject		commonJewelUpPrefab;
	public GameObject		commonEnergyUpPrefab;
	public GameObject		commonInfiniteEnergyPrefab;
	public GameObject		commonRapidFireBombPrefab;
	public GameObject		commonPinPointBombPrefab;
	public GameObject		checkButtonPrefab;
	/// <summary>
	/// The Japanese and English out-of-coin prefabs are chosen by StaticVar.language wherever a
	/// marker is created.
	/// </summary>
	public GameObject		outOfCoinPrefab;
	public GameObject		outOfCoinENGPrefab;
	/// <summary>
	/// The header and three detail images are instantiated by DispInitProc and parented to this
	/// board.
	/// </summary>
	private GameObject		headerImage;							// 見出し
	private GameObject		detailImage1;							// 明細１
	private GameObject		detailImage2;							// 明細２
	private GameObject		detailImage3;							// 明細３
	/// <summary>
	/// Each buy button and out-of-coin marker belongs to one price tier. For any tier, DispInitProc
	/// creates only one of the two.
	/// </summary>
	private GameObject		checkButton1;							// 購入ボタン１
	private GameObject		checkButton2;
	private GameObject		checkButton3;
	private GameObject		outOfCoin1;								// 売切り
	private GameObject		outOfCoin2;
	private GameObject		outOfCoin3;
	/// <summary>
	/// Each text has a Japanese and an English label. Only the one for the current language is
	/// filled, and the other is left empty.
	/// </summary>
	private UILabel			descriptionLabel;						// 概要
	private UILabel			descriptionLabelENG;					// 概要
	private UILabel			coinCount1;								// コイン個数
	private UILabel			coinCount2;
	private UILabel			coinCount3;
	private UILabel			coinCount1ENG;							// コイン個数
	private UILabel			coinCount2ENG;
	private UILabel			coinCount3ENG;
	/// <summary>
	/// Selects the item in both DispInitProc and OnCheckButton. Values outside 6 to 10 match no
	/// case, so nothing is built or granted.
	/// </summary>
	private int				goodsNo;
	/// <summary>
	/// Prices for tiers 1 to 3, which buy 1, 5 and 10 units in OnCheckButton. For goods 6 they are
	/// 5, 22 and 40 coins.
	/// </summary>
	private int				exchangeCoin1;							// 交換コイン数１
	private int				exchangeCoin2;
	private int				exchangeCoin3;
	private UILabel			coinLabel;
	/// <summary>
	/// True only in the GamePlay scene. SetItemPosProc uses it to pick the vertical offset of the
	/// purchase animation's start point.
	/// </summary>
	private bool			gamePlayOn;
	/// <summary>
	/// Holds the start position most recently computed for a purchase animation.
	/// </summary>
	private Vector3			itemPos;
	private MessageController
							messageController;
//===========================================================================================================
	public	virtual	void	Awake() {
		// Looks up the object named MessageController, which must exist in the scene when Awake
		// runs.
		messageController	= (MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController));
		descriptionLabel	= (UILabel)transform.Find( "DescriptionLabel" ).GetComponent( "UILabel" );
		descriptionLabelENG	= (UILabel)transform.Find( "DescriptionLabelENG" ).GetComponent( "UILabel" );
		coinCount1			= (UILabel)transform.Find( "CoinCount1" ).GetComponent( "UILabel" );
		coinCount2			= (UILabel)transform.Find( "CoinCount2" ).GetComponent( "UILabel" );
		coinCount3			= (UILabel)transform.Find( "CoinCount3" ).GetComponent( "UILabel" );
		coinCount1ENG		= (UILabel)transform.Find( "CoinCount1ENG" ).GetComponent( "UILabel" );
		coinCount2ENG		= (UILabel)transform.Find( "CoinCount2ENG" ).GetComponent( "UILabel" );
		coinCount3ENG		= (UILabel)transform.Find( "CoinCount3ENG" ).GetComponent( "UILabel" );
		// All six price labels start blank, so only the language set later written by SetCoinLabel
		// shows text.
		coinCount1.text		= string.Empty;
		coinCount2.text		= string.Empty;
		coinCount3.text		= string.Empty;
		coinCount1ENG.text	= string.Empty;
		coinCount2ENG.text	= string.Empty;
		coinCount3ENG.text	= string.Empty;
		// The scene name decides which on-screen coin counter UpdateDispCoin writes to. In any
		// other scene coinLabel stays unassigned and gamePlayOn keeps its default of false.
		if( Application.loadedLevelName == "GamePlay" ) {
			gamePlayOn	= true;
			coinLabel	= (UILabel)GameObject.Find( "UI Root/Camera/Panel/TopInfo/CoinCount" ).GetComponent( "UILabel" );
		} else
		if( Application.loadedLevelName == "StageSelect" ) {
			gamePlayOn	= false;
			coinLabel	= (UILabel)GameObject.Find( "UI Root/Camera/Panel1/CoinWidget/CoinLabel" ).GetComponent( "UILabel" );
		}
	}
//============================
	public	virtual	void	DispInitProc( int setGoodsNo ) {
		// Kept so OnCheckButton knows which MessageController method to call for this item.
		goodsNo	= setGoodsNo;
		switch( goodsNo ) {
			case 6:
				// The header is shown at full scale above. The three detail images are shown at
				// 0.8 scale in one row at x = -142, -27 and 88, one per tier.
				headerImage					= Instantiate( commonJewelUpPrefab ) as GameObject;
				headerImage.transform.parent		= transform;
				headerImage.transform.localScale	= new Vector3( 1, 1, 1 );
				headerImage.transform.localPosition	= new Vector3( -117, 42, 0 );
				detailImage1					= Instantiate( commonJewelUpPrefab ) as GameObject;
				detailImage1.transform.parent		= transform;
				detailImage1.transform.localScale	= new Vector3( 0.8f, 0.8f, 0.8f );
				detailImage1.transform.localPosition= new Vector3( -142, -73, 0 );
				detailImage2					= Instantiate( commonJewelUpPrefab ) as GameObject;
				detailImage2.transform.parent		= transform;
				detailImage2.transform.localScale	= new Vector3( 0.8f, 0.8f, 0.8f );
				detailImage2.transform.localPosition= new Vector3( -27, -73, 0 );
				detailImage3					= Instantiate( commonJewelUpPrefab ) as GameObject;
				detailImage3.transform.parent		= transform;
				detailImage3.transform.localScale	= new Vector3( 0.8f, 0.8f, 0.8f );
				detailImage3.transform.localPosition= new Vector3( 88, -73, 0 );
				// Both descriptions are cleared first, so the label for the other language stays
				// empty. Any language value other than "JPN" uses the English label.
				descriptionLabel.text				= string.Empty;
				descriptionLabelENG.text			= string.Empty;
				if( StaticVar.language == "JPN" ) {
					descriptionLabel.text		= "ブロックを壊したときに宝石が出やすくなります";
				} else {
					descriptionLabelENG.text	= "Broken blocks are easier to get gems from.";
				}
				// Prices must be set before the two calls below, since both of them read these
				// fields.
				exchangeCoin1		= 5;
				exchangeCoin2		= 22;
				exchangeCoin3		= 40;
				// SetCoinLabel writes the price texts, and DispCheckButton then checks the same
				// prices against the player's coins.
				SetCoinLabel();
				DispCheckButton();
				break;
			case 7:
				headerImage					= Instantiate( commonEnergyUpPrefab ) as GameObject;
				headerImage.transform.parent		= transform;
				headerImage.transform.localScale	= new Vector3( 1, 1, 1 );
				headerImage.transform.localPosition	= new Vector3( -117, 42, 0 );
				detailImage1					= Instantiate( commonEnergyUpPrefab ) as GameObject;
				detailImage1.transform.parent		= transform;
				detailImage1.transform.localScale	= new Vector3( 0.8f, 0.8f, 0.8f );
				detailImage1.transform.localPosition= new Vector3( -142, -73, 0 );
				detailImage2					= Instantiate( commonEnergyUpPrefab ) as GameObject;
				detailImage2.transform.parent		= transform;
				detailImage2.transform.localScale	= new Vector3( 0.8f, 0.8f, 0.8f );
				detailImage2.transform.localPosition= new Vector3( -27, -73, 0 );
				detailImage3					= Instantiate( commonEnergyUpPrefab ) as GameObject;
				detailImage3.transform.parent		= transform;
				detailImage3.transform.localScale	= new Vector3( 0.8f, 0.8f, 0.8f );
				detailImage3.transform.localPosition= new Vector3( 88, -73, 0 );
				descriptionLabel.text				= string.Empty;
				descriptionLabelENG.text			= string.Empty;
				if( StaticVar.language == "JPN" ) {
					descriptionLabel.text		= "ブロックを壊したときにエネルギーが出やすくなります";
				} else {
					descriptionLabelENG.text	= "Broken blocks are easier to get energy from.";
				}
				exchangeCoin1		= 5;
				exchangeCoin2		= 22;
				exchangeCoin3		= 40;
				SetCoinLabel();
				DispCheckButton();
				break;
			case 8:
				headerImage					= Instantiate( commonInfiniteEnergyPrefab ) as GameObject;
				headerImage.transform.parent		= transform;
				headerImage.transform.localScale	= new Vector3( 1, 1, 1 );
				headerImage.transform.localPosition	= new Vector3( -117, 42, 0 );
				detailImage1					= Instantiate( commonInfiniteEnergyPrefab ) as GameObject;
				detailImage1.transform.parent		= transform;
				detailImage1.transform.localScale	= new Vector3( 0.8f, 0.8f, 0.8f );
				detailImage1.transform.localPosition= new Vector3( -142, -73, 0 );
				detailImage2					= Instantiate( commonInfiniteEnergyPrefab ) as GameObject;
				detailImage2.transform.parent		= transform;
				detailImage2.transform.localScale	= new Vector3( 0.8f, 0.8f, 0.8f );
				detailImage2.transform.localPosition= new Vector3( -27, -73, 0 );
				detailImage3					= Instantiate( commonInfiniteEnergyPrefab ) as GameObject;
				detailImage3.transform.parent		= transform;
				detailImage3.transform.localScale	= new Vector3( 0.8f, 0.8f, 0.8f );
				detailImage3.transform.localPosition= new Vector3( 88, -73, 0 );
				descriptionLabel.text				= string.Empty;
				descriptionLabelENG.text			= string.Empty;
				if( StaticVar.language == "JPN" ) {
					descriptionLabel.text		= "一定時間、ボムを発射してもエネルギーが減らなくなります";
				} else {
					descriptionLabelENG.text	= "Your energy will not decrease when firing bombs for a time.";
				}
				exchangeCoin1		= 5;
				exchangeCoin2		= 22;
				exchangeCoin3		= 40;
				SetCoinLabel();
				DispCheckButton();
				break;
			case 9:
				headerImage					= Instantiate( commonRapidFireBombPrefab ) as GameObject;
				headerImage.transform.parent		= transform;
				headerImage.transform.localScale	= new Vector3( 1, 1, 1 );
				headerImage.transform.localPosition	= new Vector3( -117, 42, 0 );
				detailImage1					= Instantiate( commonRapidFireBombPrefab ) as GameObject;
				detailImage1.transform.parent		= transform;
				detailImage1.transform.localScale	= new Vector3( 0.8f, 0.8f, 0.8f );
				detailImage1.transform.localPosition= new Vector3( -142, -73, 0 );
				detailImage2					= Instantiate( commonRapidFireBombPrefab ) as GameObject;
				detailImage2.transform.parent		= transform;
				detailImage2.transform.localScale	= new Vector3( 0.8f, 0.8f, 0.8f );
				detailImage2.transform.localPosition= new Vector3( -27, -73, 0 );
				detailImage3					= Instantiate( commonRapidFireBombPrefab ) as GameObject;
				detailImage3.transform.parent		= transform;
				detailImage3.transform.localScale	= new Vector3( 0.8f, 0.8f, 0.8f );
				detailImage3.transform.localPosition= new Vector3( 88, -73, 0 );
				descriptionLabel.text				= string.Empty;
				descriptionLabelENG.text			= string.Empty;
				if( StaticVar.language == "JPN" ) {
					descriptionLabel.text		= "一定時間、ボムを連続して発射できます";
				} else {
					descriptionLabelENG.text	= "You can fire bombs continuously by just touching the catapult for a time.";
				}
				// This item has the only different price table: 10, 45 and 80 coins against 5, 22
				// and 40 for the others.
				exchangeCoin1		= 10;
				exchangeCoin2		= 45;
				exchangeCoin3		= 80;
				SetCoinLabel();
				DispCheckButton();
				break;
			case 10:
				headerImage					= Instantiate( commonPinPointBombPrefab ) as GameObject;
				headerImage.transform.parent		= transform;
				headerImage.transform.localScale	= new Vector3( 1, 1, 1 );
				headerImage.transform.localPosition	= new Vector3( -117, 42, 0 );
				detailImage1					= Instantiate( commonPinPointBombPrefab ) as GameObject;
				detailImage1.transform.parent		= transform;
				detailImage1.transform.localScale	= new Vector3( 0.8f, 0.8f, 0.8f );
				detailImage1.transform.localPosition= new Vector3( -142, -73, 0 );
				detailImage2					= Instantiate( commonPinPointBombPrefab ) as GameObject;
				detailImage2.transform.parent		= transform;
				detailImage2.transform.localScale	= new Vector3( 0.8f, 0.8f, 0.8f );
				detailImage2.transform.localPosition= new Vector3( -27, -73, 0 );
				detailImage3					= Instantiate( commonPinPointBombPrefab ) as GameObject;
				detailImage3.transform.parent		= transform;
				detailImage3.transform.localScale	= new Vector3( 0.8f, 0.8f, 0.8f );
				detailImage3.transform.localPosition= new Vector3( 88, -73, 0 );
				descriptionLabel.text				= string.Empty;
				descriptionLabelENG.text			= string.Empty;
				if( StaticVar.language == "JPN" ) {
					descriptionLabel.text		= "狙った場所にボムを投下して爆撃できます";
				} else {
					descriptionLabelENG.text	= "You can directly target areas to drop bombs.";
				}
				exchangeCoin1		= 5;
				exchangeCoin2		= 22;
				exchangeCoin3		= 40;
				SetCoinLabel();
				DispCheckButton();
				break;
		}
	}
//============================
	public		virtual	void	SetCoinLabel() {
		if( StaticVar.language == "JPN" ) {
			coinCount1.text	= string.Empty + exchangeCoin1 + "枚";
			coinCount2.text	= string.Empty + exchangeCoin2 + "枚";
			coinCount3.text	= string.Empty + exchangeCoin3 + "枚";
		} else {
			coinCount1ENG.text	= "x " + exchangeCoin1;
			coinCount2ENG.text	= "x " + exchangeCoin2;
			coinCount3ENG.text	= "x " + exchangeCoin3;
		}
	}
//============================
	public		virtual	void	DispCheckButton() {
		// Each tier is checked on its own against the current total, and having exactly the price
		// counts as affordable. With 30 coins and prices 5, 22 and 40, tiers 1 and 2 get buttons
		// and tier 3 gets a marker.
		if( StaticCoin.TotalCoin() >= exchangeCoin1 ) {
			checkButton1						= Instantiate( checkButtonPrefab ) as GameObject;
			checkButton1.transform.parent		= transform;
			checkButton1.transform.localScale	= new Vector3( 1, 1, 1 );
			checkButton1.transform.localPosition= new Vector3( -117, -211, 0 );
			// Tells the new button its tier number. DontRequireReceiver keeps this silent if the
			// prefab has no SetCheckButtonNo handler.
			checkButton1.SendMessage( "SetCheckButtonNo", 1, SendMessageOptions.DontRequireReceiver );
		} else {
			if( StaticVar.language == "JPN" ) {
				// The marker prefab follows the language setting in the same way as the labels.
				outOfCoin1 = Instantiate( outOfCoinPrefab ) as GameObject;
			} else {
				outOfCoin1 = Instantiate( outOfCoinENGPrefab ) as GameObject;
			}
			outOfCoin1.transform.parent			= transform;
			outOfCoin1.transform.localScale		= new Vector3( 1, 1, 1 );
			// The marker sits a few units from where the tier's button would be: (-115, -206)
			// against (-117, -211).
			outOfCoin1.transform.localPosition	= new Vector3( -115, -206, 0 );
		}
		if( StaticCoin.TotalCoin() >= exchangeCoin2 ) {
			checkButton2						= Instantiate( checkButtonPrefab ) as GameObject;
			checkButton2.transform.parent		= transform;
			checkButton2.transform.localScale	= new Vector3( 1, 1, 1 );
			checkButton2.transform.localPosition= new Vector3( 0, -211, 0 );
			checkButton2.SendMessage( "SetCheckButtonNo", 2, SendMessageOptions.DontRequireReceiver );
		} else {
			if( StaticVar.language == "JPN" ) {
				outOfCoin2 = Instantiate( outOfCoinPrefab ) as GameObject;
			} else {
				outOfCoin2 = Instantiate( outOfCoinENGPrefab ) as GameObject;
			}
			outOfCoin2.transform.parent			= transform;
			outOfCoin2.transform.localScale		= new Vector3( 1, 1, 1 );
			outOfCoin2.transform.localPosition	= new Vector3( 0, -206, 0 );
		}
		if( StaticCoin.TotalCoin() >= exchangeCoin3 ) {
			checkButton3						= Instantiate( checkButtonPrefab ) as GameObject;
			checkButton3.transform.parent		= transform;
			checkButton3.transform.localScale	= new Vector3( 1, 1, 1 );
			checkButton3.transform.localPosition= new Vector3( 117, -211, 0 );
			checkButton3.SendMessage( "SetCheckButtonNo", 3, SendMessageOptions.DontRequireReceiver );
		} else {
			if( StaticVar.language == "JPN" ) {
				outOfCoin3 = Instantiate( outOfCoinPrefab ) as GameObject;
			} else {
				outOfCoin3 = Instantiate( outOfCoinENGPrefab ) as GameObject;
			}
			outOfCoin3.transform.parent			= transform;
			outOfCoin3.transform.localScale		= new Vector3( 1, 1, 1 );
			outOfCoin3.transform.localPosition	= new Vector3( 116, -206, 0 );
		}
	}
//============================
	public		virtual	void	OnCheckButton( int checkButtonNo ) {		// ボタン選択
		switch( goodsNo ) {
			case 6:
				switch( checkButtonNo ) {
					case 1:
						// The display update and the item animation run only when SubtractCoinBool
						// returns true. Otherwise nothing is granted, but the banner refresh and
						// affordability pass after the switch still run.
						if( StaticCoin.SubtractCoinBool(exchangeCoin1) == true ) {
							UpdateDispCoin();
							// The tier quantity, here 1, picks the start column of the animation
							// and is passed to MessageController as the amount.
							itemPos		= SetItemPosProc( 1 );
							messageController.MoveJewelUp( itemPos, 1 );
						}
						break;
					case 2:
						// Tier 2 spends exchangeCoin2 and grants 5 units.
						if( StaticCoin.SubtractCoinBool(exchangeCoin2) == true ) {
							UpdateDispCoin();
							itemPos		= SetItemPosProc( 5 );
							messageController.MoveJewelUp( itemPos, 5 );
						}
						break;
					case 3:
						// Tier 3 spends exchangeCoin3 and grants 10 units.
						if( StaticCoin.SubtractCoinBool(exchangeCoin3) == true ) {
							UpdateDispCoin();
							itemPos		= SetItemPosProc( 10 );
							messageController.MoveJewelUp( itemPos, 10 );
						}
						break;
				}
				break;
			case 7:
				switch( checkButtonNo ) {
					case 1:
						if( StaticCoin.SubtractCoinBool(exchangeCoin1) == true ) {
							UpdateDispCoin();
							itemPos		= SetItemPosProc( 1 );
							// Same tier pattern as goods 6, but routed to MoveEnergyUp.
							messageController.MoveEnergyUp( itemPos, 1 );
						}
						break;
					case 2:
						if( StaticCoin.SubtractCoinBool(exchangeCoin2) == true ) {
							UpdateDispCoin();
							itemPos		= SetItemPosProc( 5 );
							messageController.MoveEnergyUp( itemPos, 5 );
						}
						break;
					case 3:
						if( StaticCoin.SubtractCoinBool(exchangeCoin3) == true ) {
							UpdateDispCoin();
							itemPos		= SetItemPosProc( 10 );
							messageController.MoveEnergyUp( itemPos, 10 );
						}
						break;
				}
				break;
			case 8:
				switch( checkButtonNo ) {
					case 1:
						if( StaticCoin.SubtractCoinBool(exchangeCoin1) == true ) {
							UpdateDispCoin();
							itemPos		= SetItemPosProc( 1 );
							// Same tier pattern, routed to MoveInfiniteEnergy.
							messageController.MoveInfiniteEnergy( itemPos, 1 );
						}
						break;
					case 2:
						if( StaticCoin.SubtractCoinBool(exchangeCoin2) == true ) {
							UpdateDispCoin();
							itemPos		= SetItemPosProc( 5 );
							messageController.MoveInfiniteEnergy( itemPos, 5 );
						}
						break;
					case 3:
						if( StaticCoin.SubtractCoinBool(exchangeCoin3) == true ) {
							UpdateDispCoin();
							itemPos		= SetItemPosProc( 10 );
							messageController.MoveInfiniteEnergy( itemPos, 10 );
						}
						break;
				}
				break;
			case 9:
				switch( checkButtonNo ) {
					case 1:
						if( StaticCoin.SubtractCoinBool(exchangeCoin1) == true ) {
							UpdateDispCoin();
							itemPos		= SetItemPosProc( 1 );
							// Same tier pattern, routed to MoveRapidFireBomb, with that item's
							// higher prices.
							messageController.MoveRapidFireBomb( itemPos, 1 );
						}
						break;
					case 2:
						if( StaticCoin.SubtractCoinBool(exchangeCoin2) == true ) {
							UpdateDispCoin();
							itemPos		= SetItemPosProc( 5 );
							messageController.MoveRapidFireBomb( itemPos, 5 );
						}
						break;
					case 3:
						if( StaticCoin.SubtractCoinBool(exchangeCoin3) == true ) {
							UpdateDispCoin();
							itemPos		= SetItemPosProc( 10 );
							messageController.MoveRapidFireBomb( itemPos, 10 );
						}
						break;
				}
				break;
			case 10:
				switch( checkButtonNo ) {
					case 1:
						if( StaticCoin.SubtractCoinBool(exchangeCoin1) == true ) {
							UpdateDispCoin();
							itemPos		= SetItemPosProc( 1 );
							// Same tier pattern, routed to MovePinPointBomb.
							messageController.MovePinPointBomb( itemPos, 1 );
						}
						break;
					case 2:
						if( StaticCoin.SubtractCoinBool(exchangeCoin2) == true ) {
							UpdateDispCoin();
							itemPos		= SetItemPosProc( 5 );
							messageController.MovePinPointBomb( itemPos, 5 );
						}
						break;
					case 3:
						if( StaticCoin.SubtractCoinBool(exchangeCoin3) == true ) {
							UpdateDispCoin();
							itemPos		= SetItemPosProc( 10 );
							messageController.MovePinPointBomb( itemPos, 10 );
						}
						break;
				}
				break;
		}
		// Runs after every button press, whether or not a purchase went through.
		GameObject.Find("MessageController").SendMessage("UpdateItemBanner", SendMessageOptions.DontRequireReceiver );
		// Re-checks each tier against the reduced total. With 30 coins, buying tier 2 for 22
		// leaves 8: tier 1 keeps its button (8 ≥ 5), tier 2's button becomes a marker, and tier 3
		// already had a marker. This pass only removes buttons and never creates one.
		if( StaticCoin.TotalCoin() < exchangeCoin1 ) {
			// Removes the buy button so a tier the player cannot afford can no longer be pressed.
			if( checkButton1 != null ) Destroy(checkButton1);
			// The null check stops a tier from getting a second marker when it already has one,
			// whether from DispInitProc or an earlier purchase.
			if( outOfCoin1 == null ) {
				if( StaticVar.language == "JPN" ) {
					outOfCoin1 = Instantiate( outOfCoinPrefab ) as GameObject;
				} else {
					outOfCoin1 = Instantiate( outOfCoinENGPrefab ) as GameObject;
				}
				outOfCoin1.transform.parent			= transform;
				outOfCoin1.transform.localScale		= new Vector3( 1, 1, 1 );
				outOfCoin1.transform.localPosition	= new Vector3( -115, -206, 0 );
			}
		}
		// Same replacement for tier 2, using the middle column position.
		if( StaticCoin.TotalCoin() < exchangeCoin2 ) {
			if( checkButton2 != null ) Destroy(checkButton2);
			if( outOfCoin2 == null ) {
				if( StaticVar.language == "JPN" ) {
					outOfCoin2 = Instantiate( outOfCoinPrefab ) as GameObject;
				} else {
					outOfCoin2 = Instantiate( outOfCoinENGPrefab ) as GameObject;
				}
				outOfCoin2.transform.parent			= transform;
				outOfCoin2.transform.localScale		= new Vector3( 1, 1, 1 );
				outOfCoin2.transform.localPosition	= new Vector3( 0, -206, 0 );
			}
		}
		// Same replacement for tier 3, using the right-hand column position.
		if( StaticCoin.TotalCoin() < exchangeCoin3 ) {
			if( checkButton3 != null ) Destroy(checkButton3);
			if( outOfCoin3 == null ) {
				if( StaticVar.language == "JPN" ) {
					outOfCoin3 = Instantiate( outOfCoinPrefab ) as GameObject;
				} else {
					outOfCoin3 = Instantiate( outOfCoinENGPrefab ) as GameObject;
				}
				outOfCoin3.transform.parent			= transform;
				outOfCoin3.transform.localScale		= new Vector3( 1, 1, 1 );
				outOfCoin3.transform.localPosition	= new Vector3( 116, -206, 0 );
			}
		}
	}
//============================
	public	virtual	void	UpdateDispCoin() {
		// Shows the total after spending in the counter chosen in Awake for the current scene.
		coinLabel.text	= string.Empty + StaticCoin.TotalCoin();
	}
//============================
	public	virtual	void	OnNoMark() {
		// Forwards the close action to the object named "ShopContainer(Clone)".
		// DontRequireReceiver means nothing happens if it has no handler.
		GameObject.Find( "ShopContainer(Clone)" ).SendMessage( "OnItemConfiNomarkButton", SendMessageOptions.DontRequireReceiver );
	}
//============================
	public	virtual	Vector3	SetItemPosProc( int itemValue ) {
		Vector3		itemPos;

		itemPos	= new Vector3();
		// gamePlayOn was fixed in Awake, so the vertical offset follows the scene the board was
		// created in.
		if( gamePlayOn ) {
			switch( itemValue ) {
				case 1:
					itemPos	= new Vector3( -145, -56, 0 );
					break;
				case 5:
					itemPos	= new Vector3( -32, -56, 0 );
					break;
				// Every quantity other than 1 and 5 falls here, which in practice means the
				// 10-unit tier.
				default:
					itemPos	= new Vector3( 83, -56, 0 );
					break;
			}
		} else {
			switch( itemValue ) {
				case 1:
					itemPos	= new Vector3( -145, -80, 0 );
					break;
				case 5:
					itemPos	= new Vector3( -32, -80, 0 );
					break;
				default:
					itemPos	= new Vector3( 83, -80, 0 );
					break;
			}
		}
		return itemPos;
	}
//===========================================================================================================
	public virtual void Main() {}
//==========================================================

}
