/*
 * Runs the stage edit screen. On startup it lays out a 9 by 9 grid of selection marks, shows the
 * world-stage label and has StageMakeController clear and rebuild the current stage. Each left
 * click casts a ray from the main camera and sends HitSelectMark to the collider it hits.
 * OnClickPoint then reads the chosen item from StaticVar.objType and the selected cell from
 * SelectMark.staticSelectMarkX/Z. It spawns the matching prefab there and records its code in
 * StaticVar.blockStageData or StaticVar.roboStageData, both indexed by GetPositionNo. Awake must
 * run first, because Start uses the label and StageMakeController that Awake looks up.
 */
using UnityEngine;

[System.Serializable]
public class EditModeController : MonoBehaviour
{
    /// <summary>
    /// Instantiated 81 times by Start, once per grid cell.
    /// </summary>
    public GameObject selectMarkPrefab;
    public GameObject editMenuContainerPrefab;
    public GameObject editRoboContainerPrefab;
//ブロックのprefabを指定して、
    public GameObject block1Prefab;
    public GameObject block2Prefab;
    public GameObject block3Prefab;
    public GameObject block4Prefab;
    public GameObject block5Prefab;
    public GameObject block6Prefab;
    public GameObject block7Prefab;
    public GameObject block8Prefab;
    public GameObject block9Prefab;  
    public GameObject blockaPrefab;
    public GameObject blockbPrefab;
    public GameObject blockcPrefab;
    public GameObject blockdPrefab;
    public GameObject blockePrefab;
    public GameObject blockfPrefab;

//ロボットのprefabを指定して、
    public GameObject robo1Prefab;
    public GameObject robo2Prefab;
    public GameObject robo3Prefab;
    public GameObject robo4Prefab;
    public GameObject robo8Prefab;
    public GameObject robo9Prefab;
    public GameObject roboAPrefab;
    public GameObject roboBPrefab;
    public GameObject roboDPrefab;
    public GameObject roboEPrefab;
    public GameObject roboGPrefab;
    public GameObject roboHPrefab;
    /// <summary>
    /// Spawned for the "RoboF" key and recorded in roboStageData as code 13, not as a block.
    /// </summary>
    public GameObject eggBlockPrefab;

// Scriptを使って生成したゲームオブジェクトを格納するための変数

	GameObject editMenuContainer;
	GameObject editRoboContainer;
	GameObject startMenuContainer;
	private Camera mCam;
	private Camera mUICam;
    /// <summary>
    /// Spawn point of the most recent placement; y is 0.75 for every item except RoboD.
    /// </summary>
    Vector3 editPos;
	/// <summary>
	/// Cell index of the selected mark; posNo2 to posNo6 hold the extra cells covered by multi-cell
	/// robots.
	/// </summary>
	int posNo;
	int posNo2;
	int posNo3;
	int posNo4;
	int posNo5;
	int posNo6;
	GameObject panel;
	Vector3 panelPos;
	/// <summary>
	/// Reused by Start for each mark it lays out, while selectMarkX/Z step through the grid in 1.5
	/// unit steps.
	/// </summary>
	Vector3 selectMarkPos = new Vector3();
	float selectMarkX = 0;
	float selectMarkZ = 0;
	/// <summary>
	/// Loop counters for the grid layout in Start.
	/// </summary>
	int i;
	int j;
	GameObject clickGameObject;
    Ray ray = new Ray();
    RaycastHit hit = new RaycastHit();
	StageMakeController stageMakeController;
    GameObject stageGui;
    UILabel stageLabel;
    GameObject topWall;
    GameObject rightWall;
    GameObject leftWall;
    GameObject bottomWall;

    /// <summary>
    /// Looks up scene objects by name, so a scene without "UI Root/Camera", "Panel", "Stage" or
    /// "GameController" fails here. Unity runs it before Start, which relies on stageLabel and
    /// stageMakeController already being set.
    /// </summary>
    public virtual void Awake()
    {
        mCam    = Camera.main;
		mUICam = GameObject.Find("UI Root/Camera").GetComponent(typeof(Camera)) as Camera;
		panel = GameObject.Find("Panel");
        stageGui = GameObject.Find("Stage");
        stageLabel = (UILabel)stageGui.GetComponent("UILabel");
		stageMakeController = GameObject.Find("GameController").GetComponent(typeof(StageMakeController)) as StageMakeController;

        // Only in debug mode with stage group "Q" are the four walls looked up and tinted with one
        // shared fixed color.
        if (StaticVar.debugOn == true && StaticVar.debugStageGroup == "Q")
        {

            topWall = GameObject.Find("Wall/TopWall");
            rightWall = GameObject.Find("Wall/RightWall");
            leftWall = GameObject.Find("Wall/LeftWall");
            bottomWall = GameObject.Find("Wall/BottomWall");
            ((Renderer)topWall.GetComponent(typeof(Renderer))).material.SetColor("_Color",new Color32(50, 94, 65, 255));
            ((Renderer)rightWall.GetComponent(typeof(Renderer))).material.SetColor("_Color",new Color32(50, 94, 65, 255));
            ((Renderer)leftWall.GetComponent(typeof(Renderer))).material.SetColor("_Color",new Color32(50, 94, 65, 255));
            ((Renderer)bottomWall.GetComponent(typeof(Renderer))).material.SetColor("_Color",new Color32(50, 94, 65, 255));
        }

    }
	
	// Use this for initialization
	public virtual void Start()
	{
		// OnClickPoint places objects only while modeType holds this value.
		StaticVar.modeType = "EditOK";
		selectMarkX = 0;
		selectMarkZ = 0;
		
		// Lays out 9 rows of 9 marks at height 5. X runs 0, 1.5, ... 12 along a row, and Z drops
		// by 1.5 per row, reaching -12 on the last row. GetPositionNo turns these coordinates back
		// into cell numbers 0 to 80.
		for(i = 0; i < 9; i += 1)
		{
			for(j = 0; j < 9; j += 1)
			{
				selectMarkPos = new Vector3(selectMarkX,5,selectMarkZ);
				Instantiate(selectMarkPrefab,selectMarkPos,Quaternion.Euler(0,0,0));
				selectMarkX += 1.5f;
			}
			// Return to the first column before the next row.
			selectMarkX = 0;
			selectMarkZ -= 1.5f;
		}

        // Stage number 0 is treated as unset and replaced by stage 1 before the label and stage
        // are built.
        if (StaticVar.stageNo == 0)
        {
            StaticVar.stageNo = 1;
        }

        DispStage();
        stageMakeController.StageClear();
        stageMakeController.StageMake();
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
		// Reacts to the left button only, and only on the frame it goes down.
		if(Input.GetMouseButtonDown(0)){//クリックされたら、
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Rays longer than 100 units hit nothing, and only the first collider hit receives the
            // message.
            if(Physics.Raycast(ray, out hit, 100))//rayで線飛ばしてhitを見つけたら
            {
				// SendMessage calls HitSelectMark on every script of the hit object; with
				// DontRequireReceiver, objects that have no such method are ignored instead of
				// logging an error.
				clickGameObject  = hit.collider.gameObject;
				//クリックされたブロックの中で、点滅しているオブジェクトの当たり判定処理関数を呼び出す
				clickGameObject.SendMessage("HitSelectMark",SendMessageOptions.DontRequireReceiver);
            }
		}
	}
        
    /// <summary>
    /// Writes "world-stage" into the Stage label. For example, world 2 with display number 5 gives
    /// "2-5". The displayed number comes from StaticSetDispStageNo, not straight from
    /// StaticVar.stageNo.
    /// </summary>
    public virtual void DispStage()
    {
        
        int stageNo;

        stageNo = StaticSetDispStageNo.SetDispStageNo();
        stageLabel.text = string.Empty + StaticVar.worldNo + "-" + stageNo;

    }

	
	/// <summary>
	/// Places the item named by StaticVar.objType on the cell of the selected mark, and a key that
	/// matches no branch places nothing. The single-cell robot branches write their rotation into
	/// this controller's own transform.rotation and pass that to Instantiate, so the transform
	/// keeps the last robot rotation used.
	/// </summary>
	public virtual void OnClickPoint()
	{
        if (StaticVar.modeType == "EditOK")
        {
            string a = StaticVar.objType;
            // The clicked cell must be empty in both grids, so a cell already holding a block or
            // robot stays unchanged. Multi-cell robots check their other cells separately below.
            posNo = GetPositionNo();
            //置き換え場所に既にブロックがあれば置き換え処理を行わない
            if (StaticVar.roboStageData[posNo] == 0 && StaticVar.blockStageData[posNo] == 0)
            {
                if (a == "Block1")
                {//ブロックを置き換えキーがBlock1だったら
                    posNo = GetPositionNo();
                    // Blocks sit at height 0.75, directly on the mark's X and Z.
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ブロックの置き位置を選択マークの位置に指定して
                    Instantiate(block1Prefab, editPos, Quaternion.Euler(180, 180, 0));
                    StaticVar.blockStageData[posNo] = 1;
                }
                else if (a == "Block2")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ブロックの置き位置を選択マークの位置に指定して
                    Instantiate(block2Prefab, editPos, Quaternion.Euler(180, 180, 0));
                    StaticVar.blockStageData[posNo] = 2;
                }
                else if (a == "Block3")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ブロックの置き位置を選択マークの位置に指定して
                    Instantiate(block3Prefab, editPos, Quaternion.Euler(180, 180, 0));
                    StaticVar.blockStageData[posNo] = 3;
                }
                else if (a == "Block4")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ブロックの置き位置を選択マークの位置に指定して
                    Instantiate(block4Prefab, editPos, Quaternion.Euler(180, 180, 0));
                    StaticVar.blockStageData[posNo] = 4;
                }
                else if (a == "Block5")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ブロックの置き位置を選択マークの位置に指定して
                    Instantiate(block5Prefab, editPos, Quaternion.Euler(180, 180, 0));
                    StaticVar.blockStageData[posNo] = 5;
                }
                else if (a == "Block6")
                {//ブロックを置き換えキーがBlock6だったら
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ブロックの置き位置を選択マークの位置に指定して
                    Instantiate(block6Prefab, editPos, Quaternion.Euler(180, 180, 0));
                    StaticVar.blockStageData[posNo] = 6;
                }
                else if (a == "Block7")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ブロックの置き位置を選択マークの位置に指定して
                    Instantiate(block7Prefab, editPos, Quaternion.Euler(180, 180, 0));
                    StaticVar.blockStageData[posNo] = 7;
                }
                else if (a == "Block8")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ブロックの置き位置を選択マークの位置に指定して
                    Instantiate(block8Prefab, editPos, Quaternion.Euler(180, 180, 0));
                    StaticVar.blockStageData[posNo] = 8;
                }
                else if (a == "Block9")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ブロックの置き位置を選択マークの位置に指定して
                    // From Block9 through Blocke each block has its own spawn rotation; the rest
                    // use (180, 180, 0).
                    Instantiate(block9Prefab, editPos, Quaternion.Euler(0, 90, 0));
                    StaticVar.blockStageData[posNo] = 9;
                }
                else if (a == "Blocka")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ブロックの置き位置を選択マークの位置に指定して
                    Instantiate(blockaPrefab, editPos, Quaternion.Euler(0, 270, 180));
                    StaticVar.blockStageData[posNo] = 10;
                }
                else if (a == "Blockb")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ブロックの置き位置を選択マークの位置に指定して
                    Instantiate(blockbPrefab, editPos, Quaternion.Euler(0, 270, 180));
                    StaticVar.blockStageData[posNo] = 11;
                }
                else if (a == "Blockc")
                {
                    posNo = GetPositionNo();
                    // Blockc is the only block offset from the mark, moved 0.25 toward lower X and
                    // Z.
                    editPos = new Vector3(SelectMark.staticSelectMarkX - 0.25f, 0.75f, SelectMark.staticSelectMarkZ - 0.25f);//ブロックの置き位置を選択マークの位置に指定して
                    Instantiate(blockcPrefab, editPos, Quaternion.Euler(0, 45, 0));
                    StaticVar.blockStageData[posNo] = 12;
                }
                else if (a == "Blockd")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ブロックの置き位置を選択マークの位置に指定して
                    Instantiate(blockdPrefab, editPos, Quaternion.Euler(0, 0, 0));
                    StaticVar.blockStageData[posNo] = 13;
                }
                else if (a == "Blocke")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ブロックの置き位置を選択マークの位置に指定して
                    Instantiate(blockePrefab, editPos, Quaternion.Euler(0, 0, 180));
                    StaticVar.blockStageData[posNo] = 14;
                }
                else if (a == "Blockf")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ブロックの置き位置を選択マークの位置に指定して
                    Instantiate(blockfPrefab, editPos, Quaternion.Euler(180, 180, 0));
                    StaticVar.blockStageData[posNo] = 15;
                }
                else if (a == "Robo1")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ロボットの置き位置を選択マークの位置に指定して
                    // The rotation passes through this controller's transform on its way to
                    // Instantiate.
                    transform.rotation = Quaternion.Euler(270, 180, 0);
                    Instantiate(robo1Prefab, editPos, transform.rotation);
                    StaticVar.roboStageData[posNo] = 1;
                }
                else if (a == "Robo2")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ロボットの置き位置を選択マークの位置に指定して
                    transform.rotation = Quaternion.Euler(-40, 90, 90);
                    Instantiate(robo2Prefab, editPos, transform.rotation);
                    StaticVar.roboStageData[posNo] = 2;
                }
                else if (a == "Robo3")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ロボットの置き位置を選択マークの位置に指定して
                    transform.rotation = Quaternion.Euler(270, 180, 0);
                    Instantiate(robo3Prefab, editPos, transform.rotation);
                    StaticVar.roboStageData[posNo] = 3;
                }
                else if (a == "Robo4")
                {
                    // Robo4 covers a 2 by 2 square: the clicked cell, the one to its right (+1),
                    // the one below (+9) and the one below-right (+10). For example, posNo 20 (row
                    // 2, column 2) also takes 21, 29 and 30.
                    posNo = GetPositionNo();
                    posNo2 = posNo + 1;
                    posNo3 = posNo + 9;
                    posNo4 = posNo + 10;
                    // Cells in column 8 (8, 17, ... 62, 71) and all of row 8 (72 and up) lack room
                    // to the right or below, so nothing is placed there; this also keeps posNo4
                    // within 0 to 80.
                    if (posNo == 8 || posNo == 17 || posNo == 26 || posNo == 35 || posNo == 44 || posNo == 53 || posNo == 62 || posNo >= 71)
                    {//何もしない
                    }
                    else if (StaticVar.roboStageData[posNo] == 0 && StaticVar.roboStageData[posNo2] == 0 && StaticVar.roboStageData[posNo3] == 0 && StaticVar.roboStageData[posNo4] == 0)
                    {
                        // All four cells must be free of both robots and blocks, otherwise the
                        // click places nothing.
                        if (StaticVar.blockStageData[posNo] == 0 && StaticVar.blockStageData[posNo2] == 0 && StaticVar.blockStageData[posNo3] == 0 && StaticVar.blockStageData[posNo4] == 0)
                        {
                            // The model is centred on the four cells, half a cell (0.75) right of
                            // and below the mark.
                            editPos = new Vector3(SelectMark.staticSelectMarkX + 0.75f, 0.75f, SelectMark.staticSelectMarkZ - 0.75f);//ロボットの置き位置を選択マークの位置に指定して
                            Instantiate(robo4Prefab, editPos, Quaternion.Euler(270, 180, 0));
                            // Each covered cell gets a distinct code: 4 at the clicked cell, 5 to
                            // its right, 6 below and 7 below-right.
                            StaticVar.roboStageData[posNo] = 4;
                            StaticVar.roboStageData[posNo2] = 5;
                            StaticVar.roboStageData[posNo3] = 6;
                            StaticVar.roboStageData[posNo4] = 7;
                        }
                    }
                }
                else if (a == "Robo8")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ロボットの置き位置を選択マークの位置に指定して
                    transform.rotation = Quaternion.Euler(270, 180, 0);
                    Instantiate(robo8Prefab, editPos, transform.rotation);
                    StaticVar.roboStageData[posNo] = 8;
                }
                else if (a == "Robo9")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ロボットの置き位置を選択マークの位置に指定して
                    transform.rotation = Quaternion.Euler(270, 180, 0);
                    Instantiate(robo9Prefab, editPos, transform.rotation);
                    StaticVar.roboStageData[posNo] = 9;
                }
                else if (a == "RoboA")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ロボットの置き位置を選択マークの位置に指定して
                    transform.rotation = Quaternion.Euler(270, 180, 0);
                    Instantiate(roboAPrefab, editPos, transform.rotation);
                    StaticVar.roboStageData[posNo] = 10;
                }
                else if (a == "RoboB")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ロボットの置き位置を選択マークの位置に指定して
                    transform.rotation = Quaternion.Euler(270, 180, 0);
                    Instantiate(roboBPrefab, editPos, transform.rotation);
                    StaticVar.roboStageData[posNo] = 11;
                }

                else if (a == "RoboD")
                {
                    // RoboD covers 3 columns by 2 rows: offsets +0, +1 and +2 in the clicked row
                    // and +9, +10 and +11 in the row below. For example, posNo 0 takes 0, 1, 2, 9,
                    // 10 and 11.
                    posNo = GetPositionNo();
                    posNo2 = posNo + 1;
                    posNo3 = posNo + 2;
                    posNo4 = posNo + 9;
                    posNo5 = posNo + 10;
                    posNo6 = posNo + 11;
                    // Columns 7 and 8 leave fewer than three cells to the right, and every posNo
                    // from 70 up is in those columns or in the last row, so those clicks place
                    // nothing. The largest start allowed, 69, reaches exactly 80.
                    if (posNo == 7 || posNo == 8 || posNo == 16 || posNo == 17 || posNo == 25 || posNo == 26 || posNo == 34 || posNo == 35 || posNo == 43 || posNo == 44 || posNo == 52 || posNo == 53 || posNo == 61 || posNo == 62 || posNo >= 70)
                    {//何もしない
                    }
                    else if (StaticVar.roboStageData[posNo] == 0 && StaticVar.roboStageData[posNo2] == 0 && StaticVar.roboStageData[posNo3] == 0 && StaticVar.roboStageData[posNo4] == 0 && StaticVar.roboStageData[posNo5] == 0 && StaticVar.roboStageData[posNo6] == 0)
                    {
                        if (StaticVar.blockStageData[posNo] == 0 && StaticVar.blockStageData[posNo2] == 0 && StaticVar.blockStageData[posNo3] == 0 && StaticVar.blockStageData[posNo4] == 0 && StaticVar.blockStageData[posNo5] == 0 && StaticVar.blockStageData[posNo6] == 0)
                        {
                            // Spawned higher, at y 1.5, and centred 1.5 to the right (the middle
                            // of three columns) and 0.8 below the mark.
                            editPos = new Vector3(SelectMark.staticSelectMarkX + 1.5f, 1.5f, SelectMark.staticSelectMarkZ - 0.8f);//ロボットの置き位置を選択マークの位置に指定して
                            Instantiate(roboDPrefab, editPos, Quaternion.Euler(270, 180, 0));
                            // Codes 16 to 21 run row by row, left to right, over the six covered
                            // cells.
                            StaticVar.roboStageData[posNo] = 16;
                            StaticVar.roboStageData[posNo2] = 17;
                            StaticVar.roboStageData[posNo3] = 18;
                            StaticVar.roboStageData[posNo4] = 19;
                            StaticVar.roboStageData[posNo5] = 20;
                            StaticVar.roboStageData[posNo6] = 21;
                        }
                    }
                }
                else if (a == "RoboE")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ロボットの置き位置を選択マークの位置に指定して
                    transform.rotation = Quaternion.Euler(-90, -90, 0);
                    Instantiate(roboEPrefab, editPos, transform.rotation);
                    // RoboE is stored as 12 and RoboD as 16 to 21, so robot codes do not follow
                    // the letter order of the keys.
                    StaticVar.roboStageData[posNo] = 12;
                }
                else if (a == "RoboF")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ロボットの置き位置を選択マークの位置に指定して
                    transform.rotation = Quaternion.Euler(0, 0, 180);
                    Instantiate(eggBlockPrefab, editPos, transform.rotation);
                    StaticVar.roboStageData[posNo] = 13;
                }
                else if (a == "RoboG")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ロボットの置き位置を選択マークの位置に指定して
                    transform.rotation = Quaternion.Euler(270, 180, 0);
                    Instantiate(roboGPrefab, editPos, transform.rotation);
                    StaticVar.roboStageData[posNo] = 14;
                }
                else if (a == "RoboH")
                {
                    posNo = GetPositionNo();
                    editPos = new Vector3(SelectMark.staticSelectMarkX, 0.75f, SelectMark.staticSelectMarkZ);//ロボットの置き位置を選択マークの位置に指定して
                    transform.rotation = Quaternion.Euler(270, 180, 0);
                    Instantiate(roboHPrefab, editPos, transform.rotation);
                    StaticVar.roboStageData[posNo] = 15;
                }
            }
        }
    }

    /// <summary>
    /// Turns the selected mark's coordinates into a row-major cell number, column + row * 9, using
    /// the 1.5 unit spacing from Start. For example, X 3 and Z -4.5 give column 2 and (int)(3 * 9)
    /// = 27, so the result is 29. For marks laid out by Start the result is 0 to 80.
    /// </summary>
    public virtual int GetPositionNo()
    {
        int x = 0;
        int y = 0;
        int result = 0;

		if(SelectMark.staticSelectMarkX == 0){
        	x = 0;
		}else {
        	x = (int)(SelectMark.staticSelectMarkX / 1.5f);
		}	
		if(SelectMark.staticSelectMarkZ == 0){
        	y = 0;
		}else {
        	// Z is 0 or negative, so dividing by -1.5 gives the row. Multiplying by 9 before the
        	// cast gives that row's first index.
        	y = (int)(SelectMark.staticSelectMarkZ / -1.5f * 9);
		}				
        result = x + y;

        return result;

    }
}
