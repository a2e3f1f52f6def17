/*
 * Builds and tears down a 9-by-9 grid of blocks and robots for a numbered stage, and keeps the
 * floor object's texture in step with the stage number. StageMake is the entry point. It resets
 * the dice-block seed and calls FloorMakeProc, then calls one of two builders. StageMakeProc reads
 * the built-in layout strings; DevStageMakeProc reads layouts that SaveStage stored in PlayerPrefs
 * from StaticVar.blockStageData and roboStageData. Both builders place prefabs on a 1.5-unit grid
 * via GetPos, record the empty cells in StaticVar, and finish with ConsolidatedBlockProc.
 * StageClear destroys spawned objects by tag and zeroes the shared arrays before the next build.
 * The methods pass work through fields such as i, getPosX/getPosZ and goldRoboGoOn rather than
 * through return values.
 */
using UnityEngine;
using System;

public class StageMakeController : MonoBehaviour {

	/// <summary>
	/// Block prefabs. The built-in layouts select them with the characters 1–9 and a–f. The saved
	/// layouts select the same prefabs with block codes 1–15 in the same order.
	/// </summary>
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
	/// <summary>
	/// Robot prefabs. In the built-in layouts they are selected by the letters h, i, j, k, l, m, n,
	/// o, q, r, t and u. In the saved layouts they are selected by robot codes in DevStageMakeProc.
	/// </summary>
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
	public GameObject roboiPrefab;
	public GameObject roboiGoldPrefab;
	/// <summary>
	/// These prefabs are only spawned by the special-stage methods MakeLastBossStage,
	/// AdventRoboSheep, AdventRoboMogu and AdventRoboTanuki, not by the layout builders.
	/// </summary>
	public GameObject roboSheepPrefab;
	public GameObject roboMoguControllerPrefab;
	public GameObject roboTanukiControllerPrefab;
	public GameObject eggBlockPrefab;
	public GameObject robo1GoldPrefab;
	public GameObject roboLastBossPrefab;
	public GameObject sorpBubblePrefab;
	/// <summary>
	/// Wider variants of the "a" block. ConsolidatedBlockProc places them at fixed positions on
	/// stages 31, 68, 86 and 92, in place of the single-cell "a" blocks.
	/// </summary>
	public GameObject blockaT2Prefab;
	public GameObject blockaT3Prefab;
	public GameObject blockaT4Prefab;
	public GameObject blockaT5Prefab;
	public GameObject blockaT7Prefab;
	public GameObject blockaY2Prefab;
	public GameObject blockaY3Prefab;
	public GameObject blockaY5Prefab;

	/// <summary>
	/// FloorMakeProc chooses one of these textures for each band of stage numbers.
	/// MakeLastBossStage uses floor1Texture.
	/// </summary>
	public Texture floor1Texture;
	public Texture floor2Texture;
	public Texture floor3Texture;
	public Texture floor4Texture;
	public Texture floor5Texture;

	/// <summary>
	/// The normal floor (floorObject) and the mission floor (missionFloorObject) never exist
	/// together. MissionFloorProc and FloorMakeProc destroy one before creating the other.
	/// </summary>
	public GameObject floorObjectPrefab;
	public GameObject missionFloorObjectPrefab;

	/// <summary>
	/// Scratch PlayerPrefs key. SaveStage, DevStageMakeProc and GetGoldRobo each rebuild it before
	/// every use.
	/// </summary>
	private string key;
	/// <summary>
	/// Scratch array holding the result of the most recent FindGameObjectsWithTag call.
	/// </summary>
	private GameObject[] delObject;
	/// <summary>
	/// Spawn position for the next Instantiate. It is built from getPosX/getPosZ right after a
	/// GetPos call.
	/// </summary>
	private Vector3 editPos;
	/// <summary>
	/// Output of GetPos: the world X and Z of a grid cell. Callers must read them before the next
	/// GetPos call overwrites them.
	/// </summary>
	private float getPosX;
	private float getPosZ;
	private GameObject blockdObject;
	/// <summary>
	/// Counter for the seeds given to "d" blocks. StageMake resets it to 1 and each "d" block
	/// increments it first, so the first one receives 2, the next 3, and so on.
	/// </summary>
	private int seedValue;
	private int posNo;
	/// <summary>
	/// Loop counter shared by several methods as a field. Each method resets it before its own
	/// loops, so none of them may call another that loops on i in the middle of a loop.
	/// </summary>
	private int i;
	private int randomGoldRobo;
	/// <summary>
	/// Set by GetGoldRobo and read straight after it to choose between the gold and the plain robot
	/// prefab.
	/// </summary>
	private bool goldRoboGoOn;
	/// <summary>
	/// Layout strings indexed directly by stage number; Awake fills slots 1–125 and slot 0 stays
	/// null. The builders read 81 characters, one per cell, row by row. Index 0 is the top-left
	/// cell, 8 the top-right cell, and 9 the first cell of the second row.
	/// </summary>
	private string[] stageDataTbl = new string[126];
	private GameObject floorObject;
	private GameObject missionFloorObject;

	/// <summary>
	/// FloorMakeProc uses this to tell whether the mission floor must be swapped back out first.
	/// </summary>
	private int floorType; // 1:noraml 2:mission

	// Use this for initialization
	public void Awake () {
		// --- S T A G E D A T A for IT version ---

		stageDataTbl[1] = "2222222222111111122110h01122110301122110001122110001122111h1112211101112000000000";
		stageDataTbl[2] = "2222222222111111122130003122110h011223111113221h000h12213000312210000012000000000";
		stageDataTbl[3] = "2222222222131113122111311122111m11122131013122h00000h2210000012210000012000000000";
		stageDataTbl[4] = "22122212221200021252200022501000001000100010000000000000h000h00100000001004444400";
		stageDataTbl[5] = "2222222222i1h111122131aa1h22a00h1m122a1311d1a27h00001a2100i0012211000112000000000";
		stageDataTbl[6] = "2222222222111111122000i000221m000m122030h03022110d01022i11011h2231000132000000000";
		stageDataTbl[7] = "22222222221h131h122h30m03h22100d001220i000i022100500122160h0612216000612000000000";
		stageDataTbl[8] = "1122322111112i21111116d61111006060012101510121m10h01m1210101012000000000000000000";
		stageDataTbl[9] = "22222222221dm1md12210010012210i000122100500122h02220h2203000302210000012000000000";
		stageDataTbl[10] = "2a2h0h2a22210501222i11s11i22130003122a00d00a22ah000ha2210000012215101512000000000";
		stageDataTbl[11] = "2222222222112321122m06s60m22136d63122100m001221h050h12211000112213000312000000000";
		stageDataTbl[12] = "2222222222311111322131713122a0h0h0a22a01d10a22a06660a2210i0001221100m112000000000";
		stageDataTbl[13] = "2221512222000i00022131113121110d0111110h0h0111m00000m1131h0h131111101111000000000";
		stageDataTbl[14] = "2222222222111511122130m03122110001122h10301h22500s00522h11d11h2200000002000000000";
		stageDataTbl[15] = "222222222a1000i01aa6361636aa1h303h1a2000i0002211181112213111312266606662000000000";
		stageDataTbl[16] = "22222aa22221300i626210012211aa00320111101a0m11m0d111111021i00a11a10000a6160000111";
		stageDataTbl[17] = "22222222221157511226a0a0a62a10m0m01a2110d11122101s1012211i00112213000312000000000";
		stageDataTbl[18] = "aa2222222a13i0031221h111h122h11m11h22131113122100i0012210131012aa00000aa000000000";
		stageDataTbl[19] = "22228222220h0mi012a111d0h1220011111a2i0d31002a6611d0i21111m166a111000111000000000";
		stageDataTbl[20] = "2228222222100i001220h0d0h02a666s666a2m06360m2211111112213000312200000002000000000";
		stageDataTbl[21] = "22222222221132222221h122222211522222000002222050007132000001r12000001112000000000";
		stageDataTbl[22] = "2aaaaaaa222i222h222131113122200m00222300500322210j0122217000112111000111000000000";
		stageDataTbl[23] = "222222222a13h5h31a2i00000i2231ada1322m50002022002j30m2210000012a0000000a000000000";
		stageDataTbl[24] = "22222222222111i1222213113222a00d00a2210j000h22ha00ma132300r0012200000002000000000";
		stageDataTbl[25] = "2222aaa2221j111112211113112213111h02a00151112ai01111a2213000dm2211000002000000000";
		stageDataTbl[26] = "a2a2a2a2a2a2a7a2a22110i01126m60006j61200100122000100022h50005h2211000112000000000";
		stageDataTbl[27] = "222aaaaa22000030022m60i00072333555h22001011122001j11122h0111312200001112000000000";
		stageDataTbl[28] = "22222222222h303h222110j0112163000261i1250d21i0a20s02a0002111200002101200000000000";
		stageDataTbl[29] = "2223832223131s1313231a1a13221311131230mj0jm032350005322m31h13m2200000002000000000";
		stageDataTbl[30] = "11310000010m100001100100003311d00100000051315000s00100000030101000010r03000000000";
		stageDataTbl[31] = "22222222221hhhhh122a00d00a22a0a0a0a22a0a0a0a22a01010a21m30o03m1100000001000000000";
		stageDataTbl[32] = "22221222223210123222r0d0r222100000121000000010100000100010301000001r1000000000000";
		stageDataTbl[33] = "2221j1222227h0h1222ah232ha22a02320a22a02320a231011101311010r011100000001000000000";
		stageDataTbl[34] = "222aaa2222110j011221m305112211a07132230111001000000j3ii3h000161161000000000000000";
		stageDataTbl[35] = "2211111222122222121223o32212500000522000000022001r1002010000010001111100000000000";
		stageDataTbl[36] = "2221512222211s1122211313112a1113111aah11o11haa010d010aa0166610a000000000000000000";
		stageDataTbl[37] = "22211122221aa1aa121100j00111as000ma1111111111221030122221111122211i00112000000000";
		stageDataTbl[38] = "2222122222221112222211111222131s1312111h1h1115023032050010r0100210101012000000000";
		stageDataTbl[39] = "aaa171aaa2001o10022j13631j221110111211301031110m0d0h01111111111111000111000000000";
		stageDataTbl[40] = "2111m1112111111111113101311111o0o1112110d01122211011222221512222200r0022000000000";
		stageDataTbl[41] = "00022222200021111200021kk1222221kk12211131172210012222210h12000211130000222200000";
		stageDataTbl[42] = "23223223221m010h122105150122201d10222230103222100kk0122100kk012211151112000000000";
		stageDataTbl[43] = "2222222222aa131aa22000j000220110110220315130220kk0kk0220kk0kk022131d1312000000000";
		stageDataTbl[44] = "112232211213kk0312201kkr102201030102201030102201100102215000512110000011000000000";
		stageDataTbl[45] = "ffffffff1fffffff13fff0001310000o1311050013111kk0131311kk111113101111r113000000000";
		stageDataTbl[46] = "kk3a0a3kkkk3a0a3kks5330335s321404123kk33033kkkk34043kk133404331121404121111000111";
		stageDataTbl[47] = "2122222121l12221l12031213022kk101kk22kk303kk21010j0101031101130000131000000000000";
		stageDataTbl[48] = "0j3000aaa11111000000j1000000010j000j013101131101050001001000j01001001113000000000";
		stageDataTbl[49] = "0000100000r15115100300100100100300300151151r00000100000000500100131r1310000000010";
		stageDataTbl[50] = "fff1fffffff011110ff0030m1000001131m000010000000031513100o0m0o01030103011000000000";
		stageDataTbl[51] = "221222122215h2h512211313112220000022223l003222200d002222000s022311000113000000000";
		stageDataTbl[52] = "2222a22222131113122h51115h2a1l131l1aa1011101a2661d1662260101062200000002000000000";
		stageDataTbl[53] = "2222j222222310132222r0001222310kk1321100kk0111205050212100l0012221101122000000000";
		stageDataTbl[54] = "22l050l22aa02320aa21m232m1221123211223j232j3221123211221h252h12aa01310aa000000000";
		stageDataTbl[55] = "22211122222afffa222300j00327000100012001o100210005000123000003221r000r12000000000";
		stageDataTbl[56] = "2222122222221l12222231013222110001121o05050o12110l0112203101302220101022000000000";
		stageDataTbl[57] = "2221112222230012222100001221i00do013106666601310odkk0111700kk11131100113000000000";
		stageDataTbl[58] = "21aaaaa12211050112021010120002j1j2000022122000002120000022r2200221111122000000000";
		stageDataTbl[59] = "00a111a000l11111l0a1361631a106030601101mdm101110131011000010000000111000000000000";
		stageDataTbl[60] = "0i00000i02200i00223111311131100000111l10001l1102505201103212301111131111000000000";
		stageDataTbl[61] = "22u222222211111172200c3131220501110j2000111002e01110022111013e2213000012000000000";
		stageDataTbl[62] = "1111u11112111111122213131222250o052222000002222e131e22211111112111131111000000000";
		stageDataTbl[63] = "2222222222310007322100n001220000000220n050n022100000122110n0112231000132000000000";
		stageDataTbl[64] = "01132221101201u101010o01012l21050e02020c010120250100n101010102103100031e000000000";
		stageDataTbl[65] = "2227112222310j013221l000012100151001100101001210000n122050o0d02200111002000000000";
		stageDataTbl[66] = "2211211222230u03222u10001u22151c15122010i0102200030002200101002200000002000000000";
		stageDataTbl[67] = "2222222222211u112221000001221100071221n151n1223e0o0e32210666012210000012000000000";
		stageDataTbl[68] = "0m00000m0a00aaa00aa00a1a00aa00n1n00aa0051500aa00h1h00aa00a1a00aa00a1a00a000000000";
		stageDataTbl[69] = "00555550005500055005kk00i5009kk00050019955500000050000000000000000050000000000000";
		stageDataTbl[70] = "222112222221151222211u1112211e11702220511000c21113o1j121e111110201111d00000000000";
		stageDataTbl[71] = "3331113330a13031a00a00u00a00a0n0n0a00a00h00a00a13c31a00a3aaa3a0011111110000000000";
		stageDataTbl[72] = "1e110aaaa00010kk0a00050kk0a00u10aaaa00100a22200300a2220e000a17110000a131000000000";
		stageDataTbl[73] = "u3333333322224444344440mc43730103033110101011220202022220202022220202022000000000";
		stageDataTbl[74] = "222222222211e1e3122130u0112200101002aa66666aa10e010kke010101kk0101000d01000000000";
		stageDataTbl[75] = "21c00002211110007221m0000002311111520000001u00000011122300001d2220001112000000000";
		stageDataTbl[76] = "2212ua22a121210kk2121c13kk211513a30a1m0310101032s1010102303030130m110101000000000";
		stageDataTbl[77] = "6661o16666111111166001610066056n6506600161006611363116600161006661661116000000000";
		stageDataTbl[78] = "22222222221110n0022u1003111113101kk1201001kk123130d001e01001151001000000000000000";
		stageDataTbl[79] = "2212222222m10017121310000022j1001n12251311311101kk1012203kk0102201005012000000000";
		stageDataTbl[80] = "1161kk6116666kk611111636666116n1n606166666666636131631116111611116131611000000000";
		stageDataTbl[81] = "131313131113131311131101131311000113131000131113qqq311131qqq131311000113000000000";
		stageDataTbl[82] = "2211u1122211111112111000111131131131221000122221qqq122221qqq122223e1e322000000000";
		stageDataTbl[83] = "2200o002221000001223m050m32201000102201000102203qqq302250qqq052210000012000000000";
		stageDataTbl[84] = "0000011u00000j1111722213222213111312131000131311qqqe13231qqq132221e11122000000000";
		stageDataTbl[85] = "222222222200n0j002215666512216qqq612230qqq032210m0m012001d1d100000000000000000000";
		stageDataTbl[86] = "aaattta30000000000000000000a00000000a00000003a00003171a000aaaaaa00000000000000000";
		stageDataTbl[87] = "222ttt22222100012221kkj001211kk00011221000122221111122221101122222151222000000000";
		stageDataTbl[88] = "0010001000111111101101t101130500050311066601101100011000t1r1t00000030000000000000";
		stageDataTbl[89] = "2221j12222211111222110001122n03030n2201qqq102105qqq101100111o01231000132000000000";
		stageDataTbl[90] = "2222t22221221112211220d0221210ana012206666602a5600065a2060006022106660r2100000001";
		stageDataTbl[91] = "11t0t0t111100000112a0t1t0a22a01t10a2200000002111qqq111130qqq031220000022000000000";
		stageDataTbl[92] = "000t0t000000101000000a0a000maaa0aaam013a0a310000111000000ttt000000000000000000000";
		stageDataTbl[93] = "0000kk01u0000kk13100000r110000011500010111000131e10000013100000111310000010100000";
		stageDataTbl[94] = "000100000001n1000001t0010001n030n500010001610005m3o010006100t10000011130000000000";
		stageDataTbl[95] = "00u303u000010e0100010000010010qqq010001qqq100066131660666666666000000000000000000";
		stageDataTbl[96] = "0000s00000001110001n13131n11111111110051n1500001111100011101110110000011000000000";
		stageDataTbl[97] = "0111110111311310u11111113011j1j1j111c00000eee11j1j1311111111110000000000000000000";
		stageDataTbl[98] = "666666666666666r6666666666666r6666660666661600066666000000r0000000111000000000000";
		stageDataTbl[99] = "10001000101215121002d000d2001hdtdh10120t1t02101mdddm1002d000d20010101010100050001";
		stageDataTbl[100] = "000001110000010kk5000160kk0003111d000163136100131h1310016131610011616110001313100";
		stageDataTbl[101] = "22222222221122211223bttt1323066666032n00m00n2200050002231h0h132221000122000000000";
		stageDataTbl[102] = "2222222222111e111221kk11j1221kk166622e1d10b0221i01100221001u1122111100m2000000000";
		stageDataTbl[103] = "2222222222311511322110b01122130n0312201000102201rsr102200131002200010002000000000";
		stageDataTbl[104] = "a0001000a0a10501a001d000d10m00ara00m150r5r051h00ara00h01d000d100a10501a0a000100ba";
		stageDataTbl[105] = "b0001000201010101000r0d0r0001000001010000000101000001000r050r00010101010200000002";
		stageDataTbl[106] = "1122b22112130o03122l10011022010501022010501022011001l2213ttt312116666611000000000";
		stageDataTbl[107] = "e10000011111j0j111101202101011000110bu10001u111111e166030101030600010006000000000";
		stageDataTbl[108] = "111n1n1110010001000020b0200111111111n0320230n111111111n0320230n111000111000000000";
		stageDataTbl[109] = "000000000j00j0j00j0a00000a000j000j00000a0a0000000a000000jabaj000a00000a0a0000000a";
		stageDataTbl[110] = "222222222231111r122111b11322r1311112211111312211101112213101132211101r12211101112";
		stageDataTbl[111] = "0000u00000001010000010001000100d00b010010100100e0m0e00010000010100r1r001000000000";
		stageDataTbl[112] = "222m2m2222m22d22m222d0b0d22a302d203aamds2sdmaa202d202a2mdm2mdm2220000022000000000";
		stageDataTbl[113] = "2221u12222213131m22111111121e11o11b110111110110d000101107000r01000000000000000000";
		stageDataTbl[114] = "222122222211111122222122212222i22j212n111b122212322232232123212211122122000000000";
		stageDataTbl[115] = "0uaaaaau0020131020a0d101d0aa000e000aa3110113aa00aaa00aa000b000aa0000000a0a00000a0";
		stageDataTbl[116] = "n0000000n030aaa03000a121a00001101100j011m110j00a12ba00030aaa030000000000000000000";
		stageDataTbl[117] = "6611111666122m22163621112636611b11666166h6616113666u111e6666661011111110000000000";
		stageDataTbl[118] = "0000000005qqqbqqq50qqq0qqq00050005000d0qqq0d0500qqq0050500d00500qqq0qqq00qqq0qqq0";
		stageDataTbl[119] = "222222222211ata1122j3aea1b2201150u02200111112200o11112215110d022110000m2000000000";
		stageDataTbl[120] = "211003112211001u12211001112211001112000000b0021r001e12231001112211001312000000000";
		stageDataTbl[121] = "2212b21222h3h0h3h22113131121h01010h1h130h031h1h01010h12103030122h1h0h1h2000000000";
		stageDataTbl[122] = "2221112222116m61122166666121666t666116t0b0t61166t6t661216666612211000112000000000";
		stageDataTbl[123] = "b000j000000011100000113110m1111o1111l0111111000110110l01dqqq150110qqq011000000000";
		stageDataTbl[124] = "2220001112220001e12220003112522i000a11122222201r1b252u00000222d000000000000000000";
		stageDataTbl[125] = "111n0n11111h020h111n02220n1n322j22bn1n02220n111h020h11111000111000000000000000000";

		// The normal floor is created once here. FloorMakeProc later only retextures it, unless
		// MissionFloorProc has replaced it in between.
		floorObject = (GameObject)Instantiate (floorObjectPrefab, new Vector3 (6, 0, -12), Quaternion.Euler (0, 0, 0));
		floorType = 1;
	}
	
	/// <summary>
	/// Builds the boss stage from fixed positions rather than from a layout string. It forces floor
	/// texture 1, spawns the boss near the centre and spawns ten bubbles. StaticVar.roboInfo[22] is
	/// set to 1 and saved the first time this runs.
	/// </summary>
	public void MakeLastBossStage () {
		// Each roboInfo entry is a 0/1 flag persisted under "RoboInfo" plus its index. It is
		// written only on the first change, which avoids a PlayerPrefs.Save on every later call.
		if(StaticVar.roboInfo[22] == 0) {
			StaticVar.roboInfo[22] = 1;
			PlayerPrefs.SetInt("RoboInfo22",StaticVar.roboInfo[22]);
			PlayerPrefs.Save();
		}

		// A tiling of 2×3 matches the scale FloorMakeProc uses for floor1Texture.
		floorObject.GetComponent<Renderer>().material.SetTexture("_MainTex", floor1Texture);
		floorObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex",new Vector2(2, 3));
		Instantiate (roboLastBossPrefab, new Vector3 (6, 2, -4.5f), Quaternion.Euler (270, 180, 0));
		// The ten bubbles mirror each other across x = 6, the boss's X. For example, 3 pairs with
		// 9, 1.5 with 10.5 and 0.5 with 11.5, at the same Z.
		Instantiate (sorpBubblePrefab, new Vector3 (3, 1.2f, -1.5f),Quaternion.Euler (0, 0, 0));
		Instantiate (sorpBubblePrefab, new Vector3 (1.5f, 1.2f, -4.5f),Quaternion.Euler (0, 0, 0));
		Instantiate (sorpBubblePrefab, new Vector3 (0.5f, 1.2f, -7),Quaternion.Euler (0, 0, 0));
		Instantiate (sorpBubblePrefab, new Vector3 (3, 1.2f, -7.5f),Quaternion.Euler (0, 0, 0));
		Instantiate (sorpBubblePrefab, new Vector3 (1.5f, 1.2f, -10),Quaternion.Euler (0, 0, 0));
		Instantiate (sorpBubblePrefab, new Vector3 (9, 1.2f, -1.5f),Quaternion.Euler (0, 0, 0));
		Instantiate (sorpBubblePrefab, new Vector3 (10.5f, 1.2f, -4.5f),Quaternion.Euler (0, 0, 0));
		Instantiate (sorpBubblePrefab, new Vector3 (11.5f, 1.2f, -7),Quaternion.Euler (0, 0, 0));
		Instantiate (sorpBubblePrefab, new Vector3 (9, 1.2f, -7.5f),Quaternion.Euler (0, 0, 0));
		Instantiate (sorpBubblePrefab, new Vector3 (10.5f, 1.2f, -10),Quaternion.Euler (0, 0, 0));
		return;
	}

	/// <summary>
	/// Spawns one sheep robot at a fixed point well outside the 9×9 grid, at (36, 3, -36), and
	/// unlocks roboInfo[9] on first use.
	/// </summary>
	public void AdventRoboSheep () {
		if(StaticVar.roboInfo[9] == 0) {
			StaticVar.roboInfo[9] = 1;
			PlayerPrefs.SetInt("RoboInfo9",StaticVar.roboInfo[9]);
			PlayerPrefs.Save();
		}

		Instantiate (roboSheepPrefab, new Vector3 (36, 3, -36), Quaternion.Euler (270, 180, 0));
	}

	/// <summary>
	/// Spawns the mole controller prefab at the origin and unlocks roboInfo[20] on first use. The
	/// controller prefab's own code decides what appears on the grid.
	/// </summary>
	public void AdventRoboMogu () {
		if(StaticVar.roboInfo[20] == 0) {
			StaticVar.roboInfo[20] = 1;
			PlayerPrefs.SetInt("RoboInfo20",StaticVar.roboInfo[20]);
			PlayerPrefs.Save();
		}
		
		Instantiate (roboMoguControllerPrefab, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
		return;
	}

	/// <summary>
	/// Spawns the raccoon-dog controller prefab at the origin. Unlike the other Advent methods, it
	/// sets no roboInfo flag.
	/// </summary>
	public void AdventRoboTanuki () {
		Instantiate (roboTanukiControllerPrefab, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
		return;
	}

	/// <summary>
	/// Order matters here. The seed is reset first, so "d" blocks get repeatable seeds for a given
	/// layout. The floor is prepared before any object is spawned.
	/// </summary>
	public void StageMake () {
		seedValue = 1;

		FloorMakeProc ();

		// With StaticVar.debugOn, the layout comes from PlayerPrefs (edited and saved via
		// SaveStage) instead of the built-in table.
		if (StaticVar.debugOn)
			DevStageMakeProc ();
		else
			StageMakeProc ();

		return;
	}

	/// <summary>
	/// Replaces the normal floor with the mission floor, which uses a different position and a 180°
	/// Z rotation. floorType = 2 makes the next FloorMakeProc restore the normal floor.
	/// </summary>
	public void MissionFloorProc () {
		if (floorObject != null) Destroy (floorObject);

		missionFloorObject = (GameObject)Instantiate (missionFloorObjectPrefab, new Vector3 (6.7f, 0, -10), Quaternion.Euler (0, 0, -180));
		floorType = 2;
	}

	/// <summary>
	/// Makes sure the normal floor exists, then picks the texture and tiling by band of 20 stage
	/// numbers. For example, stage 45 falls in 41–60 and gets floor3Texture at 2×3. Stage numbers
	/// outside 1–125 leave the material as it was.
	/// </summary>
	public void FloorMakeProc () {
		// This is only reached after MissionFloorProc. A fresh floor is instantiated because
		// MissionFloorProc destroyed the previous one.
		if (floorType == 2) {
			if (missionFloorObject != null) Destroy (missionFloorObject);

			floorObject = (GameObject)Instantiate (floorObjectPrefab, new Vector3 (6, 0, -12), Quaternion.Euler (0, 0, 0));
			floorType = 1;
		}

		if (StaticVar.stageNo >= 1 &&
		    StaticVar.stageNo <= 20) {
			floorObject.GetComponent<Renderer>().material.SetTexture("_MainTex", floor1Texture);
			floorObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex",new Vector2(2, 3));
		} else if (StaticVar.stageNo >= 21 &&
		           StaticVar.stageNo <= 40) {
			floorObject.GetComponent<Renderer>().material.SetTexture("_MainTex", floor2Texture);
			floorObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex",new Vector2(8, 16));
		} else if (StaticVar.stageNo >= 41 &&
		           StaticVar.stageNo <= 60) {
			floorObject.GetComponent<Renderer>().material.SetTexture("_MainTex", floor3Texture);
			floorObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex",new Vector2(2, 3));
		} else if (StaticVar.stageNo >= 61 &&
		          StaticVar.stageNo <= 80) {
			floorObject.GetComponent<Renderer>().material.SetTexture("_MainTex", floor4Texture);
			floorObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex",new Vector2(1, 2));
		} else if (StaticVar.stageNo >= 81 &&
		           StaticVar.stageNo <= 100) {
			floorObject.GetComponent<Renderer>().material.SetTexture("_MainTex", floor5Texture);
			floorObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex",new Vector2(1, 2));
		} else if (StaticVar.stageNo >= 101 &&
		           StaticVar.stageNo <= 125) {
			floorObject.GetComponent<Renderer>().material.SetTexture("_MainTex", floor1Texture);
			floorObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex",new Vector2(2, 3));
		}
		return;
	}

	/// <summary>
	/// Builds a stage from stageDataTbl[StaticVar.stageNo], so stageNo must be 1–125. Each
	/// character spawns at most one object at its own cell. The exceptions are "k" and "q", which
	/// spawn one robot for a whole multi-cell group. Each robot letter also unlocks its roboInfo
	/// flag.
	/// </summary>
	public void StageMakeProc () {
		i = 0;
		
		while(i < 81) {
			// Characters with no case here, such as "0", spawn nothing. The pass after the loop
			// records "0" cells as empty.
			switch (stageDataTbl[StaticVar.stageNo].Substring(i, 1)) {
			case "1":
				// blockPrefab
				GetPos(i);
				// Every cell object sits at height 0.75, except the 3-wide robot, which sits at
				// 1.5.
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (block1Prefab, editPos, Quaternion.Euler (0, 0, 0));
				break;

			case "2":
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (block2Prefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case "3":
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (block3Prefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case "4":
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (block4Prefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case "5":
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (block5Prefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case "6":
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (block6Prefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case "7":
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (block7Prefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case "8":
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (block8Prefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case "9":
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (block9Prefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case "a":
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (blockaPrefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case "b":
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (blockbPrefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case "c":
				// blockPrefab
				GetPos(i);
				// The "c" block is turned 45° about Y and nudged 0.25 toward -X and -Z from the
				// cell centre.
				editPos = new Vector3 (getPosX - 0.25f, 0.75f, getPosZ - 0.25f);
				Instantiate (blockcPrefab, editPos, Quaternion.Euler (0, 45, 0));
				break;
				
			case "d":
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				blockdObject = (GameObject)Instantiate (blockdPrefab, editPos, Quaternion.Euler (0, 0, 0));
				// Incrementing before SendMessage gives every "d" block a different seed within
				// one build. DontRequireReceiver keeps the call silent if the prefab has no
				// SetRandomSeed handler.
				seedValue++;
				blockdObject.SendMessage ("SetRandomSeed", seedValue, SendMessageOptions.DontRequireReceiver);
				break;
				
			case "e":
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (blockePrefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case "f":
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (blockfPrefab, editPos, Quaternion.Euler (0, 0, 0));
				break;

			case "h": // 1マス / ノーマルロボ
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);

				// The gold roll only happens in "Play" mode. In other modes the plain robot is
				// always used.
				if (StaticVar.modeType == "Play")
					GetGoldRobo ();
				else
					goldRoboGoOn = false;

				if (goldRoboGoOn)
					Instantiate (robo1GoldPrefab, editPos, Quaternion.Euler (270, 180, 0));
				else
					Instantiate (robo1Prefab, editPos, Quaternion.Euler (270, 180, 0));

				// The normal robot's entry is unlocked whether the gold or the plain prefab was
				// spawned.
				if (StaticVar.roboInfo[1] == 0) { // ノーマルロボ図鑑解放
					StaticVar.roboInfo[1] = 1;
					PlayerPrefs.SetInt("RoboInfo1",StaticVar.roboInfo[1]);
					PlayerPrefs.Save();
				}
				break;
				
			case "i": // 斜めロボ
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				// This robot uses its own rotation (-40, 90, 90) instead of the (270, 180, 0) most
				// robots share.
				Instantiate (robo2Prefab, editPos, Quaternion.Euler (-40, 90, 90));
				if (StaticVar.roboInfo[3] == 0) { // 斜めロボ図鑑解放
					StaticVar.roboInfo[3] = 1;
					PlayerPrefs.SetInt("RoboInfo3",StaticVar.roboInfo[3]);
					PlayerPrefs.Save();
				}
				break;
				
			case "j": // 防御ロボ
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (robo3Prefab, editPos, Quaternion.Euler (270, 180, 0));
				if (StaticVar.roboInfo[8] == 0) { // 防御ロボ図鑑解放
					StaticVar.roboInfo[8] = 1;
					PlayerPrefs.SetInt("RoboInfo8",StaticVar.roboInfo[8]);
					PlayerPrefs.Save();
				}
				break;
				
			case "k": // 幸福ロボ
				// "k" cells in the bottom row (index 72 or more) are skipped entirely, so they
				// neither spawn a robot nor unlock its entry.
				if (i >= 72) break;
				GetPos(i);
				// Only a "k" cell whose right, lower and lower-right neighbours are also "k"
				// spawns the 2×2 robot. For a lone 2×2 group only the top-left cell passes. A "k"
				// at the right edge would compare against the first cell of the next row, because
				// the index simply adds 1 or 9.
				if (stageDataTbl[StaticVar.stageNo].Substring(i, 1) == "k" &&
				    stageDataTbl[StaticVar.stageNo].Substring(i+1, 1) == "k" &&
				    stageDataTbl[StaticVar.stageNo].Substring(i+9, 1) == "k" &&
				    stageDataTbl[StaticVar.stageNo].Substring(i+10, 1) == "k") {
					// Adding half of the 1.5 grid step on X and Z puts the robot at the centre of
					// its 2×2 group. For example, a group starting at index 10 has its top-left
					// cell at (1.5, -1.5), so the robot lands at (2.25, -2.25).
					editPos = new Vector3 (getPosX + 0.75f, 0.75f, getPosZ - 0.75f);
					Instantiate (robo4Prefab, editPos,Quaternion.Euler (270, 180, 0));
				}
				// This unlock runs for every "k" cell that got past the bottom-row guard, even
				// those that spawned nothing.
				if (StaticVar.roboInfo[14] == 0) { // 幸福ロボ図鑑解放
					StaticVar.roboInfo[14] = 1;
					PlayerPrefs.SetInt("RoboInfo14",StaticVar.roboInfo[14]);
					PlayerPrefs.Save();
				}
				break;
				
			case "l": // 攻撃ロボ
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (robo8Prefab, editPos, Quaternion.Euler (270, 180, 0));
				if (StaticVar.roboInfo[15] == 0) { // 攻撃ロボ図鑑解放
					StaticVar.roboInfo[15] = 1;
					PlayerPrefs.SetInt("RoboInfo15",StaticVar.roboInfo[15]);
					PlayerPrefs.Save();
				}
				break;
				
			case "m": // アイスロボ
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (robo9Prefab, editPos, Quaternion.Euler (270, 180, 0));
				if (StaticVar.roboInfo[2] == 0) { // アイスロボ図鑑解放
					StaticVar.roboInfo[2] = 1;
					PlayerPrefs.SetInt("RoboInfo2",StaticVar.roboInfo[2]);
					PlayerPrefs.Save();
				}
				break;
				
			case "n": // 分散ロボ
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (roboAPrefab, editPos, Quaternion.Euler (270, 180, 0));
				if (StaticVar.roboInfo[17] == 0) { // 分散ロボ図鑑解放
					StaticVar.roboInfo[17] = 1;
					PlayerPrefs.SetInt("RoboInfo17",StaticVar.roboInfo[17]);
					PlayerPrefs.Save();
				}
				break;
				
			case "o": // 上下ロボ
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (roboBPrefab, editPos, Quaternion.Euler (270, 180, 0));
				if (StaticVar.roboInfo[10] == 0) { // 上下ロボ図鑑解放
					StaticVar.roboInfo[10] = 1;
					PlayerPrefs.SetInt("RoboInfo10",StaticVar.roboInfo[10]);
					PlayerPrefs.Save();
				}
				break;
				
			case "q": // 3マス横
				if (i >= 72) break;
				GetPos(i);
				// Same scheme as "k" but for a 3-wide, 2-tall group: the top-left "q" is the one
				// whose two right neighbours and the three cells below are all "q".
				if (stageDataTbl[StaticVar.stageNo].Substring(i, 1) == "q" &&
				    stageDataTbl[StaticVar.stageNo].Substring(i+1, 1) == "q" &&
				    stageDataTbl[StaticVar.stageNo].Substring(i+2, 1) == "q" &&
				    stageDataTbl[StaticVar.stageNo].Substring(i+9, 1) == "q" &&
				    stageDataTbl[StaticVar.stageNo].Substring(i+10, 1) == "q" &&
				    stageDataTbl[StaticVar.stageNo].Substring(i+11, 1) == "q") {
					// Adding 1.5 centres the robot on the middle column of the three, and -0.8
					// places it slightly past the first row toward the second.
					editPos = new Vector3 (getPosX + 1.5f, 1.5f, getPosZ - 0.8f);
					Instantiate (roboDPrefab, editPos, Quaternion.Euler (270, 180, 0));
				}
				if (StaticVar.roboInfo[18] == 0) { // 3マス横ロボ図鑑解放
					StaticVar.roboInfo[18] = 1;
					PlayerPrefs.SetInt("RoboInfo18",StaticVar.roboInfo[18]);
					PlayerPrefs.Save();
				}
				break;
				
			case "r": // 左右ロボ
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (roboEPrefab, editPos, Quaternion.Euler (-90, -90, 0));
				if (StaticVar.roboInfo[7] == 0) { // 左右ロボ図鑑解放
					StaticVar.roboInfo[7] = 1;
					PlayerPrefs.SetInt("RoboInfo7",StaticVar.roboInfo[7]);
					PlayerPrefs.Save();
				}
				break;
				
			case "s": // エッグロボ
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				// The egg block sets no roboInfo flag here.
				Instantiate (eggBlockPrefab, editPos, Quaternion.Euler (0, 0, 180));
				// 図鑑立てない、ノーマルロボが産む
				break;
				
			case "t": // しろくまG
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (roboGPrefab, editPos, Quaternion.Euler (270, 180, 0));
				if (StaticVar.roboInfo[19] == 0) { // しろくまG図鑑解放
					StaticVar.roboInfo[19] = 1;
					PlayerPrefs.SetInt("RoboInfo19",StaticVar.roboInfo[19]);
					PlayerPrefs.Save();
				}
				break;
				
			case "u": // ぺんぎんH
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (roboHPrefab, editPos, Quaternion.Euler (270, 180, 0));
				if (StaticVar.roboInfo[16] == 0) { // ぺんぎんH図鑑解放
					StaticVar.roboInfo[16] = 1;
					PlayerPrefs.SetInt("RoboInfo16",StaticVar.roboInfo[16]);
					PlayerPrefs.Save();
				}
				break;
			} 
			i++;
		}

		// 何もないとこの覚え
		StaticVar.emptyCount = 0;
		i = 0;
		// Collects the indices of "0" cells into StaticVar.emptyStagePosTbl and clears each cell's
		// status entry. emptyCount ends as the number of such cells. Cells whose character has no
		// case are not counted as empty.
		for (; i < 81; i++) {
			if (stageDataTbl[StaticVar.stageNo].Substring(i, 1) == "0") {
				StaticVar.emptyStagePosTbl[StaticVar.emptyCount] = i;
				StaticVar.emptyStatusTbl[StaticVar.emptyCount] = 0;
				StaticVar.emptyCount++;
			}
		}
		// This runs after every cell is placed so that it can remove the single "a" blocks just
		// created for this stage.
		ConsolidatedBlockProc();
		return;
	}

	/// <summary>
	/// Removes everything a build or play session spawned, found by tag, and zeroes both StaticVar
	/// stage arrays. Only objects carrying one of the listed tags are removed.
	/// </summary>
	public void StageClear () {
		// Bombs are asked to despawn themselves through their "DespawnBomb" handler instead of
		// being destroyed here. This runs before the blocks are cleared.
		delObject = GameObject.FindGameObjectsWithTag ("Bomb2");
		
		for (i = 0; i < delObject.Length; i++)
			delObject [i].SendMessage ("DespawnBomb", SendMessageOptions.DontRequireReceiver);
		
		// 配置してあるブロック&ロボを全消し
		delObject = GameObject.FindGameObjectsWithTag ("Block");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);
		
		delObject = GameObject.FindGameObjectsWithTag ("Block1");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);
		
		delObject = GameObject.FindGameObjectsWithTag ("Block3");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);
		
		delObject = GameObject.FindGameObjectsWithTag ("Block5");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);
		
		delObject = GameObject.FindGameObjectsWithTag ("Block9");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);
		
		delObject = GameObject.FindGameObjectsWithTag ("Blocka");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);
		
		delObject = GameObject.FindGameObjectsWithTag ("DiceBlock");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);
		
		delObject = GameObject.FindGameObjectsWithTag ("Robo");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);
		
		delObject = GameObject.FindGameObjectsWithTag ("Robo2");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);
		
		delObject = GameObject.FindGameObjectsWithTag ("Robo3");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);
		
		delObject = GameObject.FindGameObjectsWithTag ("Robo4");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);
		
		delObject = GameObject.FindGameObjectsWithTag ("Robo8");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);
		
		delObject = GameObject.FindGameObjectsWithTag ("RoboBTop");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);
		
		delObject = GameObject.FindGameObjectsWithTag ("RoboBBottom");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);

		delObject = GameObject.FindGameObjectsWithTag ("RoboC");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);

		delObject = GameObject.FindGameObjectsWithTag ("RoboD");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);

		delObject = GameObject.FindGameObjectsWithTag ("RoboG");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);

		delObject = GameObject.FindGameObjectsWithTag ("RoboH");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);
		
		delObject = GameObject.FindGameObjectsWithTag ("Shadow");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);
		
		delObject = GameObject.FindGameObjectsWithTag ("Bubble");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);

		delObject = GameObject.FindGameObjectsWithTag ("BubbleFixity");
		for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);

		// ステージ情報を全クリア
		for (i = 0; i < 81; i++) {
			StaticVar.blockStageData [i] = 0;
			StaticVar.roboStageData [i] = 0;
		}
		
		return;
	}

	/// <summary>
	/// Writes the current StaticVar.blockStageData and roboStageData to PlayerPrefs under the keys
	/// that DevStageMakeProc reads back, using one int per cell, 162 keys in all.
	/// </summary>
	public void SaveStage () {
		for (i = 0; i < 81; i++) {
			// The key is the plain concatenation of the prefix, the stage number, debugStageGroup
			// and the cell index. For example, stage 3 with a group value of "A" and cell 12 gives
			// "Block3A12".
			key = "Block" + StaticVar.stageNo + StaticVar.debugStageGroup + i;
			PlayerPrefs.SetInt (key, StaticVar.blockStageData[i]);
		}
		
		for (i = 0; i < 81; i++) {
			key = "Robo" + StaticVar.stageNo + StaticVar.debugStageGroup + i;
			PlayerPrefs.SetInt (key, StaticVar.roboStageData[i]);
		}
		
		// A single Save after all 162 SetInt calls writes them in one go.
		PlayerPrefs.Save ();

		return;
	}

	/// <summary>
	/// On four stages, replaces that stage's single-cell "a" blocks with longer prefabs at hand-set
	/// world positions. It keys only on StaticVar.stageNo, so it runs after the editor-built layout
	/// as well.
	/// </summary>
	public void ConsolidatedBlockProc () {
		switch (StaticVar.stageNo) {
		case 31:	// 穴埋め
			// All "Blocka" objects are found before the new prefabs are instantiated, so the
			// replacements placed in this case are not in the list being destroyed.
			delObject = GameObject.FindGameObjectsWithTag ("Blocka");
			for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);
			
			Instantiate (blockaT4Prefab, new Vector3 (1.5f, 0.75f, -3), Quaternion.Euler (0, 0, 0));
			Instantiate (blockaT4Prefab, new Vector3 (10.5f, 0.75f, -3), Quaternion.Euler (0, 0, 0));
			
			Instantiate (blockaT2Prefab, new Vector3 (4.5f, 0.75f, -4.5f), Quaternion.Euler (0, 0, 0));
			Instantiate (blockaT2Prefab, new Vector3 (7.5f, 0.75f, -4.5f), Quaternion.Euler (0, 0, 0));
			break;
			
		case 68:
			delObject = GameObject.FindGameObjectsWithTag ("Blocka");
			for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);

			Instantiate (blockaT7Prefab, new Vector3 (0, 0.75f, -1.5f), Quaternion.Euler (0, 0, 0));
			Instantiate (blockaT7Prefab, new Vector3 (12, 0.75f, -1.5f), Quaternion.Euler (0, 0, 0));
			
			Instantiate (blockaT2Prefab, new Vector3 (4.5f, 0.75f, -1.5f), Quaternion.Euler (0, 0, 0));
			Instantiate (blockaT2Prefab, new Vector3 (7.5f, 0.75f, -1.5f), Quaternion.Euler (0, 0, 0));
			Instantiate (blockaT2Prefab, new Vector3 (4.5f, 0.75f, -9), Quaternion.Euler (0, 0, 0));
			Instantiate (blockaT2Prefab, new Vector3 (7.5f, 0.75f, -9), Quaternion.Euler (0, 0, 0));

			// One plain "a" block is re-added at (6, -1.5), the centre of the top row.
			Instantiate (blockaPrefab, new Vector3 (6, 0.75f, -1.5f), Quaternion.Euler (0, 0, 0));
			break;

		case 86:
			delObject = GameObject.FindGameObjectsWithTag ("Blocka");
			for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);
			
			Instantiate (blockaY3Prefab, new Vector3 (0, 0.75f, 0), Quaternion.Euler (0, 0, 0));
			Instantiate (blockaT5Prefab, new Vector3 (0, 0.75f, -4.5f), Quaternion.Euler (0, 0, 0));
			Instantiate (blockaY5Prefab, new Vector3 (6, 0.75f, -9), Quaternion.Euler (0, 0, 0));
			
			// One plain "a" block is re-added at (9, 0), the top row's seventh cell.
			Instantiate (blockaPrefab, new Vector3 (9, 0.75f, 0), Quaternion.Euler (0, 0, 0));
			break;

		case 92:
			delObject = GameObject.FindGameObjectsWithTag ("Blocka");
			for (i = 0; i < delObject.Length; i++) Destroy (delObject [i]);
			
			Instantiate (blockaT3Prefab, new Vector3 (4.5f, 0.75f, -3), Quaternion.Euler (0, 0, 0));
			Instantiate (blockaT3Prefab, new Vector3 (7.5f, 0.75f, -3), Quaternion.Euler (0, 0, 0));
			
			Instantiate (blockaY2Prefab, new Vector3 (1.5f, 0.75f, -4.5f), Quaternion.Euler (0, 0, 0));
			Instantiate (blockaY2Prefab, new Vector3 (9, 0.75f, -4.5f), Quaternion.Euler (0, 0, 0));
			break;
		}
		
		return;
	}

	/// <summary>
	/// Editor path. It loads the saved block codes and places blocks, then loads the robot codes
	/// and places robots, then records empty cells. A cell with no saved key counts as 0. Unlike
	/// StageMakeProc, it sets no roboInfo flags.
	/// </summary>
	public void DevStageMakeProc () {
		i = 0;
		for (; i < 81; i++) {
			// The same key scheme as SaveStage, so a layout saved under one
			// stageNo/debugStageGroup pair is read back only under that pair.
			key = "Block" + StaticVar.stageNo + StaticVar.debugStageGroup + i;
			if (PlayerPrefs.HasKey (key) == true)
				StaticVar.blockStageData [i] = PlayerPrefs.GetInt (key);
			else
				StaticVar.blockStageData [i] = 0;
		}

		i = 0;
		while(i < 81) {
			// Codes 1–15 map to the same prefabs as the characters 1–9 and a–f in StageMakeProc. 0
			// and any unknown code place nothing.
			switch (StaticVar.blockStageData[i]) {
			case 1:
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (block1Prefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case 2:
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (block2Prefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case 3:
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (block3Prefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case 4:
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (block4Prefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case 5:
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (block5Prefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case 6:
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (block6Prefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case 7:
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (block7Prefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case 8:
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (block8Prefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case 9:
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (block9Prefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case 10:
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (blockaPrefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case 11:
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (blockbPrefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
				
			case 12:
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX - 0.25f, 0.75f, getPosZ - 0.25f);
				Instantiate (blockcPrefab, editPos, Quaternion.Euler (0, 45, 0));
				break;
				
			case 13:
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				blockdObject = (GameObject)Instantiate (blockdPrefab, editPos, Quaternion.Euler (0, 0, 0));
				seedValue++;
				blockdObject.SendMessage ("SetRandomSeed", seedValue, SendMessageOptions.DontRequireReceiver);
				break;
				
			case 14:
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				// In this path the "e" block is rotated 180° about Z, while StageMakeProc places
				// it unrotated.
				Instantiate (blockePrefab, editPos, Quaternion.Euler (0, 0, 180));
				break;
				
			case 15:
				// blockPrefab
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (blockfPrefab, editPos, Quaternion.Euler (0, 0, 0));
				break;
			} 
			i++;
		}

		i = 0;
		for (; i < 81; i++) {
			key = "Robo" + StaticVar.stageNo + StaticVar.debugStageGroup + i;
			if (PlayerPrefs.HasKey (key) == true)
				StaticVar.roboStageData [i] = PlayerPrefs.GetInt (key);
			else
				StaticVar.roboStageData [i] = 0;
		}

		i = 0;
		while(i < 81) {
			// Robot codes: 1–3 and 8–15 are single-cell robots. 4 marks the top-left of a 2×2
			// group and 16 the top-left of a 3×2 group. Codes 5–7 and 17–21 fill the rest of those
			// groups and spawn nothing themselves.
			switch (StaticVar.roboStageData[i]) {
			case 1: // 1マス / ノーマルロボ
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				
				if (StaticVar.modeType == "Play")
					GetGoldRobo ();
				else
					goldRoboGoOn = false;
				
				if (goldRoboGoOn)
					Instantiate (robo1GoldPrefab, editPos, Quaternion.Euler (270, 180, 0));
				else
					Instantiate (robo1Prefab, editPos, Quaternion.Euler (270, 180, 0));
				break;
				
			case 2: // 斜めロボ
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (robo2Prefab, editPos, Quaternion.Euler (-40, 90, 90));
				break;
				
			case 3: // 防御ロボ
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (robo3Prefab, editPos, Quaternion.Euler (270, 180, 0));
				break;
				
			case 4: // 幸福ロボ
				GetPos(i);
				// The group codes must be laid out exactly: 4 and 5 on top, 6 and 7 below,
				// starting at this cell. Otherwise no robot is spawned.
				if (StaticVar.roboStageData[i] == 4 && StaticVar.roboStageData[i+1] == 5 &&
				    StaticVar.roboStageData[i+9] == 6 && StaticVar.roboStageData[i+10] == 7) {
					editPos = new Vector3 (getPosX + 0.75f, 0.75f, getPosZ - 0.75f);
					Instantiate (robo4Prefab, editPos,Quaternion.Euler (270, 180, 0));
				}
				break;
				
			case 8: // 攻撃ロボ
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (robo8Prefab, editPos, Quaternion.Euler (270, 180, 0));
				break;
				
			case 9: // アイスロボ
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (robo9Prefab, editPos, Quaternion.Euler (270, 180, 0));
				break;
				
			case 10: // 分散ロボ
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (roboAPrefab, editPos, Quaternion.Euler (270, 180, 0));
				break;
				
			case 11: // 上下ロボ
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (roboBPrefab, editPos, Quaternion.Euler (270, 180, 0));
				break;
				
			case 12: // 左右ロボ
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (roboEPrefab, editPos, Quaternion.Euler (-90, -90, 0));
				break;
				
			case 13: // エッグロボ
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (eggBlockPrefab, editPos, Quaternion.Euler (0, 0, 180));
				break;
				
			case 14: // しろくまG
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (roboGPrefab, editPos, Quaternion.Euler (270, 180, 0));
				break;
				
			case 15: // ぺんぎんH
				GetPos(i);
				editPos = new Vector3 (getPosX, 0.75f, getPosZ);
				Instantiate (roboHPrefab, editPos, Quaternion.Euler (270, 180, 0));
				break;
				
			case 16: // 3マス横
				GetPos(i);
				// The 3×2 group needs 16, 17 and 18 across the top row and 19, 20 and 21 directly
				// below, in that order.
				if (StaticVar.roboStageData[i] == 16 && StaticVar.roboStageData[i+1] == 17 &&
				    StaticVar.roboStageData[i+2] == 18 && StaticVar.roboStageData[i+9] == 19 &&
				    StaticVar.roboStageData[i+10] == 20 && StaticVar.roboStageData[i+11] == 21) {
					editPos = new Vector3 (getPosX + 1.5f, 1.5f, getPosZ - 0.8f);
					Instantiate (roboDPrefab, editPos, Quaternion.Euler (270, 180, 0));
				}
				break;
			}
			i++;
		}

		// 何もないとこの覚え
		StaticVar.emptyCount = 0;
		i = 0;
		for (; i < 81; i++) {
			// A cell is empty only when both its block code and its robot code are 0.
			if (StaticVar.blockStageData[i] == 0 && StaticVar.roboStageData[i] == 0) {
				StaticVar.emptyStagePosTbl[StaticVar.emptyCount] = i;
				StaticVar.emptyStatusTbl[StaticVar.emptyCount] = 0;
				StaticVar.emptyCount++;
			}
		}
		ConsolidatedBlockProc();
		return;
	}

	/// <summary>
	/// Converts a cell index (0–80) to world X/Z on a grid of 9 columns at 1.5-unit spacing. X
	/// grows to the right from 0, Z grows more negative by row from 0, and the results go into
	/// getPosX and getPosZ. For example, posNo 20 gives row 2, column 2, so X = 3 and Z = -3.
	/// </summary>
	public void GetPos (int posNo) {
		int vPosNo;
		
		// The first-row branch gives the same result as the general formula, since posNo / 9 is 0
		// there.
		if (posNo < 9) {
			getPosX = posNo * 1.5f;
			getPosZ = 0;
		}
		else {
			// Integer division gives the row, and posNo minus row × 9 gives the column.
			vPosNo = posNo / 9;
			getPosX = (posNo - (vPosNo * 9)) * 1.5f;
			getPosZ = vPosNo * -1.5f;
		}
		
		return;
	}

	/// <summary>
	/// Decides whether the next normal robot is gold and stores the answer in goldRoboGoOn.
	/// Random.Range(0, 100) returns 0–99, and three of those values hit, so each roll has a 3%
	/// chance.
	/// </summary>
	public void GetGoldRobo () {
		// In debug mode every call rolls afresh and nothing is stored.
		if (StaticVar.debugOn) {
			randomGoldRobo = UnityEngine.Random.Range (0, 100);
			if (randomGoldRobo == 21 ||
				randomGoldRobo == 38 ||
				randomGoldRobo == 89) {
				goldRoboGoOn = true;
			}
			else
				goldRoboGoOn = false;
		}
		else {
			// Outside debug, a gold robot appears at most once per stage number. The "GoldRobo"
			// key is saved on the first hit, and after that the method answers false without
			// rolling.
			key = "GoldRobo" + StaticVar.stageNo;
			
			if (PlayerPrefs.HasKey (key)) {
				goldRoboGoOn = false;
			}
			else {
				randomGoldRobo = UnityEngine.Random.Range (0, 100);
				
				if (randomGoldRobo == 21 ||
				    randomGoldRobo == 38 ||
				    randomGoldRobo == 89) {
					goldRoboGoOn = true;
					PlayerPrefs.SetInt (key, 1);
					PlayerPrefs.Save ();
				}
				else
					goldRoboGoOn = false;
			}
		}

		return;
	}
}
