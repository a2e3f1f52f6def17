/*
 * Runs a six-spot scratch card. Start shuffles six prize objects, one per prize number 1–6, across
 * a two-row, three-column grid. Update then follows the mouse: a press raycasts to mark which lot
 * was touched, and alternating vertical strokes advance that lot's cover sprite. On release after
 * at least one stroke, input stops, HitItemProc reveals the prize recorded for that lot and a
 * reveal-all button appears. OnAllOpenButton clears every cover and adds a close button, and
 * OnCloseButton restores the play status and destroys the board. The lotNOn flags, scratchCnt and
 * itemNoTbl are the state these methods share.
 */
using UnityEngine;
using System;

[Serializable]
public class ScratchBoard : MonoBehaviour {
	//-----------------------------------
	//The Board
	//-----------------------------------
	public GameObject allOpenButtonPrefab;
	public GameObject closeButtonPrefab;
	public GameObject titleScratchTiketKANAPrefab;
	
	private Camera mUICam;
	private Ray ray;
	private RaycastHit[] hit;
	private UISprite cover1Sprite;
	private UISprite cover2Sprite;
	private UISprite cover3Sprite;
	private UISprite cover4Sprite;
	private UISprite cover5Sprite;
	private UISprite cover6Sprite;
	private UISprite handMarkSprite;
	private UILabel descriptionLabel;
	private UILabel descriptionLabelENG;
	private UILabel hitMessageLabel;
	private UILabel hitMessageLabelENG;
	private UILabel allOpenButtonLabel;
	private UILabel allOpenButtonLabelENG;
	private UILabel closeButtonLabel;
	private UILabel closeButtonLabelENG;
	
	private GameObject itemJewelUp;
	private GameObject itemEnergyUp;
	private GameObject itemInfiniteEnergy;
	private GameObject itemRapidFireBomb;
	private GameObject itemPinPointBomb;
	private GameObject itemCoin;
	
	private GameObject lot1;
	private GameObject lot2;
	private GameObject lot3;
	private GameObject lot4;
	private GameObject lot5;
	private GameObject lot6;
	
	private GameObject allOpenButton;
	private GameObject closeButton;
	private GameObject titleScratchTiketKANA;
	
	/// <summary>
	/// Loop counter shared as a field by Start and RaycastProc, so each call overwrites its value.
	/// </summary>
	private int i;
	private Vector3 itemPos = new Vector3();
	/// <summary>
	/// Index is the lot slot 0–5 (Lot1 to Lot6), value is the prize number 1–6. Zero marks a slot
	/// not yet filled while Start draws.
	/// </summary>
	private int[] itemNoTbl = new int[6]; // アイテムポジションテーブル
	private bool itemPosSetOn;
	private int randomItemPos;
	
	/// <summary>
	/// Set by RaycastProc when that lot's collider is hit. SetCoverSprite and HitItemProc act on
	/// the first true flag in order 1 to 6, and Update clears the flags only on a release with no
	/// stroke.
	/// </summary>
	private Boolean lot1On;
	private Boolean lot2On;
	private Boolean lot3On;
	private Boolean lot4On;
	private Boolean lot5On;
	private Boolean lot6On;
	/// <summary>
	/// Number of accepted strokes on the touched lot, from 0 to 3. It also picks the cover frame
	/// "scratch1" to "scratch3".
	/// </summary>
	private int scratchCnt;
	
	/// <summary>
	/// clickScreenPoint.y minus dragScreenPoint.y in screen pixels. Input.mousePosition has y
	/// growing upward, so a positive value means the pointer moved down.
	/// </summary>
	private float screenMoveY;
	private Vector3 clickScreenPoint;
	private Vector3 dragScreenPoint;
	/// <summary>
	/// Gates all input in Update. Start sets it to true, and it goes false once a prize is
	/// revealed.
	/// </summary>
	private Boolean scratchOn;
	private int hitItemNo;
	/// <summary>
	/// Clone of the revealed prize object, parented to the board by HitItemProc.
	/// </summary>
	private GameObject hitItem;

  private MessageController messageController;
	
	/************************************/
  /*  初期化処理                       */
  /************************************/
	// Use this for initialization
	public virtual void Awake()
  {
    // The Japanese-only title is made a child of the board, so it moves and is destroyed with it.
    if(StaticVar.language == "JPN"){
      this.titleScratchTiketKANA = (GameObject)GameObject.Instantiate(this.titleScratchTiketKANAPrefab);
      this.titleScratchTiketKANA.transform.parent = this.transform;
      this.titleScratchTiketKANA.transform.localScale = new Vector3(1f, 1f, 1f); 
      this.titleScratchTiketKANA.transform.localPosition = new Vector3(-59f, 111f, 0f);
    }

    // Children are found by hierarchy path. If a named child is missing, the lookup gives null and
    // the member access that follows fails.
    this.mUICam = (Camera)GameObject.Find("UI Root/Camera").GetComponent(typeof(Camera));			
		this.cover1Sprite = (UISprite)this.transform.FindChild("Lot1/Cover").GetComponent("UISprite");	
		this.cover2Sprite = (UISprite)this.transform.FindChild("Lot2/Cover").GetComponent("UISprite");	
		this.cover3Sprite = (UISprite)this.transform.FindChild("Lot3/Cover").GetComponent("UISprite");	
		this.cover4Sprite = (UISprite)this.transform.FindChild("Lot4/Cover").GetComponent("UISprite");	
		this.cover5Sprite = (UISprite)this.transform.FindChild("Lot5/Cover").GetComponent("UISprite");	
		this.cover6Sprite = (UISprite)this.transform.FindChild("Lot6/Cover").GetComponent("UISprite");		
    this.handMarkSprite = (UISprite)this.transform.FindChild("HandMark").GetComponent("UISprite");
    this.descriptionLabel = (UILabel)this.transform.FindChild("DescriptionLabel").GetComponent("UILabel");
    this.descriptionLabelENG = (UILabel)this.transform.FindChild("DescriptionLabelENG").GetComponent("UILabel");
    // Both label objects exist in either language. English mode only blanks the Japanese text and
    // fills the English one.
    if(StaticVar.language == "ENG")
    {
      this.descriptionLabel.text = string.Empty;
      this.descriptionLabelENG.text = "Choose a spot to scratch!"; 
    }
    this.hitMessageLabel = (UILabel)this.transform.FindChild("HitMessageLabel").GetComponent("UILabel");
    this.hitMessageLabelENG = (UILabel)this.transform.FindChild("HitMessageLabelENG").GetComponent("UILabel");
    this.itemJewelUp = this.transform.FindChild("ItemJewelUp").gameObject; 
    this.itemEnergyUp = this.transform.FindChild("ItemEnergyUp").gameObject; 
    this.itemInfiniteEnergy = this.transform.FindChild("ItemInfiniteEnergy").gameObject; 
    this.itemRapidFireBomb = this.transform.FindChild("ItemRapidFireBomb").gameObject; 
    this.itemPinPointBomb = this.transform.FindChild("ItemPinPointBomb").gameObject; 
    this.itemCoin = this.transform.FindChild("ItemCoin").gameObject; 
    this.lot1 = this.transform.FindChild("Lot1").gameObject; 
    this.lot2 = this.transform.FindChild("Lot2").gameObject; 
    this.lot3 = this.transform.FindChild("Lot3").gameObject; 
    this.lot4 = this.transform.FindChild("Lot4").gameObject; 
    this.lot5 = this.transform.FindChild("Lot5").gameObject; 
    this.lot6 = this.transform.FindChild("Lot6").gameObject; 
    // Found by name in the scene. HitItemProc uses it to animate the won prize.
    this.messageController = (MessageController)GameObject.Find("MessageController").GetComponent(typeof(MessageController));
  }
	
	/************************************/
  /*  アイテム配置処理                */
  /************************************/
	
	// Use this for initialization
	public virtual void Start()
  {
    i = 0;
    
    // Every slot is reset to 0 before drawing. The duplicate check compares against all six slots,
    // and 0 is never drawn, so empty slots never block a value.
    for(i = 0; i < 6; i++)
    {
      this.itemNoTbl[i] = 0;
    }
    
    i = 0;
    while(i < 6)
    {
      this.itemPosSetOn = true;
      while(this.itemPosSetOn == true)
      {
        // The integer overload of Random.Range excludes its maximum, so this draws 1 to 6.
        this.randomItemPos = UnityEngine.Random.Range(1, 7);
        
        // Rejection sampling: a draw is kept only if no slot already holds it. For example, once
        // slots 0–4 hold 3, 1, 6, 2 and 5, only 4 passes, so the last slot repeats the draw until
        // 4 comes up.
        if(this.itemNoTbl[0] != this.randomItemPos && this.itemNoTbl[1] != this.randomItemPos && this.itemNoTbl[2] != this.randomItemPos && this.itemNoTbl[3] != this.randomItemPos && this.itemNoTbl[4] != this.randomItemPos && this.itemNoTbl[5] != this.randomItemPos)
        {
          this.itemNoTbl[i] = this.randomItemPos;
          this.itemPosSetOn = false;
        }
      }
      i++;
    }
    
    // Logs the shuffled layout in development builds only.
    if(Debug.isDebugBuild == true)
    {	
      Debug.Log("itemNoTbl[0] = " + this.itemNoTbl[0]);
      Debug.Log("itemNoTbl[1] = " + this.itemNoTbl[1]);
      Debug.Log("itemNoTbl[2] = " + this.itemNoTbl[2]);
      Debug.Log("itemNoTbl[3] = " + this.itemNoTbl[3]);
      Debug.Log("itemNoTbl[4] = " + this.itemNoTbl[4]);
      Debug.Log("itemNoTbl[5] = " + this.itemNoTbl[5]);
    }
    
    i = 0;
    // Each prize object is moved to the grid position of the slot it was drawn into. For example,
    // itemNoTbl[3] == 5 puts the pin-point bomb at (-110, -100, 0).
    while(i < 6) // for文は余計な処理が入るので、ここはswitch文にした
    {
      switch(this.itemNoTbl[i])
      {
        case 1:
          this.itemPos = this.GetItemPosProc(i);
          this.itemJewelUp.transform.localPosition = this.itemPos;
          break;	
        case 2:
          this.itemPos = this.GetItemPosProc(i);
          this.itemEnergyUp.transform.localPosition = this.itemPos;
          break;	
        case 3:
          this.itemPos = this.GetItemPosProc(i);
          this.itemInfiniteEnergy.transform.localPosition = this.itemPos;
          break;	
        case 4:
          this.itemPos = this.GetItemPosProc(i);
          this.itemRapidFireBomb.transform.localPosition = this.itemPos;
          break;	
        case 5:
          this.itemPos = this.GetItemPosProc(i);
          this.itemPinPointBomb.transform.localPosition = this.itemPos;
          break;	
        case 6:
          this.itemPos = this.GetItemPosProc(i);
          this.itemCoin.transform.localPosition = this.itemPos;
          break;
      } 			
      i++;
    }		
		// Lots and stroke count are reset, and input is enabled only after the layout is placed.
		this.lot1On = false;
		this.lot2On = false;
		this.lot3On = false;
		this.lot4On = false;
		this.lot5On = false;
		this.lot6On = false;
    this.scratchCnt = 0;
    this.scratchOn = true;
  }
			
  /************************************/
  /*  ターゲットの位置を返す          */
  /************************************/
	public virtual Vector3 GetItemPosProc(int posNo)
  {
		// Maps a slot to a local position in a 2×3 grid spaced 110 apart in x and 100 in y. Slots
		// 0–2 form the first row and 3–5 the second. Any value other than 0–4, negative ones
		// included, falls to the bottom-right default.
		Vector3 itemPos = new Vector3();
		
		switch(posNo)
    {
      // 一行目
			case 0:
				itemPos = new Vector3(-110, 0, 0);
				break;
			case 1:
				itemPos = new Vector3(0, 0, 0);
				break;
			case 2:
				itemPos = new Vector3(110, 0, 0);
				break;
      // 二行目
			case 3:
				itemPos = new Vector3(-110, -100, 0);
				break;
			case 4:
				itemPos = new Vector3(0, -100, 0);
				break;
			default:
				itemPos = new Vector3(110, -100, 0);
				break;    
		}
		return itemPos;
	}

  /************************************/
  /*  マウスのクリックを検知          */
  /************************************/
	// Update is called once per frame
	public virtual void Update()
  {
    // check is constant true, so each comparison with it just tests whether that flag is set.
    bool check = true;

    if(scratchOn == true)
    {
      // A press records the start point and raycasts to mark the lot under the pointer.
      if(Input.GetMouseButtonDown(0))
      {
        this.clickScreenPoint = Input.mousePosition;
        this.RaycastProc();
      }
      // Runs every frame while the button is held.
      if(Input.GetMouseButton(0))
      {
        this.dragScreenPoint = Input.mousePosition;
      
        // Once any lot is marked, vertical movement is counted as strokes on it.
        if(lot1On == check || lot2On == check || lot3On == check || lot4On == check || lot5On == check || lot6On == check) 
        {
          this.screenMoveY = (clickScreenPoint.y - dragScreenPoint.y);
          
          // Strokes must alternate: down at least 15 px, then up at least 15, then down at least
          // 15. Each accepted stroke moves the reference point to the pointer's current position.
          // Example: press at y=300 and drag to 284, so moveY is 16 and the count becomes 1 with
          // reference 284. Dragging back up to 300 gives -16 and count 2. At count 3 no branch
          // matches, so further movement is ignored.
          if(scratchCnt == 0)
          {
            if(screenMoveY >= 15)
            {
              clickScreenPoint = dragScreenPoint;
              this.scratchCnt++;
              this.SetCoverSprite();  
            }
          }
          else if(scratchCnt == 1)
          {
            if(screenMoveY <= -15)
            {
              this.scratchCnt++;
              clickScreenPoint = dragScreenPoint;
              this.SetCoverSprite();
            }
          }
          else if(scratchCnt == 2)
          {
            if(screenMoveY >= 15)
            {
              clickScreenPoint = dragScreenPoint;
              this.scratchCnt++;
              this.SetCoverSprite();
            }
          }
        }
      
        else // どこも触れていないとき
        {
          // A press that began off every lot keeps raycasting while the pointer moves, so dragging
          // onto a lot marks it. The first stroke is then measured from the original press point.
          if(clickScreenPoint != dragScreenPoint)
          { 
            this.RaycastProc();
          }
        }
      }
      // Release ends the attempt.
      if(Input.GetMouseButtonUp(0))
      {
        if(lot1On == check || lot2On == check || lot3On == check || lot4On == check || lot5On == check || lot6On == check)
        {
          // No stroke was accepted, so the marks are cleared and the next press can choose any
          // lot.
          if(scratchCnt == 0)
          {
            this.lot1On = false;
            this.lot2On = false;
            this.lot3On = false;
            this.lot4On = false;
            this.lot5On = false;
            this.lot6On = false;
          }
          else if(scratchCnt <= 3)
          {
            this.scratchCnt = 3;
            this.SetCoverSprite();
            this.scratchOn = false;						
            this.HitItemProc();
            this.allOpenButton = (GameObject)GameObject.Instantiate(allOpenButtonPrefab);
            this.allOpenButton.transform.parent = this.transform;
            this.allOpenButton.transform.localScale = new Vector3(1f, 1f, 1f); 
            this.allOpenButton.transform.localPosition = new Vector3(0f, -280f, 0f);
            // In English mode the spawned button's Japanese label is blanked and its English label
            // is filled.
            if(StaticVar.language == "ENG")
            {
              this.allOpenButtonLabel = (UILabel)this.allOpenButton.transform.FindChild("Label").GetComponent("UILabel");
              this.allOpenButtonLabelENG = (UILabel)this.allOpenButton.transform.FindChild("LabelENG").GetComponent("UILabel");
              this.allOpenButtonLabel.text = string.Empty;
              this.allOpenButtonLabelENG.text = "Scratch all!"; 
            }      
          }
        }
      }
    }
  }
  
  /************************************/
  /*  マウスで選択し当選品を判定      */
  /************************************/
	public virtual void RaycastProc()
  {
		// Casts from the UI camera through the current mouse position, not the stored press point.
		// RaycastAll returns every collider on the ray, so overlapping objects do not hide a lot
		// behind them.
		this.ray = this.mUICam.ScreenPointToRay(Input.mousePosition);
		this.hit = Physics.RaycastAll(ray);
    // Flags are only ever set here, never cleared. If several lots are hit, the lowest-numbered
    // one wins in the methods that read them.
    for(i = 0; i < hit.Length; i++)
    {
			if(this.hit[i].collider == (Collider)this.lot1.GetComponent(typeof(Collider)))
      {
				this.lot1On = true;
			}
			else if(this.hit[i].collider == (Collider)this.lot2.GetComponent(typeof(Collider)))
      {
				this.lot2On = true;
			}
			else if(this.hit[i].collider == (Collider)this.lot3.GetComponent(typeof(Collider)))
      {
				this.lot3On = true;
			}
			else if(this.hit[i].collider == (Collider)this.lot4.GetComponent(typeof(Collider)))
      {
				this.lot4On = true;
			}
			else if(this.hit[i].collider == (Collider)this.lot5.GetComponent(typeof(Collider)))
      {
				this.lot5On = true;
			}
			else if(this.hit[i].collider == (Collider)this.lot6.GetComponent(typeof(Collider)))
      {
				this.lot6On = true;
			}
		}
	}
	
  /************************************/
  /*  カバーのスプライトをセット      */
  /************************************/
	public virtual void SetCoverSprite()
  {
		// Sets the cover of the first flagged lot to the frame named by scratchCnt. A count of 0
		// matches no case and leaves the cover unchanged.
		if(this.lot1On == true)
    {
      switch(this.scratchCnt)
      {
        case 1:
					this.cover1Sprite.spriteName = "scratch1";
          break;
				case 2:
					this.cover1Sprite.spriteName = "scratch2";
          break;
				case 3:
					this.cover1Sprite.spriteName = "scratch3";
          break;
      }
		}
		else if(this.lot2On == true)
    {
      switch (this.scratchCnt)
      {
				case 1:
					this.cover2Sprite.spriteName = "scratch1";
          break;
        case 2:
					this.cover2Sprite.spriteName = "scratch2";
          break;
        case 3:
					this.cover2Sprite.spriteName = "scratch3";
          break;
      }
		}
		else if(this.lot3On == true)
    {
      switch(this.scratchCnt)
      {
				case 1:
					this.cover3Sprite.spriteName = "scratch1";
          break;
        case 2:
					this.cover3Sprite.spriteName = "scratch2";
          break;
        case 3:
					this.cover3Sprite.spriteName = "scratch3";
          break;
      }
		}
		else if(this.lot4On == true)
    {
      switch(this.scratchCnt)
      {
				case 1:
					this.cover4Sprite.spriteName = "scratch1";
          break;
        case 2:
					this.cover4Sprite.spriteName = "scratch2";
          break;
        case 3:
					this.cover4Sprite.spriteName = "scratch3";
          break;
      }
		}
		else if(this.lot5On == true)
    {
      switch(this.scratchCnt)
      {
				case 1:
					this.cover5Sprite.spriteName = "scratch1";
          break;
        case 2:
					this.cover5Sprite.spriteName = "scratch2";
          break;
        case 3:
					this.cover5Sprite.spriteName = "scratch3";
          break;
      }
		}
		else if(this.lot6On == true)
    {
      switch(this.scratchCnt)
      {
				case 1:
					this.cover6Sprite.spriteName = "scratch1";
          break;
        case 2:
					this.cover6Sprite.spriteName = "scratch2";
          break;
        case 3:
					this.cover6Sprite.spriteName = "scratch3";
          break;
      }
		}
	}
	
  /************************************/
  /*  当たりアイテムメッセージ        */
  /************************************/
	public virtual void HitItemProc()
  {
		// The hand mark and the instructions are hidden before the prize is shown.
		this.handMarkSprite.spriteName = string.Empty;
    this.descriptionLabel.text = string.Empty;
    this.descriptionLabelENG.text = string.Empty;
		
		// どこを選択したかで場所を取得
		if(this.lot1On == true)
    {
			this.hitItemNo = this.itemNoTbl[0];
		}
		else if (this.lot2On == true)
    {
			this.hitItemNo = this.itemNoTbl[1];
		}
		else if (this.lot3On == true)
    {
			this.hitItemNo = this.itemNoTbl[2];
		}
		else if (this.lot4On == true)
    {
			this.hitItemNo = this.itemNoTbl[3];
		}
		else if (this.lot5On == true)
    {
			this.hitItemNo = this.itemNoTbl[4];
		}
		else if (this.lot6On == true)
    {
			this.hitItemNo = this.itemNoTbl[5];
		}
		// The prize object is cloned and the message controller is asked for the matching effect.
		// Prizes 1–5 pass the shared position and 1, while the coin calls its own method with
		// different arguments.
		switch(this.hitItemNo)
    {
       case 1:
        this.hitItem = (GameObject)GameObject.Instantiate(this.itemJewelUp);
        this.messageController.MoveJewelUp(new Vector3(-82f, -183f, 0f), 1);
        break;
       case 2:  
        this.hitItem = (GameObject)GameObject.Instantiate(this.itemEnergyUp);
        this.messageController.MoveEnergyUp(new Vector3(-82f, -183f, 0f), 1);
        break;
       case 3:  
        this.hitItem = (GameObject)GameObject.Instantiate(this.itemInfiniteEnergy);
        this.messageController.MoveInfiniteEnergy(new Vector3(-82f, -183f, 0f), 1);
        break;
       case 4:  
        this.hitItem = (GameObject)GameObject.Instantiate(this.itemRapidFireBomb);
        this.messageController.MoveRapidFireBomb(new Vector3(-82f, -183f, 0f), 1);
        break;
       case 5:  
        this.hitItem = (GameObject)GameObject.Instantiate(this.itemPinPointBomb);
        this.messageController.MovePinPointBomb(new Vector3(-82f, -183f, 0f), 1);
        break;
       case 6: 
        this.hitItem = (GameObject)GameObject.Instantiate(this.itemCoin);
        this.messageController.UpdateMoveDispCoinProc(new Vector3(3.1f, 2.8f, -13.9f), 10, 0);
        break;
		}
    // The clone is parented to the board, so it is destroyed with the board, and it is placed at
    // the position sent to the controller for prizes 1–5.
    if(this.hitItem != null)
    {
      this.hitItem.transform.parent = this.transform;
      this.hitItem.transform.localPosition = new Vector3(-82f, -183f, 0f);
    }
    // Japanese mode sets one fixed message line. English mode picks its text by whether the prize
    // is the coin (6).
    if(StaticVar.language == "JPN")
    {
      this.hitMessageLabel.text = "が当たったよ!!"; 
    }
    else
    {
      if(this.hitItemNo == 6)
      {
        this.hitMessageLabelENG.text = "Find coins to win!"; 
      }
      else
      {
        this.hitMessageLabelENG.text = "Find item to win!"; 
      }
    }
	}
	
  /************************************/
  /*  一発オープンボタン              */
  /************************************/
	public virtual void OnAllOpenButton()
  {
		// Clearing each sprite name removes the cover image, which exposes all six prizes at once.
		this.cover1Sprite.spriteName = string.Empty;
		this.cover2Sprite.spriteName = string.Empty;
		this.cover3Sprite.spriteName = string.Empty;
		this.cover4Sprite.spriteName = string.Empty;
		this.cover5Sprite.spriteName = string.Empty;
		this.cover6Sprite.spriteName = string.Empty;
    // The close button takes the same local position used for the reveal-all button.
    this.closeButton = (GameObject)GameObject.Instantiate(closeButtonPrefab);
    this.closeButton.transform.parent = this.transform;
    this.closeButton.transform.localScale = new Vector3(1f, 1f, 1f); 
    this.closeButton.transform.localPosition = new Vector3(0f, -280f, 0f);
    // In English mode the close button's Japanese label is blanked and its English label is set.
    if(StaticVar.language == "ENG")
    {
      this.closeButtonLabel = (UILabel)this.closeButton.transform.FindChild("Label").GetComponent("UILabel");
      this.closeButtonLabelENG = (UILabel)this.closeButton.transform.FindChild("LabelENG").GetComponent("UILabel");
      this.closeButtonLabel.text = string.Empty;
      this.closeButtonLabelENG.text = "CLOSE"; 
    }
	}
  /************************************/
  /*  閉じる                          */
  /************************************/
  public virtual void OnCloseButton()
  {
    // メッセージを送る
    GameObject.Find("MessageController").gameObject.SendMessage("DispEveryplayThumbnail", SendMessageOptions.DontRequireReceiver);
    // Play status is restored from StaticVar.oldPlayStatus before the board goes away.
    StaticVar.playStatus = StaticVar.oldPlayStatus;
    // Destroying the board also destroys its children, including the spawned buttons and the prize
    // clone.
    UnityEngine.Object.Destroy(this.gameObject);
  }
}
