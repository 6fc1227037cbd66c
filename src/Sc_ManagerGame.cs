/*
 * Runs one round of a sliding-tile picture puzzle whose board size comes from the PicStart
 * preference: below 24 gives a 4×4 board, 24 gives 5×5 and 25 gives 6×6. Start builds the tiles in
 * solved order and gives them sprites from the PicLoad component on the PicGame object. It then
 * scrambles an index list (a stored layout run through AlgorithmPuzzle's random walk, or the fixed
 * tutorial layout) and moves each tile to its scrambled cell. Two parallel grids carry the board:
 * array_Pic holds the tile object in each cell and array_NumberPic holds that tile's solved index.
 * A click handled by F_ClkPic rewrites both grids and queues a shift that Update animates; once it
 * lands, clicks reopen and F_CheckWin runs, which on a solved board records times, ranks, coins
 * and achievements in PlayerPrefs before the win panel opens. When HelpGame is "true", a scripted
 * tutorial limits which tile may be clicked and keeps the clock and the move count off.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class Sc_ManagerGame : MonoBehaviour {
	public GameObject PanelDataUser;

	/// <summary>
	/// Holds the title text while ClkCoin replaces it with the player name; Btn_ExitPanelDataUser
	/// writes it back.
	/// </summary>
	private string textup;
	
	/// <summary>
	/// Distance per second passed to MoveTowards in Update. With 10 and a 0.016 s frame, a tile
	/// moves 0.16 units per frame, so a one-cell step of about 1.39 units on the 4×4 board takes
	/// about nine frames.
	/// </summary>
	public int speedMove = 10;
	/// <summary>
	/// Number of ranked slots CheckScore scans for a picture. ShiftScore still pushes entries down
	/// as far as slot 10, whatever this value is.
	/// </summary>
	public int Count_Pic;
	public GameObject[] Pic;
	public GameObject Character;
	public GameObject Pre_Pic;
	public GameObject ParentPic;
	/// <summary>
	/// The tile object that currently sits in each [row, col] cell. It is in solved order until
	/// F_Merg_PosPic* rearranges it, and every shift rewrites it after that.
	/// </summary>
	GameObject[,] array_Pic;
	/// <summary>
	/// The same tile objects, kept in solved order and never rearranged. F_ShowPic uses it to lay
	/// out the finished picture, and its last cell is the tile that stays hidden during play.
	/// </summary>
	GameObject[,] array_PicShow;
	/// <summary>
	/// Solved index of the tile in each cell, where the index is row*size+col of the tile's home.
	/// The board is solved when every cell holds its own index, which is what F_CheckWin tests.
	/// </summary>
	int[,] array_NumberPic;
	
	/// <summary>
	/// Tiles that move in the current shift. listShiftpos holds each one's target x (row shift) or
	/// y (column shift) at the same index. F_ShiftPicRow and F_ShiftPicCol refill both lists, and
	/// Update consumes them.
	/// </summary>
	public List<GameObject> listShift;
	public List<float> listShiftpos;
	/// <summary>
	/// Animation state read by Update: 0 means idle, 1 means tiles are moving along x, 2 means they
	/// are moving along y.
	/// </summary>
	int bShift;
	float xSelect, ySelect;
	public List<Text> texta = new List<Text>();
	/// <summary>
	/// Gate for tile clicks. It is cleared when a shift starts or a panel or preview opens, and set
	/// again when the shift lands or the panel closes, so clicks never overlap an animation.
	/// </summary>
	bool ejaze_click = true;
	/// <summary>
	/// True while the clock is stopped. Pause flips it, starting TimeGame and the dial when it
	/// turns false and stopping all coroutines when it turns true.
	/// </summary>
	bool play=true;
	/// <summary>
	/// Z angle of the timer dial. MoveTimer applies it and then lowers it by 1.2 degrees every
	/// frame.
	/// </summary>
	float at = -1.2f;
	/// <summary>
	/// Cleared by F_CheckWin, so a pause button pressed after a win cannot restart the clock.
	/// </summary>
	bool clk_pause = true;
	public Text txWin;
	public Text txTime;
	public Text txMove;
	/// <summary>
	/// Move count shown in txMove. It only counts while HelpGame is "false".
	/// </summary>
	int move;
	/// <summary>
	/// timed is the seconds part and times the minutes part of the shown clock. time counts
	/// TimeGame ticks and runs one ahead of the shown seconds.
	/// </summary>
	int timed, times;
	/// <summary>
	/// True until the first accepted click. Pause does nothing while it is set, so the clock starts
	/// with the first move and not when the scene opens.
	/// </summary>
	private bool startgame;
	int time;
	
	public Text BestTime;
	public Text BestMove;
	
	public GameObject aTimer;
	public Text txCoin;
	public GameObject MessageBox;
	public Text numHelp;
	/// <summary>
	/// Tutorial script as 1-based tile numbers, clicked in order. lmoveHelpP holds the text shown
	/// for the same step, and ShiftnumHelp removes the head of both lists together.
	/// </summary>
	List<int> lmoveHelp;
	List<string> lmoveHelpP;
	
	public GameObject toolbar;
	public GameObject hand;
	public GameObject Coin;
	
	public GameObject AnimationManage;
	public GameObject PanelWin;
	public GameObject character;
	public Text txwtime;
	public Text txwmove;
	public GameObject[] Achivment;
	public Text txLtime;
	public Text txLmove;
	public Text txGtime;
	public Text txGmove;
	public GameObject gm_refresh,gm_Show;
	public Text tx_Counterrefresh,tx_CounterShow;
	/// <summary>
	/// Solved position of the tile in each cell, filled by F_ShowPic.
	/// </summary>
	Vector3[,] vpic = new Vector3[6, 6];
	/// <summary>
	/// Cleared on a win, so the preview buttons do nothing once the board is solved.
	/// </summary>
	bool clk_show=true;
	
	public GameObject table4,table5,table6;
	
	public GameObject HelpPanel;
	
	public GameObject btnHelp;

	public Text txsubject;
	/// <summary>
	/// Number of tutorial clicks completed. ShiftnumHelp restores the dimmed tiles to full colour
	/// at fixed values of this count.
	/// </summary>
	int counterhelp;

	
	void Awake(){
	
		
		
		// The first entry to stage 1 from Home while 1Pic1 is "true" turns the tutorial on. 1Pic1
		// is then set to "false", so this happens once and later visits play normally.
		if (PlayerPrefs.GetString ("1Pic1") == "true"&&PlayerPrefs.GetInt("PicStart")==1&&PlayerPrefs.GetString("Game")=="Home") {
			PlayerPrefs.SetString("HelpGame","true");
			PlayerPrefs.SetString("1Pic1","false");
		}
		
		txCoin.text = PlayerPrefs.GetInt ("CountCoin").ToString ();
		
		

		// The help button exists only in Home mode; Group rounds leave it in its scene state.
		if (PlayerPrefs.GetString ("Game") == "Home") {
			btnHelp.SetActive (true);
			
			
		}
		
		// In tutorial mode, toolbar children 1 and 2 are hidden and the message box is shown.
		if (PlayerPrefs.GetString ("HelpGame") == "true") {
			toolbar.transform.GetChild (1).gameObject.SetActive (false);
			toolbar.transform.GetChild (2).gameObject.SetActive (false);
			MessageBox.SetActive (true);
		}
	}

	// Use this for initialization
	void Start () {
		// Start sets the title, the refresh and preview counters, the character sprite and the
		// best scores, then builds the board that fits PicStart. Home titles show the stage
		// number, and Group titles show the UpGroup step.
		if (PlayerPrefs.GetString ("Game") == "Home") {
			txsubject.text = Fa.faConvert ("مرحله "+PlayerPrefs.GetInt ("PicStart"));
			txsubject.fontSize=30;
		}else if(PlayerPrefs.GetString("Game")=="Group"){
			txsubject.text = Fa.faConvert ("پازل "+PlayerPrefs.GetInt ("UpGroup")+" آنلاین");
			txsubject.fontSize=30;
		}
		// Buttons with no uses left are drawn at 30% alpha. F_Refresh and F_ShowPic dim them the
		// same way when their counter reaches zero during play.
		if (PlayerPrefs.GetInt ("CountRefresh") == 0) {
			Color c = gm_refresh.GetComponent<Image> ().color;
			c.a = 0.3f;
			gm_refresh.GetComponent<Image> ().color = c;
		}
		if (PlayerPrefs.GetInt ("CountShow") == 0) {
			Color c = gm_Show.GetComponent<Image> ().color;
			c.a = 0.3f;
			gm_Show.GetComponent<Image> ().color = c;
		}
		tx_Counterrefresh.text =""+ PlayerPrefs.GetInt ("CountRefresh");
		tx_CounterShow.text =""+ PlayerPrefs.GetInt ("CountShow");

		Character.GetComponent<Image> ().sprite=GameObject.Find("PicGame").GetComponent<PicLoad>().Character[PlayerPrefs.GetInt("Character")];
		GameObject.Find ("PicGame").GetComponent<PicLoad> ().CheckMute ();
		PrintScore ("Pic" + PlayerPrefs.GetInt ("PicStart"));
		
		ShowBest ();

		// listShift is created here, but listShiftpos is not; it is used exactly as set on the
		// component.
		listShift = new List<GameObject> ();
		
		txTime.text = "00:00";
		txMove.text = "0";

		// All three grids are allocated 6×6 for every board size, and the 4×4 and 5×5 boards use
		// only their top-left corner.
		array_Pic = new GameObject[6,6];
		array_PicShow = new GameObject[6,6];
		array_NumberPic = new int[6, 6];
		startgame = true;
		
		// Tutorial board: every tile except the solved top-left one is dimmed to alpha 0.4 while
		// array_Pic is still in solved order, so the dimming follows the picture pieces and not
		// the cells. The fixed layout from F_Rnd_PicHelp is used without AlgorithmPuzzle, so the
		// scripted click list in lmoveHelp matches the starting board.
		if (PlayerPrefs.GetString ("HelpGame") == "true") {
			Color c;
			c.a = 0.4f;
			c.r = 1;
			c.b = 1;
			c.g = 1;
			table4.SetActive (true);
			addListHelp ();
			F_CreatePrePic ();
			for (int i = 0; i < 4; i++) {
				for (int j = 0; j < 4; j++) {

						if (i != 0 || j != 0) {
							
							array_Pic [i, j].GetComponent<SpriteRenderer> ().color = c;
						}
				
				}
					
			}
			
			F_Give_Pic ();
			F_Merg_PosPic(F_Rnd_PicHelp());
			ShownumHelp ();

		
		} else {
			// Normal board: create, give sprites, then merge. This order matters because
			// F_Merg_PosPic* finds tiles by solved index and needs array_Pic still in solved
			// order. The random-walk length grows with size (100, 150, 200 steps), and a PicStart
			// above 25 builds no board.
			if (PlayerPrefs.GetInt ("PicStart") < 24) {
				table4.SetActive (true);
				F_CreatePrePic ();
				F_Give_Pic ();
	

				F_Merg_PosPic(AlgorithmPuzzle (F_Rnd_Pic (), 100, 4, 4, 4, 4));
				 
				
				
					
			} else if (PlayerPrefs.GetInt ("PicStart") == 24) {
				table4.SetActive (false);
				table5.SetActive (true);
				F_CreatePrePic5 ();
				F_Give_Pic5 ();

				F_Merg_PosPic5(AlgorithmPuzzle (F_Rnd_Pic5(),150,5,5,5,5));
				 
			} else if (PlayerPrefs.GetInt ("PicStart") == 25) {
				table5.SetActive (false);
				table6.SetActive (true);
				F_CreatePrePic6 ();
				F_Give_Pic6 ();

				F_Merg_PosPic6 (AlgorithmPuzzle (F_Rnd_Pic6 (), 200, 6, 6, 6, 6)); 
			}
		}
			ejaze_click = true;


	}
	/// <summary>
	/// Opens the player panel over the board. Tile clicks stop and the title shows the player name
	/// until Btn_ExitPanelDataUser restores it. Panel children are filled by index: a RankScore of
	/// 0 shows as "-", and a ShowCountCoin of 0 falls back to AllCoin.
	/// </summary>
	public void ClkCoin(){
		btnHelp.SetActive (false);
		ejaze_click = false;
		
		textup = txsubject.text;
		txsubject.text = PlayerPrefs.GetString ("Name");
		txsubject.fontSize = 60;
		PanelDataUser.transform.GetChild (2).transform.GetChild (0).GetComponent<Image> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Character [PlayerPrefs.GetInt ("Character")];
		PanelDataUser.transform.GetChild (4).GetComponent<Text> ().text = PlayerPrefs.GetInt ("Score").ToString ();
		if (PlayerPrefs.GetInt ("RankScore") == 0) {
			PanelDataUser.transform.GetChild (6).GetComponent<Text> ().text = "-" ;
		} else {
			PanelDataUser.transform.GetChild (6).GetComponent<Text> ().text = PlayerPrefs.GetInt ("RankScore").ToString ();
		}
		if (PlayerPrefs.GetInt ("ShowCountCoin") == 0) {
			PanelDataUser.transform.GetChild (9).GetComponent<Text> ().text = PlayerPrefs.GetInt ("AllCoin").ToString ();
		} else {
			PanelDataUser.transform.GetChild (9).GetComponent<Text> ().text = PlayerPrefs.GetInt ("ShowCountCoin").ToString ();
		}
		ShowAcBtnCoin ();
		
		PanelDataUser.SetActive (true);
	}
	void ShowAcBtnCoin(){
		// Nine icons under panel child 7, child 1. Icons 0, 1 and 2 start with sprite 3, icons 3,
		// 4 and 5 with sprite 4, and icons 6, 7 and 8 with sprite 5. The checks below then swap in
		// sprite 0, 1 or 2 for each icon whose threshold is met.
		PanelDataUser.transform.GetChild (7).transform.GetChild (1).transform.GetChild (0).GetComponent<Image> ().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[3];
		
		PanelDataUser.transform.GetChild (7).transform.GetChild (1).transform.GetChild (3).GetComponent<Image> ().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[4];
		
		PanelDataUser.transform.GetChild (7).transform.GetChild (1).transform.GetChild (6).GetComponent<Image> ().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[5];
		
		PanelDataUser.transform.GetChild (7).transform.GetChild (1).transform.GetChild (1).GetComponent<Image> ().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[3];
		PanelDataUser.transform.GetChild (7).transform.GetChild (1).transform.GetChild (4).GetComponent<Image> ().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[4];
		PanelDataUser.transform.GetChild (7).transform.GetChild (1).transform.GetChild (7).GetComponent<Image> ().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[5];
		
		PanelDataUser.transform.GetChild (7).transform.GetChild (1).transform.GetChild (2).GetComponent<Image> ().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[3];
		PanelDataUser.transform.GetChild (7).transform.GetChild (1).transform.GetChild (5).GetComponent<Image> ().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[4];
		PanelDataUser.transform.GetChild (7).transform.GetChild (1).transform.GetChild (8).GetComponent<Image> ().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[5];
	

		
		// Icons 0, 3 and 6 track AchivCount3, AchivCount4 and AchivCount2, each unlocking at 5.
		// Icons 1, 4 and 7 follow the AchivWin1–3 flags, and icons 2, 5 and 8 follow AchivCount1
		// at 50, 100 and 200.
		if(PlayerPrefs.GetInt("AchivCount3")>=5){
			PanelDataUser.transform.GetChild (7).transform.GetChild (1).transform.GetChild (0).GetComponent<Image> ().sprite =GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[0];
		}
		
		if(PlayerPrefs.GetInt("AchivCount4")>=5){
			PanelDataUser.transform.GetChild (7).transform.GetChild (1).transform.GetChild (3).GetComponent<Image> ().sprite =GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[1];
		}
		
		if(PlayerPrefs.GetInt("AchivCount2")>=5){
			PanelDataUser.transform.GetChild (7).transform.GetChild (1).transform.GetChild (6).GetComponent<Image> ().sprite =GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[2];
		}
		
		
		if(PlayerPrefs.GetInt("AchivWin1")==1){
			PanelDataUser.transform.GetChild (7).transform.GetChild (1).transform.GetChild (1).GetComponent<Image> ().sprite =GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[0];
		}
		
		if(PlayerPrefs.GetInt("AchivWin2")==1){
			PanelDataUser.transform.GetChild (7).transform.GetChild (1).transform.GetChild (4).GetComponent<Image> ().sprite =GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[1];
		}
		
		if(PlayerPrefs.GetInt("AchivWin3")==1){
			PanelDataUser.transform.GetChild (7).transform.GetChild (1).transform.GetChild (7).GetComponent<Image> ().sprite =GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[2];
		}
		
		if(PlayerPrefs.GetInt("AchivCount1")>=50){
			PanelDataUser.transform.GetChild (7).transform.GetChild (1).transform.GetChild (2).GetComponent<Image> ().sprite =GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[0];
		}
		
		if(PlayerPrefs.GetInt("AchivCount1")>=100){
			PanelDataUser.transform.GetChild (7).transform.GetChild (1).transform.GetChild (5).GetComponent<Image> ().sprite =GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[1];
		}
		
		if(PlayerPrefs.GetInt("AchivCount1")>=200){
			PanelDataUser.transform.GetChild (7).transform.GetChild (1).transform.GetChild (8).GetComponent<Image> ().sprite =GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[2];
		}


		
	}
	/// <summary>
	/// Tile clicks come back only if the help panel is not also open, since that panel keeps its
	/// own block on ejaze_click.
	/// </summary>
	public void Btn_ExitPanelDataUser(){
		btnHelp.SetActive (true);
		if(!HelpPanel.active){
			ejaze_click=true;
		}
			
		txsubject.text = textup;
		txsubject.fontSize = 30;
		PanelDataUser.SetActive (false);
	}
	void MoveTimerF(){
		StartCoroutine (MoveTimer ());
	}
	/// <summary>
	/// StopAllCoroutines stops every coroutine on this behaviour, including TimeGame, the coin
	/// count-up and the fades, not only the dial.
	/// </summary>
	void StopMoveTimer(){
		StopAllCoroutines ();
	}
	/// <summary>
	/// Reschedules itself after each frame, so the dial keeps turning until something calls
	/// StopAllCoroutines.
	/// </summary>
	IEnumerator MoveTimer (){
		yield return new WaitForEndOfFrame ();
		aTimer.transform.rotation = Quaternion.Euler(new Vector3(0,0,at));
		at = at - 1.2f;
		StartCoroutine (MoveTimer ());
	}
	
	public void Mute(){
		GameObject.Find ("PicGame").GetComponent<PicLoad> ().UnMute ();
	}
	
	/// <summary>
	/// Toggles the clock, with b only choosing whether the button sound plays. Nothing happens
	/// after a win (clk_pause cleared), before the first move (startgame set) or unless HelpGame is
	/// exactly "false". Example: on the first click play is true, so it becomes false and TimeGame
	/// and MoveTimer start; a later call sets play back to true and stops them.
	/// </summary>
	public void Pause(bool b){
		if (clk_pause) {
		
			if (!startgame) {
				if (b) {
			
					GameObject.Find ("PicGame").GetComponent<PicLoad> ().So_Btn ();
				}
				


				if (PlayerPrefs.GetString("HelpGame")=="false") {
					if (play) {
						play = false;
				
						StartCoroutine (TimeGame ());
						
						MoveTimerF();
					} else {
						play = true;
				
						StopAllCoroutines ();
					

					}
				}
			}
		}
		
	}
	/// <summary>
	/// Shows slot 1 of the picture's ranked list, which is the best time and its move count; 0
	/// seconds shows as "00:00".
	/// </summary>
	void ShowBest(){
		string score,move;
		score = "";
		move="";
		score = "Pic" + PlayerPrefs.GetInt ("PicStart");
		BestTime.text = convertinttoTime ("" + PlayerPrefs.GetInt ("Score1" + score));
		BestMove.text = PlayerPrefs.GetInt ("Move1" + score).ToString ();
	}
	/// <summary>
	/// Writes each cell's 1-based tile number into texta for the first 16 cells only. Cell a maps
	/// to row a/4 and column a%4, for example a=9 gives (2,1).
	/// </summary>
	void F_ShowArray(){
		int i = 0, j = 0;
		
		for (int a = 0; a < 16; a++) {
			if (a > 3) {
				i = a / 4;
				j = a - (i * 4);
			}else{
				i = 0;
				j=a;
			}
			
			texta[a].text = ""+(array_NumberPic[i,j]+1);
		}
	}
	/// <summary>
	/// Creates 16 tiles in row-major order at F_Temp(a), moving to the next row after a equals 3, 7
	/// and 11. Each cell gets number a, and the same object goes into array_PicShow. The
	/// bottom-right tile is flagged show=false on its Sc_ClickPic and later becomes the hidden
	/// tile.
	/// </summary>
	void F_CreatePrePic(){
		Vector3 pos =transform.position;
		pos.z = 0;
		int row = 0;
		int col = 0;
		
		for (int a = 0; a < 16; a++) {
			
			pos = F_Temp (a);
			array_Pic [row, col] = Instantiate<GameObject> (Pre_Pic, pos, Quaternion.identity);
			array_Pic [row, col].transform.SetParent (ParentPic.transform);
			if (row == 3 && col == 3) {
				array_Pic [row, col].GetComponent<Sc_ClickPic> ().show= false;
			}
			array_PicShow [row, col] = array_Pic [row, col];
			
			array_NumberPic [row, col] = a;
		
			col++;
			
			if (a == 3) {
				col = 0;
				row++;
			}else if (a == 7) {
				col = 0;
				row++;
			}else if (a == 11) {
				col = 0;
				row++;
			}
		}
	}
	/// <summary>
	/// Same as F_CreatePrePic for a 5×5 board: 25 tiles, rows break after 4, 9, 14 and 19, and
	/// (4,4) is flagged.
	/// </summary>
	void F_CreatePrePic5(){
		Vector3 pos =transform.position;
		pos.z = 0;
		int row = 0;
		int col = 0;
		
		for (int a = 0; a < 25; a++) {
			
			pos = F_Temp5 (a);
			array_Pic [row, col] = Instantiate<GameObject> (Pre_Pic, pos, Quaternion.identity);
			array_Pic [row, col].transform.SetParent (ParentPic.transform);
			if (row == 4 && col == 4) {
				array_Pic [row, col].GetComponent<Sc_ClickPic> ().show= false;
			}
			array_PicShow [row, col] = array_Pic [row, col];
			
			array_NumberPic [row, col] = a;
		
			col++;
			
			if (a == 4) {
				col = 0;
				row++;
			}else if (a == 9) {
				col = 0;
				row++;
			}else if (a == 14) {
				col = 0;
				row++;
			}else if(a==19){
				col = 0;
				row++;
			}
		}
	}
	/// <summary>
	/// Same for a 6×6 board: 36 tiles, rows break every sixth index, and (5,5) is flagged.
	/// </summary>
	void F_CreatePrePic6(){
		Vector3 pos =transform.position;
		pos.z = 0;
		int row = 0;
		int col = 0;
		
		for (int a = 0; a < 36; a++) {
			
			pos = F_Temp6(a);
			array_Pic [row, col] = Instantiate<GameObject> (Pre_Pic, pos, Quaternion.identity);
			array_Pic [row, col].transform.SetParent (ParentPic.transform);
			if (row == 5 && col == 5) {
				array_Pic [row, col].GetComponent<Sc_ClickPic> ().show= false;
			}
			array_PicShow [row, col] = array_Pic [row, col];
			
			array_NumberPic [row, col] = a;
		
			col++;
			
			if (a == 5) {
				col = 0;
				row++;
			}else if (a == 11) {
				col = 0;
				row++;
			}else if (a == 17) {
				col = 0;
				row++;
			}else if(a==23){
				col = 0;
				row++;
			}else if(a==29){
				col = 0;
				row++;
			}
		}
	}
	/// <summary>
	/// Gives tile i sprite i from the PicN set that matches PicStart, for stages 1 to 23. Any other
	/// stage value leaves the prefab's sprite in place. The cell walk advances rows exactly as
	/// F_CreatePrePic does.
	/// </summary>
	void F_Give_Pic(){
		int n=0;
		int m=0;
		for (int i = 0; i < 16; i++) {
			if (PlayerPrefs.GetInt ("PicStart") == 1) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic1 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 2) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic2 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 3) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic3 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 4) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic4 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 5) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic5 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 6) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic6 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 7) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic7 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 8) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic8 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 9) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic9 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 10) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic10 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 11) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic11 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 12) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic12 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 13) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic13 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 14) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic14 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 15) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic15 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 16) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic16 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 17) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic17 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 18) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic18 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 19) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic19 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 20) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic20 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 21) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic21 [i];
			} else if (PlayerPrefs.GetInt ("PicStart") == 22) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic22 [i];
			}else if (PlayerPrefs.GetInt ("PicStart") == 23) {
				array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic23 [i];
			}
			
			m++;
			if (i == 3) {
				m = 0;
				n++;
			}else if (i == 7) {
				m = 0;
				n++;
			}else if (i == 11) {
				m = 0;
				n++;
			}
		}
	}
	/// <summary>
	/// The 5×5 board has one picture, taken from set Pic24.
	/// </summary>
	void F_Give_Pic5(){
		int n=0;
		int m=0;
		for (int i = 0; i < 25; i++) {
			array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite =GameObject.Find("PicGame").GetComponent<PicLoad>().Pic24[i];
		
			
			m++;
			if (i == 4) {
				m = 0;
				n++;
			}else if (i == 9) {
				m = 0;
				n++;
			}else if (i == 14) {
				m = 0;
				n++;
			}else if(i==19){
				m = 0;
				n++;
			}
		}
	}
	
	/// <summary>
	/// The 6×6 board has one picture, taken from set Pic25.
	/// </summary>
	void F_Give_Pic6(){
		int n=0;
		int m=0;
		for (int i = 0; i < 36; i++) {
			array_Pic [n, m].GetComponent<SpriteRenderer> ().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Pic25[i];
		
			
			m++;
			if (i == 5) {
				m = 0;
				n++;
			}else if (i == 11) {
				m = 0;
				n++;
			}else if (i == 17) {
				m = 0;
				n++;
			}else if(i==23){
				m = 0;
				n++;
			}else if(i==29){
				m = 0;
				n++;
			}
		}
	}
	
	/// <summary>
	/// ld[i] is the solved index of the tile that goes into cell i. That tile is found in
	/// array_Pic, which is still in solved order, and moved to F_Temp(i). Example with the tutorial
	/// layout: ld[0]=1 moves tile (0,1) to (-2.0884, 2.061) and stores 1 in array_NumberPic[0,0].
	/// ld[13]=15 puts the hidden tile in cell (3,1).
	/// </summary>
	void F_Merg_PosPic(List<int> ld){
		Vector3 pos = transform.position;
		GameObject [,] arrayTemp = new GameObject[4, 4];
		int row = 0;
		int col = 0;
		int row1 = 0;
		int col1 = 0;
		
		for (int i = 0; i < 16; i++) {
			if (i > 3) {
				row = i / 4;
				col = i - (row * 4);
			}else{
				row = 0;
				col = i;
			}
			
			if (ld [i] > 3) {
				row1 = ld [i] / 4;
				col1 = ld [i] - (row1 * 4);
			}else{
				row1 = 0;
				col1 = ld [i];
			}
			
			pos = F_Temp(i);
			array_Pic [row1, col1].transform.position = pos;
			array_NumberPic [row, col] = ld [i];
			arrayTemp [row, col] = array_Pic [row1, col1];
			
			
		}
		// Still indexed in solved order here, so [3,3] is tile 15, which stays hidden as the empty
		// cell.
		array_Pic [3, 3].active = false;
		
		// array_Pic is replaced only after the loop, because every step above still reads tiles by
		// their solved index.
		for (int i = 0; i < 4; i++) {
			for (int j = 0; j < 4; j++) {
				array_Pic [i, j] = arrayTemp [i, j];
			}
		}
	}
	/// <summary>
	/// Same placement for the 5×5 board. Tile 24, still at [4,4] before the copy-back, is the one
	/// hidden.
	/// </summary>
	void F_Merg_PosPic5(List<int> ld){
		Vector3 pos = transform.position;
		GameObject [,] arrayTemp = new GameObject[5, 5];
		int row = 0;
		int col = 0;
		int row1 = 0;
		int col1 = 0;
		
		for (int i = 0; i < 25; i++) {
			if (i > 4) {
				row = i / 5;
				col = i - (row * 5);
			}else{
				row = 0;
				col = i;
			}
			
			if (ld [i] > 4) {
				row1 = ld [i] / 5;
				col1 = ld [i] - (row1 * 5);
			}else{
				row1 = 0;
				col1 = ld [i];
			}
			
			pos = F_Temp5(i);
			array_Pic [row1, col1].transform.position = pos;
			array_NumberPic [row, col] = ld [i];
			arrayTemp [row, col] = array_Pic [row1, col1];
			
			
		}
		array_Pic [4, 4].active = false;
		
		for (int i = 0; i < 5; i++) {
			for (int j = 0; j < 5; j++) {
				array_Pic [i, j] = arrayTemp [i, j];
			}
		}
	}
	
	/// <summary>
	/// Same placement for the 6×6 board, hiding tile 35.
	/// </summary>
	void F_Merg_PosPic6(List<int> ld){
		Vector3 pos = transform.position;
		GameObject [,] arrayTemp = new GameObject[6, 6];
		int row = 0;
		int col = 0;
		int row1 = 0;
		int col1 = 0;
		
		for (int i = 0; i < 36; i++) {
			if (i > 5) {
				row = i / 6;
				col = i - (row * 6);
			}else{
				row = 0;
				col = i;
			}
			
			if (ld [i] > 5) {
				row1 = ld [i] / 6;
				col1 = ld [i] - (row1 * 6);
			}else{
				row1 = 0;
				col1 = ld [i];
			}
			
			pos = F_Temp6(i);
			array_Pic [row1, col1].transform.position = pos;
			array_NumberPic [row, col] = ld [i];
			arrayTemp [row, col] = array_Pic [row1, col1];
			
			
		}
		array_Pic [5, 5].active = false;
		
		for (int i = 0; i < 6; i++) {
			for (int j = 0; j < 6; j++) {
				array_Pic [i, j] = arrayTemp [i, j];
			}
		}
	}
	

	Vector3 F_C_Temp(int i){
		Vector3 pos=transform.position;
		if (i >= 0 && i < 4) {
			switch (i) {
			case 0:
				pos.x = -200.84f;
				break;
			case 1:
				pos.x = -66.96f;
				break;
			case 2:
				pos.x = 66.96f;
				break;
			case 3:
				pos.x = 200.84f;
				break;
			} 
			pos.y = 198f;
		}
		if (i >= 4 && i < 8) {
			switch (i) {
			case 4:
				pos.x = -200.84f;
				break;
			case 5:
				pos.x = -66.96f;
				break;
			case 6:
				pos.x = 66.96f;
				break;
			case 7:
				pos.x = 200.84f;
				break;
			} 
			pos.y = 64.4f;
		}
		if (i >= 8 && i < 12) {
			switch (i) {
			case 8:
				pos.x = -200.84f;
				break;
			case 9:
				pos.x = -66.96f;
				break;
			case 10:
				pos.x = 66.96f;
				break;
			case 11:
				pos.x = 200.84f;
				break;
			} 
			pos.y = -69.4f;
		}
		if (i >= 12 && i < 16) {
			switch (i) {
			case 12:
				pos.x = -200.84f;
				break;
			case 13:
				pos.x = -66.96f;
				break;
			case 14:
				pos.x = 66.96f;
				break;
			case 15:
				pos.x = 200.84f;
				break;
			} 
			pos.y = -203f;
		}
		pos.z = 0;
		
		return pos;
	}
	
	/// <summary>
	/// Returns the world position of 4×4 cell i: the column sets x and the row sets y. Example: i=6
	/// is row 1, column 2, giving (0.699, 0.666, 0). For i outside 0..15, x and y stay at this
	/// object's own position.
	/// </summary>
	Vector3 F_Temp(int i){
		Vector3 pos=transform.position;
		if (i >= 0 && i < 4) {
			switch (i) {
			case 0:
				pos.x = -2.0884f;
				break;
			case 1:
				pos.x = -0.694f;
				break;
			case 2:
				pos.x = 0.699f;
				break;
			case 3:
				pos.x = 2.0884f;
				break;
			} 
			pos.y = 2.061f;
		}
		if (i >= 4 && i < 8) {
			switch (i) {
			case 4:
				pos.x = -2.0884f;
				break;
			case 5:
				pos.x = -0.694f;
				break;
			case 6:
				pos.x = 0.699f;
				break;
			case 7:
				pos.x = 2.0884f;
				break;
			} 
			pos.y = 0.666f;
		}
		if (i >= 8 && i < 12) {
			switch (i) {
			case 8:
				pos.x = -2.0884f;
				break;
			case 9:
				pos.x = -0.694f;
				break;
			case 10:
				pos.x = 0.699f;
				break;
			case 11:
				pos.x = 2.0884f;
				break;
			} 
			pos.y = -0.726f;
		}
		if (i >= 12 && i < 16) {
			switch (i) {
			case 12:
				pos.x = -2.0884f;
				break;
			case 13:
				pos.x = -0.694f;
				break;
			case 14:
				pos.x = 0.699f;
				break;
			case 15:
				pos.x = 2.0884f;
				break;
			} 
			pos.y = -2.121f;
		}
		pos.z = 0;
		
		return pos;
	}
	/// <summary>
	/// Cell positions for the 5×5 board, spaced about 1.11 units apart. Example: i=12 gives (0.002,
	/// -0.039, 0).
	/// </summary>
	Vector3 F_Temp5(int i){
		Vector3 pos=transform.position;
		if (i >= 0 && i < 5) {
			switch (i) {
			case 0:
				pos.x = -2.226f;
				break;
			case 1:
				pos.x = -1.11f;
				break;
			case 2:
				pos.x = 0.002f;
				break;
			case 3:
				pos.x = 1.11f;
				break;
			case 4:
				pos.x = 2.226f;
				break;
			} 
			pos.y = 2.185f;
		}
		if (i >= 5 && i < 10) {
			switch (i) {
			case 5:
				pos.x = -2.226f;
				break;
			case 6:
				pos.x = -1.11f;
				break;
			case 7:
				pos.x = 0.002f;
				break;
			case 8:
				pos.x = 1.11f;
				break;
			case 9:
				pos.x = 2.226f;
				break;
			} 
			pos.y = 1.073f;
		}
		if (i >= 10 && i < 15) {
			switch (i) {
			case 10:
				pos.x = -2.226f;
				break;
			case 11:
				pos.x = -1.11f;
				break;
			case 12:
				pos.x = 0.002f;
				break;
			case 13:
				pos.x = 1.11f;
				break;
			case 14:
				pos.x = 2.226f;
				break;
			} 
			pos.y = -0.039f;
		}
		if (i >= 15 && i < 20) {
			switch (i) {
			case 15:
				pos.x = -2.226f;
				break;
			case 16:
				pos.x = -1.11f;
				break;
			case 17:
				pos.x = 0.002f;
				break;
			case 18:
				pos.x = 1.11f;
				break;
			case 19:
				pos.x = 2.226f;
				break;
			} 
			pos.y = -1.151f;
		}
		if (i >= 20 && i < 25) {
			switch (i) {
			case 20:
				pos.x = -2.226f;
				break;
			case 21:
				pos.x = -1.11f;
				break;
			case 22:
				pos.x = 0.002f;
				break;
			case 23:
				pos.x = 1.11f;
				break;
			case 24:
				pos.x = 2.226f;
				break;
			} 
			pos.y = -2.263f;
		}
		pos.z = 0;
		
		return pos;
	}
	

	
	
	/// <summary>
	/// Cell positions for the 6×6 board, spaced about 0.93 units apart. Example: i=14 gives
	/// (-0.465, 0.435, 0).
	/// </summary>
	Vector3 F_Temp6(int i){
		Vector3 pos=transform.position;
		if (i >= 0 && i < 6) {
			switch (i) {
			case 0:
				pos.x =-2.325f;
				break;
			case 1:
				pos.x = -1.395f;
				break;
			case 2:
				pos.x = -0.465f;
				break;
			case 3:
				pos.x = 0.465f;
				break;
			case 4:
				pos.x = 1.395f;
				break;
			case 5:
				pos.x = 2.325f;
				break;
			} 
			pos.y = 2.295f;
		}else if (i >= 6 && i < 12) {
			switch (i) {
			case 6:
				pos.x = -2.325f;
				break;
			case 7:
				pos.x = -1.395f;
				break;
			case 8:
				pos.x = -0.465f;
				break;
			case 9:
				pos.x = 0.465f;
				break;
			case 10:
				pos.x = 1.395f;
				break;
			case 11:
				pos.x = 2.325f;
				break;
			}
			pos.y = 1.365f;
		}else if (i >= 12 && i < 18) {
			switch (i) {
			case 12:
				pos.x = -2.325f;
				break;
			case 13:
				pos.x = -1.395f;
				break;
			case 14:
				pos.x = -0.465f;
				break;
			case 15:
				pos.x = 0.465f;
				break;
			case 16:
				pos.x = 1.395f;
				break;
			case 17:
				pos.x = 2.325f;
				break;
			}
			pos.y = 0.435f;
		}else if (i >= 18 && i < 24) {
			switch (i) {
			case 18:
				pos.x = -2.325f;
				break;
			case 19:
				pos.x = -1.395f;
				break;
			case 20:
				pos.x = -0.465f;
				break;
			case 21:
				pos.x = 0.465f;
				break;
			case 22:
				pos.x = 1.395f;
				break;
			case 23:
				pos.x = 2.325f;
				break;
			}
			pos.y = -0.495f;
		}else if (i >= 24 && i < 30) {
			switch (i) {
			case 24:
				pos.x = -2.325f;
				break;
			case 25:
				pos.x = -1.395f;
				break;
			case 26:
				pos.x = -0.465f;
				break;
			case 27:
				pos.x = 0.465f;
				break;
			case 28:
				pos.x = 1.395f;
				break;
			case 29:
				pos.x = 2.325f;
				break;
			}
			pos.y = -1.422f;
		}else if (i >= 30 && i < 36) {
			switch (i) {
			case 30:
				pos.x = -2.325f;
				break;
			case 31:
				pos.x = -1.395f;
				break;
			case 32:
				pos.x = -0.465f;
				break;
			case 33:
				pos.x = 0.465f;
				break;
			case 34:
				pos.x = 1.395f;
				break;
			case 35:
				pos.x = 2.325f;
				break;
			}
			pos.y = -2.355f;
		}
		pos.z = 0;

		return pos;
	}


	/// <summary>
	/// Handles a tile click: gm is the clicked tile, r and c are the board size, and count is the
	/// cell number it must share a row or column with. The clicked tile is found by reference. Its
	/// row is scanned first and then its column for a cell holding count. Only the first match
	/// shifts, and a click with no match moves nothing.
	/// </summary>
	public void F_ClkPic(GameObject gm,int r,int c,int count){ 
		
		
	
		if (ejaze_click) {
			bool b = true;
			// In tutorial mode, only the tile whose sprite is Pic1[lmoveHelp[0]-1] is accepted,
			// which keeps the board on the scripted path.
			if (PlayerPrefs.GetString ("HelpGame") == "true") {
				b = false;
				if (gm.GetComponent<SpriteRenderer> ().sprite == GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic1 [lmoveHelp [0] - 1]) {
					b = true;
				}
			}
			if (b) {
		
				bool b1 = false;
		
				for (int i = 0; i < r; i++) {
		
					for (int j = 0; j < c; j++) {
						
						if (array_Pic [i, j] == gm) {
				
							// Row scan: a is the column holding count in the clicked tile's row.
							for (int a = 0; a < r; a++) {
								if (array_NumberPic [i, a] == count) {

									
									ejaze_click = false;
									// The first accepted click clears startgame and starts the
									// clock. play is then false, so the next check does not toggle
									// it again. If the player had paused, play is true and that
									// check resumes the clock.
									if (startgame) {
										startgame = false;
										Pause (false);
									}
									if(play){
							
										Pause (false);
									}
							
									
									GameObject.Find ("PicGame").GetComponent<PicLoad> ().So_Click ();
									if (PlayerPrefs.GetString ("HelpGame") == "false") {
										move = move + 1;
										txMove.text = move.ToString ();
									} else {
										hand.SetActive(false);
										hand.transform.GetChild(0).gameObject.SetActive(false);
									}
				
									// Whether count sits right of the click decides the direction.
									// Tiles between the two cells slide toward the count cell, and
									// count ends up in the clicked cell.
									if (a > j) {
										F_ShiftPicRow (true, i, j, a, count);
									} else {
										F_ShiftPicRow (false, i, j, a, count);
									}
									b1 = true;
									
									


									
					
									F_ShowArray();
									
									return;
								}
							}
							// Column scan, used only when the row held no count cell; a is then
							// the matching row.
							if (!b1) {
								for (int a = 0; a < r; a++) {
									if (array_NumberPic [a, j] == count) {
					
										ejaze_click = false;
										if (startgame) {
											startgame = false;
											Pause (false);
										}
										if (play) {
											Pause (false);
										}
										GameObject.Find ("PicGame").GetComponent<PicLoad> ().So_Click ();
										if (PlayerPrefs.GetString ("HelpGame") == "false") {
											move = move + 1;
											txMove.text = move.ToString ();
										} else {
											hand.SetActive (false);
											hand.transform.GetChild (0).gameObject.SetActive (false);
										}
					
										if (a > i) {
											F_ShiftPicCol (true, i, j, a, count);
										} else {
											F_ShiftPicCol (false, i, j, a, count);
										}
										F_ShowArray ();
					
					
										return;
									}
								}
							}

							// Neither the row nor the column holds count, so nothing moves and
							// clicks stay enabled.
							F_ShowArray();
							return;
						}
					}
				}


			}
		}
	}
	/// <summary>
	/// Gives the same coordinates as F_Temp, looked up by row i and column j. b selects x (column)
	/// or y (row), and an index outside 0..3 returns 0.
	/// </summary>
	float F_GetPos(int i,int j,bool b){
		float x=0,y=0;
		if (j == 0) {
			x=-2.0884f;
		}
		if (j == 1) {
			x=-0.694f;
		}
		if (j == 2) {
			x=0.699f;
		}
		if (j == 3) {
			x=2.0884f;
		}
		if (i == 0) {
			y=2.061f;
		}
		if (i == 1) {
			y=0.666f;
		}
		if (i == 2) {
			y=-0.726f;
		}
		if (i == 3) {
			y=-2.121f;
		}

		if (b) {
			return x;
		} else {
			return y;
		}
	}
	/// <summary>
	/// Per-cell coordinates for the 5×5 board, matching F_Temp5.
	/// </summary>
	float F_GetPos5(int i,int j,bool b){
		float x=0,y=0;
		if (j == 0) {
			x=-2.226f;
		}
		if (j == 1) {
			x=-1.11f;
		}
		if (j == 2) {
			x=0.002f;
		}
		if (j == 3) {
			x=1.11f;
		}
		if (j == 4) {
			x=2.226f;
		}

		if (i == 0) {
			y=2.185f;
		}
		if (i == 1) {
			y=1.073f;
		}
		if (i == 2) {
			y=-0.039f;
		}
		if (i == 3) {
			y=-1.151f;
		}
		if (i == 4) {
			y=-2.263f;
		}
		if (b) {
			return x;
		} else {
			return y;
		}
	}
	/// <summary>
	/// Per-cell coordinates for the 6×6 board, matching F_Temp6.
	/// </summary>
	float F_GetPos6(int i,int j,bool b){
		float x=0,y=0;
		if (j == 0) {
			x=-2.325f;
		}
		if (j == 1) {
			x=-1.395f;
		}
		if (j == 2) {
			x=-0.465f;
		}
		if (j == 3) {
			x=0.465f;
		}
		if (j == 4) {
			x=1.395f;
		}
		if (j == 5) {
			x=2.325f;
		}

		if (i == 0) {
			y=2.295f;
		}
		if (i == 1) {
			y=1.365f;
		}
		if (i == 2) {
			y=0.435f;
		}
		if (i == 3) {
			y=-0.495f;
		}
		if (i == 4) {
			y=-1.422f;
		}
		if (i == 5) {
			y=-2.355f;
		}
		if (b) {
			return x;
		} else {
			return y;
		}
	}
	/// <summary>
	/// Moves the tiles between column j (clicked) and column k (count) one step toward k and puts
	/// the count entry at j. Example: row numbers [4,5,15,6], j=0, k=2, count=15 queue tiles at
	/// columns 0 and 1 for the x of columns 1 and 2, and the row becomes [15,4,5,6]. The count
	/// object is moved only within array_Pic, not on screen.
	/// </summary>
	void F_ShiftPicRow(bool max,int i,int j,int k,int count){
		


		listShift.Clear ();
		listShiftpos.Clear();

		GameObject gm = array_Pic [i, k];

		if (max) {
			
			// Targets depend on PicStart because each board size has its own column spacing.
			for (int a = j; a < k; a++) {
				
				listShift.Add (array_Pic [i, a]);
				if (PlayerPrefs.GetInt ("PicStart") < 24) {
					listShiftpos.Add (F_GetPos (i, a + 1,true));
				} else if (PlayerPrefs.GetInt ("PicStart") == 24) {
					listShiftpos.Add (F_GetPos5 (i, a + 1,true));
				} else if (PlayerPrefs.GetInt ("PicStart") == 25) {
					listShiftpos.Add (F_GetPos6 (i, a + 1,true));
				}
			}
			bShift=1;
			// Copies from the far end back toward j, so no entry is overwritten before it is read.
			for (int a = k - 1; a >= j; a--) {
				
				array_NumberPic [i, a + 1] = array_NumberPic [i, a];

				array_Pic [i, a + 1] = array_Pic [i, a];

			}
			array_NumberPic [i, j] = count;
			array_Pic [i, j] = gm;
		} else {
			
			// The count cell is left of the click (k < j): tiles k+1 through j move one column
			// left.
			for (int a = j; a > k; a--) {
				
				listShift.Add (array_Pic [i, a]);
				if (PlayerPrefs.GetInt ("PicStart") < 24) {
					listShiftpos.Add (F_GetPos (i, a - 1,true));
				} else if (PlayerPrefs.GetInt ("PicStart") == 24) {
					listShiftpos.Add (F_GetPos5 (i, a - 1,true));
				} else if (PlayerPrefs.GetInt ("PicStart") == 25) {
					listShiftpos.Add (F_GetPos6 (i, a - 1,true));
				}
			}

			bShift=1;			
			for (int a = k+1; a <= j; a++) {
				
				array_NumberPic [i, a-1] = array_NumberPic [i, a];

				array_Pic [i, a-1] = array_Pic [i, a];
			}
			array_NumberPic [i, j] = count;
			array_Pic [i, j] = gm;
			
			
		}


		
	}
	
	/// <summary>
	/// Column version of F_ShiftPicRow: rows between i (clicked) and k (count) move one step toward
	/// k. The targets are y values, and bShift=2 tells Update to animate along y.
	/// </summary>
	void F_ShiftPicCol(bool max,int i,int j,int k,int count){
		


		listShift.Clear ();
		listShiftpos.Clear();
		GameObject gm = array_Pic [k, j];
		
			if (max) {
				
				// For the downward case, tiles in rows i through k-1 each get the y of the row
				// below them.
				for (int a = i; a < k; a++) {
					listShift.Add (array_Pic [a, j]);
					if (PlayerPrefs.GetInt ("PicStart") < 24) {
						listShiftpos.Add (F_GetPos (a + 1, j,false));
					} else if (PlayerPrefs.GetInt ("PicStart") == 24) {
						listShiftpos.Add (F_GetPos5 (a + 1, j,false));
					} else if (PlayerPrefs.GetInt ("PicStart") == 25) {
						listShiftpos.Add (F_GetPos6 (a + 1, j,false));
					}
				}
				bShift=2;
				for (int a = k - 1; a >= i; a--) {
					array_NumberPic [a + 1, j] = array_NumberPic [a, j];

					array_Pic [a + 1, j] = array_Pic [a, j];
				}
				array_NumberPic [i, j] = count;
				array_Pic [i, j] = gm;
			} else {
				
				// For the upward case, tiles in rows k+1 through i each get the y of the row above
				// them, and the copy runs from k+1 upward so each value is read before it is
				// overwritten.
				for (int a = k+1; a <= i; a++) {
					listShift.Add (array_Pic [a, j]);
					if (PlayerPrefs.GetInt ("PicStart") < 24) {
						listShiftpos.Add (F_GetPos (a - 1, j,false));
					} else if (PlayerPrefs.GetInt ("PicStart") == 24) {
						listShiftpos.Add (F_GetPos5 (a - 1, j,false));
					} else if (PlayerPrefs.GetInt ("PicStart") == 25) {
						listShiftpos.Add (F_GetPos6 (a - 1, j,false));
					}
				}
				
					bShift=2;
					for (int a = k+1; a <= i; a++) {

					array_NumberPic [a-1, j] = array_NumberPic [a, j];

					array_Pic [a-1, j] = array_Pic [a, j];
					
					
				}
				array_NumberPic [i, j] = count;
				array_Pic [i, j] = gm;
				
				
			}
		
	}
	void row(){
		for (int i = 0; i < 40; i++) {
			for (int a = 0; a < listShift.Count; a++) {
				listShift [a].transform.position = Vector3.MoveTowards (listShift [a].transform.position, new Vector3 (listShiftpos[a], listShift [a].transform.position.y, 0), Time.deltaTime*speedMove);
			}
		}


	}
	void col(){
		for (int i = 0; i < 40; i++) {
			for (int a = 0; a < listShift.Count; a++) {
				
				listShift [a].transform.position = Vector3.MoveTowards (listShift [a].transform.position, new Vector3 (listShift [a].transform.position.x, listShiftpos[a], 0), Time.deltaTime*speedMove);
			}
		}
		
		
	}
	/// <summary>
	/// Returns to the home scene without touching AchivWin; Escape uses it while the win panel is
	/// open.
	/// </summary>
	public void F_HomeMenu(){
		GameObject.Find ("PicGame").GetComponent<PicLoad> ().So_Btn ();
		Application.LoadLevel ("Scene_Home");
		
	}
	/// <summary>
	/// Leaving while the clock runs (play false) resets AchivWin to 0, so the win count that ShowAc
	/// checks against 5, 10 and 20 drops back to zero.
	/// </summary>
	public void F_LoadHome(){
		GameObject.Find ("PicGame").GetComponent<PicLoad> ().So_Btn ();
		if (!play) {
			PlayerPrefs.SetInt("AchivWin",0);
		
		}
		Application.LoadLevel ("Scene_Home");
	}
	/// <summary>
	/// Spends one refresh, gives back 5 previews and reloads the scene, which builds a new
	/// scramble. A restart while the clock runs also resets AchivWin. The dimming check below runs
	/// in either branch, so the button dims once the last refresh is used.
	/// </summary>
	public void F_Refresh(GameObject gm){
		if (PlayerPrefs.GetInt ("CountRefresh") != 0) {
			GameObject.Find ("PicGame").GetComponent<PicLoad> ().So_Btn ();
			PlayerPrefs.SetInt ("CountShow", 5);
			PlayerPrefs.SetInt ("CountRefresh", PlayerPrefs.GetInt ("CountRefresh") - 1);
			tx_Counterrefresh.text = "" + PlayerPrefs.GetInt ("CountRefresh");
			if (!play) {
				PlayerPrefs.SetInt("AchivWin",0);
			}
			Application.LoadLevel ("Scene_Game");
		}
		if (PlayerPrefs.GetInt ("CountRefresh") == 0) {
			Color c = gm.GetComponent<Image> ().color;
			c.a = 0.3f; 
			gm.GetComponent<Image> ().color = c;
		}
	}
	/// <summary>
	/// Resets both counters (2 refreshes, 5 previews) and reloads the game scene for whatever
	/// PicStart now holds.
	/// </summary>
	public void F_Refresh2(){
		GameObject.Find ("PicGame").GetComponent<PicLoad> ().So_Btn ();
		PlayerPrefs.SetInt ("CountRefresh", 2);
		PlayerPrefs.SetInt ("CountShow", 5);
		Application.LoadLevel ("Scene_Game");
	}
	
	/// <summary>
	/// Home mode: unless MciGame is "True", stage 1 always advances and later stages advance only
	/// while PicStart ≤ NumPuzzle. Example: NumPuzzle 6 and stage 7 reload stage 7. Stage 25
	/// returns home. Group mode: steps UpGroup from 1 to 5, taking each step's picture from
	/// GroupPic{next}; at 5 it returns home.
	/// </summary>
	public void F_NextLevel(){
		
		PlayerPrefs.SetInt ("CountRefresh", 2);
		PlayerPrefs.SetInt ("CountShow", 5);
		if (PlayerPrefs.GetString ("Game") == "Home") {
			if (PlayerPrefs.GetInt ("PicStart") < 25) {
				if (PlayerPrefs.GetString ("MciGame") == "True") {
					PlayerPrefs.SetInt ("PicStart", PlayerPrefs.GetInt ("PicStart") + 1);
				} else {
					if (PlayerPrefs.GetInt ("PicStart") == 1) {
						PlayerPrefs.SetInt ("PicStart", PlayerPrefs.GetInt ("PicStart") + 1);
					} else {
						if (PlayerPrefs.GetInt ("PicStart") <= PlayerPrefs.GetInt ("NumPuzzle")) {
							PlayerPrefs.SetInt ("PicStart", PlayerPrefs.GetInt ("PicStart") + 1);
						}
					}
				}
				F_Refresh2 ();
			} else {
				F_HomeMenu ();
			}
		}else if(PlayerPrefs.GetString("Game")=="Group"){
			if (PlayerPrefs.GetInt ("UpGroup") < 5) {
				PlayerPrefs.SetInt ("PicStart",PlayerPrefs.GetInt("GroupPic"+(PlayerPrefs.GetInt("UpGroup")+1)));
				PlayerPrefs.SetInt ("UpGroup",PlayerPrefs.GetInt("UpGroup")+1);
				F_Refresh2 ();
			} else {
				PlayerPrefs.SetInt ("UpGroup",5);
				Application.LoadLevel ("Scene_Home");
			}
		}
	}
	/// <summary>
	/// Escape closes the topmost layer first: the player panel, then the help panel, then the win
	/// panel (which goes home). Otherwise it leaves through F_LoadHome, which clears AchivWin.
	/// </summary>
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(PanelDataUser.active){
				Btn_ExitPanelDataUser();
			}else if(HelpPanel.active){
				Btn_ExitHelpPanel();
			}else if(PanelWin.active){
				F_HomeMenu();
			}else{
				F_LoadHome();
			}
		}
		
		if (bShift != 0) {
			if (bShift == 1) {
				// A shift ends when the first queued tile reaches its target exactly, which
				// MoveTowards guarantees once the remaining distance is within one step. Only then
				// are clicks reopened, the tutorial advanced and the board checked.
				if (listShift [0].transform.position.x == listShiftpos[0]) {
					
					for (int a = 0; a < listShift.Count; a++) {
						listShift [a].transform.position = new Vector3 (listShift [a].transform.position.x, listShift [a].transform.position.y, 0);
					}
					ejaze_click=true;
					bShift=0;
					if (PlayerPrefs.GetString ("HelpGame") == "true") {
						ShiftnumHelp ();
					}
					F_CheckWin();
				} else {
					// Not arrived yet: each tile steps toward its own target x, keeping its y and
					// forcing z to 0.
					for (int a = 0; a < listShift.Count; a++) {
						listShift [a].transform.position = Vector3.MoveTowards (listShift [a].transform.position, new Vector3 (listShiftpos[a], listShift [a].transform.position.y, 0), Time.deltaTime*speedMove);
					}
				}
			} else if (bShift == 2) {
				// The same completion check along y for column shifts.
				if (listShift [0].transform.position.y == listShiftpos[0]) {
					
					for (int a = 0; a < listShift.Count; a++) {
						listShift [a].transform.position = new Vector3 (listShift [a].transform.position.x, listShift [a].transform.position.y, 0);
					}
					ejaze_click=true;
					bShift=0;
					if (PlayerPrefs.GetString ("HelpGame") == "true") {
						ShiftnumHelp ();
					}

					F_CheckWin();
				} else {
					for (int a = 0; a < listShift.Count; a++) {
						listShift [a].transform.position = Vector3.MoveTowards (listShift [a].transform.position, new Vector3 (listShift [a].transform.position.x, listShiftpos[a], 0), Time.deltaTime*speedMove);
					}
				}
			}
		}
	}
	IEnumerator Ejaze(){
		yield return new WaitForSeconds (0.1f);
		ejaze_click = true;
	}
	
	/// <summary>
	/// The board is solved only if cells in row-major order read 0, 1, 2 and so on, so the hidden
	/// last tile must also be bottom-right. The first cell out of order returns without doing
	/// anything.
	/// </summary>
	void F_CheckWin(){
		int n = 0;
		if (PlayerPrefs.GetInt ("PicStart") < 24) {
			for (int i = 0; i < 4; i++) {
				for (int j = 0; j < 4; j++) {
					if (array_NumberPic [i, j] == n) {
						n++;
					}
					else{
						return;
					}
				}
			}
		} else if (PlayerPrefs.GetInt ("PicStart") == 24) {
			
			for (int i = 0; i < 5; i++) {
				for (int j = 0; j < 5; j++) {
					if (array_NumberPic [i, j] == n) {
						n++;
					}
					else{
						return;
					}
				}
			}
		} else if (PlayerPrefs.GetInt ("PicStart") == 25) {
			for (int i = 0; i < 6; i++) {
				for (int j = 0; j < 6; j++) {
					if (array_NumberPic [i, j] == n) {
						n++;
					}
					else{
						return;
					}
				}
			}
		}
		// Solved. Help, pause, preview and clicks are all shut off, and StopAllCoroutines halts
		// the clock and dial before the new coroutines below start.
		btnHelp.SetActive (false);
		
		clk_pause = false;
		clk_show=false;
		StopAllCoroutines ();
		ejaze_click = false;
		// The hidden last tile is placed at the bottom-right cell's coordinates and shown, then
		// faded in by alphaEndPic.
		if (PlayerPrefs.GetInt ("PicStart") < 24) {
			array_Pic [3, 3].transform.position = new Vector3 (2.0884f, -2.121f, 0);
			array_Pic [3, 3].SetActive (true);
		} else if (PlayerPrefs.GetInt ("PicStart") == 24) {
			
			array_Pic [4, 4].transform.position = new Vector3 (2.226f, -2.263f, 0);
			array_Pic [4, 4].SetActive (true);
		} else if (PlayerPrefs.GetInt ("PicStart") == 25) {
			array_Pic [5, 5].transform.position = new Vector3 (2.325f, -2.355f, 0);
			array_Pic [5, 5].SetActive (true);
		}
		// TimeGame also adds to alpha1 every second, so it is reset here to start the fade from
		// transparent.
		alpha1 = 0;
		StartCoroutine (alphaEndPic ());
		// Stats are recorded only outside the tutorial. CheckScore runs before CheckAchivment
		// because it takes one tick off time, and the achievement time limits use the corrected
		// value.
		if (PlayerPrefs.GetString ("HelpGame") == "false") {
			PlayerPrefs.SetString("updateuser","yes");
			PlayerPrefs.SetInt ("timer", PlayerPrefs.GetInt ("timer") + time);
			PlayerPrefs.SetInt ("counter", PlayerPrefs.GetInt ("counter") + 1);
			
			
			CheckScore ();
			CheckAchivment ();
			// Home wins add the same amount to Score, ScoreWeek and coins: 10 for stage 1, 15 for
			// stages 2–23, 20 for stage 24 and 30 for stage 25.
			if (PlayerPrefs.GetString ("Game") == "Home") {
				if (PlayerPrefs.GetInt ("PicStart") == 1) {
					PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score") + 10);
					PlayerPrefs.SetInt("ScoreWeek",PlayerPrefs.GetInt("ScoreWeek")+10);
					AddCoin(10);
				} 
				if(PlayerPrefs.GetInt("PicStart")>1&&PlayerPrefs.GetInt("PicStart")<24){
					PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score") + 15);
					PlayerPrefs.SetInt("ScoreWeek",PlayerPrefs.GetInt("ScoreWeek")+15);
					AddCoin(15);
				}else if(PlayerPrefs.GetInt("PicStart")==24){
					PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score") + 20);
					PlayerPrefs.SetInt("ScoreWeek",PlayerPrefs.GetInt("ScoreWeek")+20);
					AddCoin(20);
				}else if(PlayerPrefs.GetInt("PicStart")==25){
					PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score") + 30);
					PlayerPrefs.SetInt("ScoreWeek",PlayerPrefs.GetInt("ScoreWeek")+30);
					AddCoin(30);
				}
				CheckNumPuzzle();
			}else if(PlayerPrefs.GetString("Game")=="Group"){
				CheckScoreGroup();
			}
		}else{
			ShowAc ();
		}
		// Reached only on a solved board. The server is asked for its best score for this picture
		// after the local record update, so that best includes this run.
		GameObject.Find ("Server").GetComponent<Sc_Server> ().GetScoreAsServerBestUSer (PlayerPrefs.GetInt ("PicStart"));

		
		
		// The win panel opens 1.5 s later, after the last tile's fade has finished.
		StartCoroutine (Win ());
		
	}
	/// <summary>
	/// Adds n to the AddCoin and AllCoin totals at once. CountCoin itself is raised step by step by
	/// Ie_AddCoin toward its current value plus n.
	/// </summary>
	void AddCoin(int n){
		GameObject.Find ("PicGame").GetComponent<PicLoad> ().So_Coin ();
		PlayerPrefs.SetInt("AddCoin",PlayerPrefs.GetInt("AddCoin")+n);
		PlayerPrefs.SetInt("AllCoin",PlayerPrefs.GetInt("AllCoin")+n);
		StartCoroutine(Ie_AddCoin(PlayerPrefs.GetInt ("CountCoin") + n));
	}
	/// <summary>
	/// Adds 5 coins every 0.05 s until the target is reached. Example: CountCoin 100 and n=15 show
	/// 105, 110 and 115, then stop. Every amount passed in is a multiple of 5, so the count lands
	/// on the target exactly.
	/// </summary>
	IEnumerator Ie_AddCoin(int m){
		yield return new WaitForSeconds (0.05f);
		PlayerPrefs.SetInt ("CountCoin", PlayerPrefs.GetInt ("CountCoin") + 5);
		txCoin.text = PlayerPrefs.GetInt ("CountCoin").ToString ();
		if (PlayerPrefs.GetInt ("CountCoin") < m) {
			StartCoroutine (Ie_AddCoin (m));
		}
	}
	/// <summary>
	/// Raises NumPuzzle by one when the stage just won equals NumPuzzle+2, for any stage but 25.
	/// Example: NumPuzzle 3 and a win on stage 5 give 4.
	/// </summary>
	void CheckNumPuzzle(){
		
		if(PlayerPrefs.GetInt("PicStart")!=25&&PlayerPrefs.GetInt ("PicStart") == PlayerPrefs.GetInt ("NumPuzzle") + 2){
			PlayerPrefs.SetInt ("NumPuzzle", PlayerPrefs.GetInt ("NumPuzzle") + 1);
		}	
	}
	/// <summary>
	/// Marks the picture as won and counts the win. It also counts fast or efficient wins: under 65
	/// moves adds to AchivCount2, under 35 s adds to AchivCount3, and under 20 s adds to
	/// AchivCount4. A 15 s win therefore raises both time counters.
	/// </summary>
	void CheckAchivment(){
		PlayerPrefs.SetInt ("AchivPic"+PlayerPrefs.GetInt("PicStart"),1);
		PlayerPrefs.SetInt ("AchivCount1", PlayerPrefs.GetInt ("AchivCount1") + 1);
		PlayerPrefs.SetInt("AchivWin",PlayerPrefs.GetInt("AchivWin")+1);
		if (move < 65) {
			PlayerPrefs.SetInt ("AchivCount2", PlayerPrefs.GetInt ("AchivCount2") + 1);
		}
		if (time < 35) {
			PlayerPrefs.SetInt ("AchivCount3", PlayerPrefs.GetInt ("AchivCount3") + 1);
		}
		if (time < 20) {
			PlayerPrefs.SetInt ("AchivCount4", PlayerPrefs.GetInt ("AchivCount4") + 1);
		}
		ShowAc ();
	}
	/// <summary>
	/// Badge 0 shows the highest time or move tier reached, with AchivCount2 checked before
	/// AchivCount4 and then AchivCount3. Each needs 5.
	/// </summary>
	void ShowAc(){
		if(PlayerPrefs.GetInt("AchivCount2")>=5){
			Achivment[0].GetComponent<Image>().sprite=GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[2];
		}else if(PlayerPrefs.GetInt("AchivCount4")>=5){
			Achivment[0].GetComponent<Image>().sprite=GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[1];
		}else if(PlayerPrefs.GetInt("AchivCount3")>=5){
			Achivment[0].GetComponent<Image>().sprite=GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[0];
		}
		
		int n = 0;
		for (int i = 0; i < 15; i++) {
			if (PlayerPrefs.GetInt ("AchivPic" + (i + 1)) == 1) {
				n++;
			}
		}
		// AchivWin1–3 are set once AchivWin reaches 5, 10 and 20. They are never cleared here, so
		// they keep badge 1 even after AchivWin is reset.
		if(PlayerPrefs.GetInt("AchivWin")>=5){
			PlayerPrefs.SetInt("AchivWin1",1);
		}
		if(PlayerPrefs.GetInt("AchivWin")>=10){
			PlayerPrefs.SetInt("AchivWin2",1);
		}
		if(PlayerPrefs.GetInt("AchivWin")>=20){
			PlayerPrefs.SetInt("AchivWin3",1);
		}
		if(PlayerPrefs.GetInt("AchivWin3")==1){
			Achivment[1].GetComponent<Image>().sprite=GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[2];
		}else if(PlayerPrefs.GetInt("AchivWin2")==1){
			Achivment[1].GetComponent<Image>().sprite=GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[1];
		}else if(PlayerPrefs.GetInt("AchivWin1")==1){
			Achivment[1].GetComponent<Image>().sprite=GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[0];
		}
		
		// Badge 2 follows the total win count AchivCount1, with tiers at 50, 100 and 200.
		if(PlayerPrefs.GetInt("AchivCount1")>=200){
			Achivment[2].GetComponent<Image>().sprite=GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[2];
		}else if(PlayerPrefs.GetInt("AchivCount1")>=100){
			Achivment[2].GetComponent<Image>().sprite=GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[1];
		}else if(PlayerPrefs.GetInt("AchivCount1")>=50){
			Achivment[2].GetComponent<Image>().sprite=GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[0];
		}
		
	}
	/// <summary>
	/// Plays the win sound and fills the win panel 1.5 s after F_CheckWin starts this coroutine.
	/// </summary>
	IEnumerator Win (){
		yield return new WaitForSeconds(1.5f);
		
		GameObject.Find ("PicGame").GetComponent<PicLoad> ().So_Win ();
		ShowWin();
		
	}
	/// <summary>
	/// Group records per stage: a lower time wins, and an equal time wins only with fewer moves. A
	/// stored 0 means no record yet. CheckScore has already taken off TimeGame's extra tick.
	/// </summary>
	void CheckScoreGroup(){
		int n = PlayerPrefs.GetInt ("UpGroup");
		if (PlayerPrefs.GetInt ("ScoreGroup"+n) == 0) {
			PlayerPrefs.SetInt("ScoreGroup"+n, time);
			PlayerPrefs.SetInt("MoveGroup"+n, move);
			ShowBest();
			// The record is flagged with UpdateGroup{n} before UpdateRecord(n) is called on the
			// GroupServer object.
			PlayerPrefs.SetString("UpdateGroup"+n,"yes");
			GameObject.Find("GroupServer").GetComponent<Sc_GroupServer>().UpdateRecord(n);
		}else if (time <=  PlayerPrefs.GetInt ("ScoreGroup"+n)) {
			if (time == PlayerPrefs.GetInt ("ScoreGroup"+n)) {
				if (move < PlayerPrefs.GetInt ("MoveGroup"+n)) {
					PlayerPrefs.SetInt("ScoreGroup"+n, time);
					PlayerPrefs.SetInt("MoveGroup"+n, move);
					ShowBest();
					PlayerPrefs.SetString("UpdateGroup"+n,"yes");
					GameObject.Find("GroupServer").GetComponent<Sc_GroupServer>().UpdateRecord(n);
				}
			}else{
				PlayerPrefs.SetInt("ScoreGroup"+n, time);
				PlayerPrefs.SetInt("MoveGroup"+n, move);
				ShowBest();
				PlayerPrefs.SetString("UpdateGroup"+n,"yes");
				GameObject.Find("GroupServer").GetComponent<Sc_GroupServer>().UpdateRecord(n);
			}
		}
	}
	/// <summary>
	/// Shows this run's clock and moves next to the picture's best local record (slot 1). It also
	/// shows the values stored under the ScoreGPic and MoveGPic keys for this picture.
	/// </summary>
	void ShowWin(){
		PanelWin.SetActive (true);
		AnimationManage.GetComponent<Sc_ManagerAnimation> ().StartAnim ();
		character.GetComponent<Image> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Character [PlayerPrefs.GetInt ("Character")];
		txwtime.text = txTime.text;
		txwmove.text = move + "";
		txLtime.text= convertinttoTime(""+PlayerPrefs.GetInt("Score1Pic"+PlayerPrefs.GetInt("PicStart")));
		txLmove.text=""+ PlayerPrefs.GetInt("Move1Pic"+PlayerPrefs.GetInt("PicStart"));
		txGtime.text= convertinttoTime(""+PlayerPrefs.GetInt("ScoreGPic"+PlayerPrefs.GetInt("PicStart")));
		txGmove.text=""+ PlayerPrefs.GetInt("MoveGPic"+PlayerPrefs.GetInt("PicStart"));
		
		
	}
	/// <summary>
	/// Formats a count of seconds as mm:ss. Examples: 0 gives "00:00", 7 gives "00:07", 125 gives
	/// "02:05" and 700 gives "11:40". At 100 minutes or more the minute part simply grows wider.
	/// </summary>
	string convertinttoTime(string s){
		
		int n = int.Parse (s);
		string s1 ="";
		if (n == 0) {
			s1 = "00:00";
			
		} else if (n < 10) {
			s1 = "00:0" + n;
		} else if (n < 60) {
			s1 = "00:" + n;
		} else if (n > 59) {
			int m = n / 60;
			int d = n % 60;
			if (m < 10) {
				s1 = "0" + m + ":";
				if (d < 10) {
					s1 = s1 + "0" + d;
				} else {
					s1 = s1 + d;
				}
			} else {
				s1 = m + ":";
				if (d < 10) {
					s1 = s1 + "0" + d;
				} else {
					s1 = s1 + d;
				}
			}
			
		}
		return s1;
	}
/// <summary>
/// Keeps one weekly record per picture with the same rule as CheckScoreGroup: a stored 0 means
/// empty, a lower time wins, and an equal time wins only with fewer moves. Example: stored 40 s and
/// 30 moves, run of 40 s and 28 moves → replaced. A replacement marks Update{PicStart} as "yes".
/// </summary>
void CheckscoreWeek(){
if (PlayerPrefs.GetInt ("ScoreWeek" + PlayerPrefs.GetInt ("PicStart")) == 0) {
PlayerPrefs.SetInt ("ScoreWeek" + PlayerPrefs.GetInt ("PicStart"), time);
PlayerPrefs.SetInt ("MoveWeek" + PlayerPrefs.GetInt ("PicStart"), move);
PlayerPrefs.SetString ("Update"+PlayerPrefs.GetInt("PicStart"),"yes");
} else if (time <= PlayerPrefs.GetInt ("ScoreWeek" + PlayerPrefs.GetInt ("PicStart"))) {
if (time == PlayerPrefs.GetInt ("ScoreWeek" + PlayerPrefs.GetInt ("PicStart"))) {
if (move < PlayerPrefs.GetInt ("MoveWeek" + PlayerPrefs.GetInt ("PicStart"))) {
PlayerPrefs.SetInt ("ScoreWeek" + PlayerPrefs.GetInt ("PicStart"), time);
PlayerPrefs.SetInt ("MoveWeek" + PlayerPrefs.GetInt ("PicStart"), move);
PlayerPrefs.SetString ("Update"+PlayerPrefs.GetInt("PicStart"),"yes");
}
} else {
PlayerPrefs.SetInt ("ScoreWeek" + PlayerPrefs.GetInt (	"PicStart"), time);
PlayerPrefs.SetInt ("MoveWeek" + PlayerPrefs.GetInt ("PicStart"), move);
PlayerPrefs.SetString ("Update"+PlayerPrefs.GetInt("PicStart"),"yes");
}
}
}
/// <summary>
/// Monthly record per picture, kept with the same rule as the weekly one.
/// </summary>
void CheckscoreMonth(){
if (PlayerPrefs.GetInt ("ScoreMonth" + PlayerPrefs.GetInt ("PicStart")) == 0) {
PlayerPrefs.SetInt ("ScoreMonth" + PlayerPrefs.GetInt ("PicStart"), time);
PlayerPrefs.SetInt ("MoveMonth" + PlayerPrefs.GetInt ("PicStart"), move);
PlayerPrefs.SetString ("Update"+PlayerPrefs.GetInt("PicStart"),"yes");
} else if (time <= PlayerPrefs.GetInt ("ScoreMonth" + PlayerPrefs.GetInt ("PicStart"))) {
if (time == PlayerPrefs.GetInt ("ScoreMonth" + PlayerPrefs.GetInt ("PicStart"))) {
if (move < PlayerPrefs.GetInt ("MoveMonth" + PlayerPrefs.GetInt ("PicStart"))) {
PlayerPrefs.SetInt ("ScoreMonth" + PlayerPrefs.GetInt ("PicStart"), time);
PlayerPrefs.SetInt ("MoveMonth" + PlayerPrefs.GetInt ("PicStart"), move);
PlayerPrefs.SetString ("Update"+PlayerPrefs.GetInt("PicStart"),"yes");
}
} else {
PlayerPrefs.SetInt ("ScoreMonth" + PlayerPrefs.GetInt (	"PicStart"), time);
PlayerPrefs.SetInt ("MoveMonth" + PlayerPrefs.GetInt ("PicStart"), move);
PlayerPrefs.SetString ("Update"+PlayerPrefs.GetInt("PicStart"),"yes");
}
}
}
	
	
	/// <summary>
	/// Inserts the run into the picture's ranked list Score{i}Pic{n} and Move{i}Pic{n} at the first
	/// slot that is empty or worse. Example: slots 40 and 55 with a 50 s run give i=2, so
	/// ShiftScore moves slots 2–9 down one and slot 2 becomes 50. Only a slot-1 insert flags a new
	/// record, refreshes the best display and sends the score to the server.
	/// </summary>
	void CheckScore(){
		
		
		bool b = false;
		// TimeGame has already counted one tick past the last displayed second, so the stored time
		// matches the clock the player saw.
		time=time-1;
		string StartPic="";
		StartPic = "Pic" + PlayerPrefs.GetInt ("PicStart");
		CheckscoreWeek ();
		CheckscoreMonth ();
		for (int i = 1; i <= Count_Pic; i++) {
			// An empty slot is taken before any comparison. A lower time wins a slot, and an equal
			// time wins it only with fewer moves. The flag b stops the scan after the first
			// insert.
			if (PlayerPrefs.GetInt ("Score" + i + StartPic) == 0 && !b) {
				ShiftScore (i,StartPic);
				PlayerPrefs.SetInt ("Score" + i + StartPic, time);
				PlayerPrefs.SetInt ("Move" + i + StartPic, move);
				b = true;
				if (i == 1) {
					AnimationManage.GetComponent<Sc_ManagerAnimation> ().bNewRecord = true;
					ShowBest ();
					PlayerPrefs.SetString ("Update"+PlayerPrefs.GetInt("PicStart"),"yes");
					GameObject.Find ("Server").GetComponent<Sc_Server> ().UpdeateToServer (PlayerPrefs.GetInt ("PicStart"));
				}
			} else if (time <= PlayerPrefs.GetInt ("Score" + i + StartPic)&&!b) {
				if (time == PlayerPrefs.GetInt ("Score" + i +StartPic)) {
					if (move < PlayerPrefs.GetInt ("Move" + i + StartPic)) {
						ShiftScore (i,StartPic);
						
						
						PlayerPrefs.SetInt ("Score" + i + StartPic, time);
						PlayerPrefs.SetInt ("Move" + i + StartPic, move);
						
						b = true;
						if (i==1) {
							AnimationManage.GetComponent<Sc_ManagerAnimation> ().bNewRecord = true;
							ShowBest ();
							PlayerPrefs.SetString ("Update"+PlayerPrefs.GetInt("PicStart"),"yes");
							GameObject.Find ("Server").GetComponent<Sc_Server> ().UpdeateToServer (PlayerPrefs.GetInt ("PicStart"));
						}
					}
				} else {
					ShiftScore (i,StartPic);
					
					PlayerPrefs.SetInt ("Score" + i + StartPic, time);
					PlayerPrefs.SetInt ("Move" + i + StartPic, move);
					
					b = true;
					if (i == 1) {
						AnimationManage.GetComponent<Sc_ManagerAnimation> ().bNewRecord = true; 
						ShowBest ();
						PlayerPrefs.SetString ("Update"+PlayerPrefs.GetInt("PicStart"),"yes");
						GameObject.Find ("Server").GetComponent<Sc_Server> ().UpdeateToServer (PlayerPrefs.GetInt ("PicStart"));
					}
				}
			}
			if (b) {
				return;
			}
		}
		for (int i = 1; i < 16; i++) {
			if(PlayerPrefs.GetString ("Update"+PlayerPrefs.GetInt("PicStart"))=="yes"){
				GameObject.Find ("Server").GetComponent<Sc_Server> ().UpdeateToServer (PlayerPrefs.GetInt ("PicStart"));
			}
		}
	}
	void PrintScore(string p){
		
		for (int i = 1; i <= 10; i++) {
			string s1 = "Score" + i + p;
			
			s1 = "Move" + i + p;
		}
		
		
		
	}
	
	/// <summary>
	/// Moves slots n through 9 down to n+1 through 10, copying score, time string and moves. The
	/// loop runs from 9 downward, so each value is read before it is overwritten; the old slot 10
	/// is lost.
	/// </summary>
	void ShiftScore(int n,string pic){
		string s;
		int m;
		for (int i = 9; i >= n; i--) {
			m = i + 1;
			s = "Score" + i+pic;
			PlayerPrefs.SetInt ("Score" + m +pic, PlayerPrefs.GetInt (s));
			
			
			s = "Time" + i+pic;
			PlayerPrefs.SetString ("Time" + m +pic, PlayerPrefs.GetString (s));
			
			s = "Move" + i+pic;
			PlayerPrefs.SetInt ("Move" + m +pic, PlayerPrefs.GetInt (s));
			
			
		}
	}
	IEnumerator alphaWin(){
		yield return new WaitForSeconds (0.001f);
		
		alpha = alpha + 0.008f;
		myColor = txWin.GetComponent<Text>().color;
		myColor.a=alpha;
		txWin.GetComponent<Text>().color=myColor;
		txWin.GetComponent<Text>().gameObject.GetComponentInChildren<Text>().color=myColor;
		if (alpha <= 1) {
			
			StartCoroutine (alphaWin ());
			
		}
	}
	float alpha = 0, alpha1 = 0;
	Color myColor,myColor1;
	/// <summary>
	/// Every 0.01 s, raises the last tile's alpha by 0.02 and pins the tile to the bottom-right
	/// cell. It stops once alpha passes 1, after about fifty steps.
	/// </summary>
	IEnumerator alphaEndPic(){
		yield return new WaitForSeconds (0.01f);
		
		alpha1 = alpha1 + 0.02f;
		if (PlayerPrefs.GetInt ("PicStart") < 24) {
			array_Pic [3, 3].transform.position = new Vector3 (2.0884f, -2.121f, 0);
			myColor1 = array_Pic [3, 3].GetComponent<SpriteRenderer> ().color;
			myColor1.a = alpha1;
			array_Pic [3, 3].GetComponent<SpriteRenderer> ().color = myColor1;
		} else if (PlayerPrefs.GetInt ("PicStart") == 24) {
			array_Pic [4, 4].transform.position = new Vector3 (2.226f, -2.263f, 0);
			myColor1 = array_Pic [4, 4].GetComponent<SpriteRenderer> ().color;
			myColor1.a = alpha1;
			array_Pic [4, 4].GetComponent<SpriteRenderer> ().color = myColor1;
		} else if (PlayerPrefs.GetInt ("PicStart") == 25) {
			array_Pic [5, 5].transform.position = new Vector3 (2.325f, -2.355f, 0);
			myColor1 = array_Pic [5, 5].GetComponent<SpriteRenderer> ().color;
			myColor1.a = alpha1;
			array_Pic [5, 5].GetComponent<SpriteRenderer> ().color = myColor1;
		}
		if (alpha1 <= 1) {
			
			StartCoroutine (alphaEndPic ());
			
		}
	}
	/// <summary>
	/// Counts one tick, shows the clock, waits a second and then restarts itself. time is
	/// incremented before the display and timed after it, so the first tick shows "00:00" with
	/// time=1. After "00:59", timed is 60, and the next tick shows "01:00" and restarts the
	/// seconds.
	/// </summary>
	IEnumerator TimeGame(){
		time = time + 1;
		string temp = "";
		if (times < 10) {
			temp = "0" + times;
		} else {
			temp = "" + times;
		}
		if (timed < 10) {
			temp = temp + ":0" + timed;
		} else if (timed < 60) {
			temp = temp + ":" + timed;
		} else {
			times = times + 1;
			if (times < 10) {
				temp = "0" + times + ":00";
			} else {
				temp = times + ":00";
			}
			timed = 0;
			
		}
		timed++;
		
		txTime.text = temp;
		alpha1 = alpha1 + 0.02f;
		
		yield return new WaitForSeconds(1f);
		StartCoroutine (TimeGame());
		
		
	
	}
	/// <summary>
	/// Spends one preview and lays out the finished picture. Tiles in array_PicShow (solved order)
	/// go to their home cells, and the hidden tile is shown. Clicks stay blocked until
	/// F_ShowPicBack. array_Pic and array_NumberPic are not changed, so the scramble can be
	/// restored.
	/// </summary>
	public void F_ShowPic(GameObject gm){
		if (PlayerPrefs.GetInt ("CountShow") != 0&&clk_show) {
			GameObject.Find ("PicGame").GetComponent<PicLoad> ().So_Btn ();
			PlayerPrefs.SetInt ("CountShow", PlayerPrefs.GetInt ("CountShow") - 1);
			if (PlayerPrefs.GetInt ("CountShow") == 0) {
				Color c= gm.GetComponent<Image>().color;
				c.a=0.3f;
				gm.GetComponent<Image>().color=c;
				
				
			}
			tx_CounterShow.text=""+PlayerPrefs.GetInt ("CountShow");
			ejaze_click = false;
			int k = 0;
			if (PlayerPrefs.GetInt ("PicStart") < 24) {
				for (int i = 0; i < 4; i++) {
					for (int j = 0; j < 4; j++) {
						vpic [i, j] = F_Temp (array_NumberPic [i, j]);
						array_PicShow [i, j].transform.position = F_Temp (k);
						k++;
					}
				}
				array_PicShow [3, 3].SetActive (true);
			} else if (PlayerPrefs.GetInt ("PicStart") == 24) {
				for (int i = 0; i < 5; i++) {
					for (int j = 0; j < 5; j++) {
						vpic [i, j] = F_Temp5 (array_NumberPic [i, j]);
						array_PicShow [i, j].transform.position = F_Temp5 (k);
						k++;
					}
				}
				array_PicShow [4, 4].SetActive (true);
			}else if (PlayerPrefs.GetInt ("PicStart") == 25) {
				for (int i = 0; i < 6; i++) {
					for (int j = 0; j < 6; j++) {
						vpic [i, j] = F_Temp6 (array_NumberPic [i, j]);
						array_PicShow [i, j].transform.position = F_Temp6 (k);
						k++;
					}
				}
				array_PicShow [5, 5].SetActive (true);
			}
		}
	}
	/// <summary>
	/// Ends a preview: each tile in array_Pic returns to its own cell's position, the hidden tile
	/// is hidden again and clicks reopen. This does nothing after a win, because clk_show is
	/// cleared then.
	/// </summary>
	public void F_ShowPicBack(){
		if (clk_show) {
			ejaze_click=true;
			Vector3 temp;
			int i=0,j=0,k=0;
			if(PlayerPrefs.GetInt("PicStart")<24){
				for(int a=0;a<16;a++){
					
					if (a > 3) {
						i = a / 4;
						j= a - (i * 4);
					}else{
						i = 0;
						j=a;
					}
					if (array_NumberPic [i, j] > 3) {
						k = array_NumberPic [i, j] / 4;
					}else{
						k = 0;
					}
					temp=F_Temp(a);
					array_Pic [i, j].transform.position=temp;
					
				
					
				}
				array_PicShow [3, 3].SetActive (false);
			}else if(PlayerPrefs.GetInt("PicStart")==24){
				for(int a=0;a<25;a++){
					
					if (a > 4) {
						i = a / 5;
						j= a - (i * 5);
					}else{
						i = 0;
						j=a;
					}
					
					if (array_NumberPic [i, j] > 4) {
						k = array_NumberPic [i, j] / 5;
					}else{
						k = 0;
					}
					temp=F_Temp5(a);
					array_Pic [i,j].transform.position=temp;
					
				}
				array_PicShow [4, 4].SetActive (false);
			}else if(PlayerPrefs.GetInt("PicStart")==25){
				for(int a=0;a<36;a++){
					
					if (a > 5) {
						i = a / 6;
						j= a - (i * 6);
					}else{
						i = 0;
						j=a;
					}
					if (array_NumberPic [i, j] > 5) {
						k = array_NumberPic [i, j] / 6;
					}else{
						k = 0;
					}
					temp=F_Temp6(a);
					array_Pic [i, j].transform.position=temp;
					
				}
				array_PicShow [5, 5].SetActive (false);
			}
		}
	}
	/// <summary>
	/// Opening the help panel hides the coin display and blocks tile clicks until
	/// Btn_ExitHelpPanel.
	/// </summary>
	public void Btn_ShowHelpPanel(string str){
		Coin.SetActive (false);
		ejaze_click = false;
		HelpPanel.SetActive (true);
		HelpPanel.transform.GetChild (2).GetComponent<Image> ().sprite = GameObject.Find ("PicGame").GetComponent<PicLoad> ().Character [PlayerPrefs.GetInt ("Character")];
	}
	public void Btn_ExitHelpPanel(){
		Coin.SetActive (true);
		ejaze_click = true;
		HelpPanel.SetActive (false);
	}
	/// <summary>
	/// Builds the 74-step tutorial script for the fixed layout from F_Rnd_PicHelp. Each lmoveHelp
	/// entry is the 1-based number of the tile to click, and lmoveHelpP holds the text shown for
	/// the same step.
	/// </summary>
	void addListHelp(){
		lmoveHelp = new List<int> ();
		lmoveHelpP = new List<string> ();
		lmoveHelp.Add (6);
		lmoveHelpP.Add ("۶");
		
		lmoveHelp.Add (2);
		lmoveHelpP.Add ("۲");
		
		lmoveHelp.Add (4);
		lmoveHelpP.Add ("۴");
		
		lmoveHelp.Add (1);
		lmoveHelpP.Add ("۱");
		
		lmoveHelp.Add (2);
		lmoveHelpP.Add ("۲");
		
		lmoveHelp.Add (4);
		lmoveHelpP.Add ("۴");
		
		lmoveHelp.Add (1);
		lmoveHelpP.Add ("۱");
		
		lmoveHelp.Add (2);
		lmoveHelpP.Add ("۲");
		
		lmoveHelp.Add (4);
		lmoveHelpP.Add ("۴");
		
		lmoveHelp.Add (7);
		lmoveHelpP.Add ("۷");
		
		lmoveHelp.Add (9);
		lmoveHelpP.Add ("۹");
		
		lmoveHelp.Add (5);
		lmoveHelpP.Add ("۵");
		
		lmoveHelp.Add (4);
		lmoveHelpP.Add ("۴");
		
		lmoveHelp.Add (9);
		lmoveHelpP.Add ("۹");
		
		lmoveHelp.Add (15);
		lmoveHelpP.Add ("۵۱");
		
		lmoveHelp.Add (3);
		lmoveHelpP.Add ("۳");
		
		lmoveHelp.Add (8);
		lmoveHelpP.Add ("۸");
		
		lmoveHelp.Add (4);
		lmoveHelpP.Add ("۴");
		
		lmoveHelp.Add (3);
		lmoveHelpP.Add ("۳");
		
		lmoveHelp.Add (8);
		lmoveHelpP.Add ("۸");
		
		lmoveHelp.Add (4);
		lmoveHelpP.Add ("۴");
		
		lmoveHelp.Add (3);
		lmoveHelpP.Add ("۳");
		
		lmoveHelp.Add (9);
		lmoveHelpP.Add ("۹");
		
		lmoveHelp.Add (5);
		lmoveHelpP.Add ("۵");
		
		lmoveHelp.Add (10);
		lmoveHelpP.Add ("۰۱");
		
		lmoveHelp.Add (7);
		lmoveHelpP.Add ("۷");
		
		lmoveHelp.Add (5);
		lmoveHelpP.Add ("۵");
		
		lmoveHelp.Add (6);
		lmoveHelpP.Add ("۶");
		
		lmoveHelp.Add (13);
		lmoveHelpP.Add ("۳۱");
		
		lmoveHelp.Add (9);
		lmoveHelpP.Add ("۹");
		
		lmoveHelp.Add (10);
		lmoveHelpP.Add ("۰۱");
		
		lmoveHelp.Add (6);
		lmoveHelpP.Add ("۶");
		
		lmoveHelp.Add (9);
		lmoveHelpP.Add ("۹");
		
		lmoveHelp.Add (10);
		lmoveHelpP.Add ("۰۱");
		
		lmoveHelp.Add (8);
		lmoveHelpP.Add ("۸");
		
		lmoveHelp.Add (12);
		lmoveHelpP.Add ("۲۱");
		
		lmoveHelp.Add (7);
		lmoveHelpP.Add ("۷");
		
		lmoveHelp.Add (14);
		lmoveHelpP.Add ("۴۱");
		
		lmoveHelp.Add (15);
		lmoveHelpP.Add ("۵۱");
		
		lmoveHelp.Add (9);
		lmoveHelpP.Add ("۹");
		
		lmoveHelp.Add (7);
		lmoveHelpP.Add ("۷");
		
		lmoveHelp.Add (15);
		lmoveHelpP.Add ("۵۱");
		
		lmoveHelp.Add (11);
		lmoveHelpP.Add ("۱۱");
		
		lmoveHelp.Add (12);
		lmoveHelpP.Add ("۲۱");
		
		lmoveHelp.Add (8);
		lmoveHelpP.Add ("۸");
		
		lmoveHelp.Add (7);
		lmoveHelpP.Add ("۷");
		
		lmoveHelp.Add (15);
		lmoveHelpP.Add ("۵۱");
		
		lmoveHelp.Add (9);
		lmoveHelpP.Add ("۹");
		
		lmoveHelp.Add (13);
		lmoveHelpP.Add ("۳۱");
		
		lmoveHelp.Add (14);
		lmoveHelpP.Add ("۴۱");
		
		lmoveHelp.Add (15);
		lmoveHelpP.Add ("۵۱");
		
		lmoveHelp.Add (11);
		lmoveHelpP.Add ("۱۱");
		
		lmoveHelp.Add (14);
		lmoveHelpP.Add ("۴۱");
		
		lmoveHelp.Add (9);
		lmoveHelpP.Add ("۹");
		
		lmoveHelp.Add (15);
		lmoveHelpP.Add ("۵۱");
		
		lmoveHelp.Add (14);
		lmoveHelpP.Add ("۴۱");
		
		lmoveHelp.Add (13);
		lmoveHelpP.Add ("۳۱");
		
		lmoveHelp.Add (11);
		lmoveHelpP.Add ("۱۱");
		
		lmoveHelp.Add (15);
		lmoveHelpP.Add ("۵۱");
		
		lmoveHelp.Add (9);
		lmoveHelpP.Add ("۹");
		
		lmoveHelp.Add (13);
		lmoveHelpP.Add ("۳۱");
		
		lmoveHelp.Add (10);
		lmoveHelpP.Add ("۰۱");
		
		lmoveHelp.Add (12);
		lmoveHelpP.Add ("۲۱");
		
		lmoveHelp.Add (15);
		lmoveHelpP.Add ("۵۱");
		
		lmoveHelp.Add (11);
		lmoveHelpP.Add ("۱۱");
		
		lmoveHelp.Add (12);
		lmoveHelpP.Add ("۲۱");
		
		lmoveHelp.Add (14);
		lmoveHelpP.Add ("۴۱");
		
		lmoveHelp.Add (15);
		lmoveHelpP.Add ("۵۱");
		
		lmoveHelp.Add (12);
		lmoveHelpP.Add ("۲۱");
		
		lmoveHelp.Add (14);
		lmoveHelpP.Add ("۴۱");
		
		lmoveHelp.Add (15);
		lmoveHelpP.Add ("۵۱");
		
		lmoveHelp.Add (11);
		lmoveHelpP.Add ("۱۱");
		
		lmoveHelp.Add (10);
		lmoveHelpP.Add ("۰۱");
		
		lmoveHelp.Add (15);
		lmoveHelpP.Add ("۵۱");
	}
	/// <summary>
	/// Advances the tutorial after each landed shift and moves the hand to the next tile. At fixed
	/// step counts (7, 8, 18, 22, 27, 32, 35, 46, 61 and 73) it restores full colour to the tiles
	/// with the listed Pic1 sprites, undoing the dimming from Start one group at a time.
	/// </summary>
	void ShiftnumHelp(){
		counterhelp = counterhelp + 1;
		lmoveHelp.RemoveAt (0);
		lmoveHelpP.RemoveAt (0);
		ShownumHelp ();
		if (counterhelp == 7) {
			Color c;
			c.a = 1;
			c.r = 1;
			c.b = 1;
			c.g = 1;
			
			for (int a = 0; a < 4; a++) {
				for (int b = 0; b < 4; b++) {
					if (array_Pic [a, b].GetComponent<SpriteRenderer> ().sprite == GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic1 [1]) {
						array_Pic [a, b].GetComponent<SpriteRenderer> ().color = c;
					}
				}
			}
		} else if (counterhelp == 8) {
			Color c;
			c.a = 1;
			c.r = 1;
			c.b = 1;
			c.g = 1;
			for (int a = 0; a < 4; a++) {
				for (int b = 0; b < 4; b++) {
					if (array_Pic [a, b].GetComponent<SpriteRenderer> ().sprite == GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic1 [3]) {
						array_Pic [a, b].GetComponent<SpriteRenderer> ().color = c;
					}
				}
			}
		} else if (counterhelp == 18) {
			Color c;
			c.a = 1;
			c.r = 1;
			c.b = 1;
			c.g = 1;
			for (int a = 0; a < 4; a++) {
				for (int b = 0; b < 4; b++) {
					if (array_Pic [a, b].GetComponent<SpriteRenderer> ().sprite == GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic1 [2]) {
						array_Pic [a, b].GetComponent<SpriteRenderer> ().color = c;
					}
				}
			}
		} else if (counterhelp == 22) {
			Color c;
			c.a = 1;
			c.r = 1;
			c.b = 1;
			c.g = 1;
			for (int a = 0; a < 4; a++) {
				for (int b = 0; b < 4; b++) {
					if (array_Pic [a, b].GetComponent<SpriteRenderer> ().sprite == GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic1 [4]) {
						array_Pic [a, b].GetComponent<SpriteRenderer> ().color = c;
					}
				}
			}
		} else if (counterhelp == 27) {
			Color c;
			c.a = 1;
			c.r = 1;
			c.b = 1;
			c.g = 1;
			for (int a = 0; a < 4; a++) {
				for (int b = 0; b < 4; b++) {
					if (array_Pic [a, b].GetComponent<SpriteRenderer> ().sprite == GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic1 [5]) {
						array_Pic [a, b].GetComponent<SpriteRenderer> ().color = c;
					}
				}
			}
		} else if (counterhelp == 32) {
			Color c;
			c.a = 1;
			c.r = 1;
			c.b = 1;
			c.g = 1;
			for (int a = 0; a < 4; a++) {
				for (int b = 0; b < 4; b++) {
					if (array_Pic [a, b].GetComponent<SpriteRenderer> ().sprite == GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic1 [7]) {
						array_Pic [a, b].GetComponent<SpriteRenderer> ().color = c;
					}
				}
			}
		} else if (counterhelp == 35) {
			Color c;
			c.a = 1;
			c.r = 1;
			c.b = 1;
			c.g = 1;
			for (int a = 0; a < 4; a++) {
				for (int b = 0; b < 4; b++) {
					if (array_Pic [a, b].GetComponent<SpriteRenderer> ().sprite == GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic1 [6]) {
						array_Pic [a, b].GetComponent<SpriteRenderer> ().color = c;
					}
				}
			}
		} else if (counterhelp == 46) {
			Color c;
			c.a = 1;
			c.r = 1;
			c.b = 1;
			c.g = 1;
			for (int a = 0; a < 4; a++) {
				for (int b = 0; b < 4; b++) {
					if (array_Pic [a, b].GetComponent<SpriteRenderer> ().sprite == GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic1 [8]) {
						array_Pic [a, b].GetComponent<SpriteRenderer> ().color = c;
					}
					if (array_Pic [a, b].GetComponent<SpriteRenderer> ().sprite == GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic1 [12]) {
						array_Pic [a, b].GetComponent<SpriteRenderer> ().color = c;
					}
				}
			}
		} else if (counterhelp == 61) {
			Color c;
			c.a = 1;
			c.r = 1;
			c.b = 1;
			c.g = 1;
			for (int a = 0; a < 4; a++) {
				for (int b = 0; b < 4; b++) {
					if (array_Pic [a, b].GetComponent<SpriteRenderer> ().sprite == GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic1 [9]) {
						array_Pic [a, b].GetComponent<SpriteRenderer> ().color = c;
					}
					if (array_Pic [a, b].GetComponent<SpriteRenderer> ().sprite == GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic1 [10]) {
						array_Pic [a, b].GetComponent<SpriteRenderer> ().color = c;
					}
					if (array_Pic [a, b].GetComponent<SpriteRenderer> ().sprite == GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic1 [11]) {
						array_Pic [a, b].GetComponent<SpriteRenderer> ().color = c;
					}
				}
			}
		} else if (counterhelp == 73) {
			Color c;
			c.a = 1;
			c.r = 1;
			c.b = 1;
			c.g = 1;
			for (int a = 0; a < 4; a++) {
				for (int b = 0; b < 4; b++) {
					if (array_Pic [a, b].GetComponent<SpriteRenderer> ().sprite == GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic1 [13]) {
						array_Pic [a, b].GetComponent<SpriteRenderer> ().color = c;
					}
					if (array_Pic [a, b].GetComponent<SpriteRenderer> ().sprite == GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic1 [14]) {
						array_Pic [a, b].GetComponent<SpriteRenderer> ().color = c;
					}
				}
			}
		}
	}
	/// <summary>
	/// Shows the hand's child 0.3 s after the hand is placed.
	/// </summary>
	IEnumerator pointer1(){
		yield return new WaitForSeconds (0.3f);
		hand.transform.GetChild (0).gameObject.SetActive (true);
	}
	
	/// <summary>
	/// While steps remain, it shows the step text and places the hand on the tile whose sprite is
	/// Pic1[lmoveHelp[0]-1]. The second assignment goes through a Vector2, which sets z to 0. When
	/// the list is empty, it hides the hand and step display and shows the closing text instead.
	/// </summary>
	void ShownumHelp(){
		if (lmoveHelpP.Count != 0) {
			numHelp.text = Fa.faConvertLine (lmoveHelpP [0]);
			for (int a = 0; a < 4; a++) {
				for (int b = 0; b < 4; b++) {
					if (array_Pic [a, b].GetComponent<SpriteRenderer> ().sprite == GameObject.Find ("PicGame").GetComponent<PicLoad> ().Pic1 [lmoveHelp [0] - 1]) {
						
						hand.GetComponent<Transform> ().position = array_Pic [a, b].GetComponent<Transform> ().position;
						hand.GetComponent<Transform> ().position = new Vector2 (hand.GetComponent<Transform> ().position.x, hand.GetComponent<Transform> ().position.y);
					}
				}
			}
			StartCoroutine (pointer1 ());
			hand.SetActive (true);
		} else {
			hand.SetActive (false);
			hand.transform.GetChild (0).gameObject.SetActive (false);
			numHelp.transform.parent.transform.GetChild(0).gameObject.SetActive(false);
			numHelp.gameObject.SetActive(false);
			numHelp.transform.parent.transform.GetChild(2).GetComponent<Text>().text=Fa.faConvertLine("تو دیگه حرفه ای شدی");
		}
	}
	
	/// <summary>
	/// Fixed tutorial starting layout: ld[i] is the tile placed in cell i. It ends in row-major
	/// order as 1,3,7,2 / 6,0,4,11 / 13,9,8,14 / 5,15,12,10, so the hidden tile 15 starts in cell
	/// (3,1).
	/// </summary>
	List<int> F_Rnd_PicHelp(){
		List<int> pic = new List<int>();
		pic.Add(1);
		pic.Add(3);
		pic.Add(7);
		pic.Add(2);
		pic.Add(6);
		pic.Add(0);
		pic.Add(4);
		pic.Add(11);
		pic.Add(13);
		pic.Add(9);
		pic.Add(8);
		pic.Add(14);
		pic.Add(5);
		pic.Add(15);
		pic.Add(12);
		pic.Add(10);
		return pic;
	}
	/// <summary>
	/// Chooses one stored 4×4 layout. Random.Range(22, 27) returns 22 to 26, because the upper
	/// bound is excluded for integers. Each of those five layouts ends with 15, so the hidden tile
	/// starts bottom-right, where AlgorithmPuzzle begins its walk.
	/// </summary>
	List<int> F_Rnd_Pic(){
		List<int> pic = new List<int> ();
		for (int i = 0; i < 16; i++) {
			pic.Add (i);
		}
		int rnd = 0;
		List<int> lp = new List<int> ();
		bool b = true;
			rnd = Random.Range (22, 27);

		// Draws again while the pick equals the previous pick stored in StartRnd, then stores the
		// new one, so two consecutive rounds never start from the same layout.
		while (b) {
			if(rnd==PlayerPrefs.GetInt("StartRnd")){
				rnd=Random.Range(22,27);
			}else{
				PlayerPrefs.SetInt("StartRnd",rnd);
				b=false;
			}
		}
		if (rnd == 1) {
			lp.Add(0);
			lp.Add(3);
			lp.Add(2);
			lp.Add(7);
			lp.Add(6);
			lp.Add(1);
			lp.Add(4);
			lp.Add(11);
			lp.Add(13);
			lp.Add(9);
			lp.Add(8);
			lp.Add(14);
			lp.Add(5);
			lp.Add(15);
			lp.Add(12);
			lp.Add(10);
		}else if (rnd == 2) {
			lp.Add(1);
			lp.Add(7);
			lp.Add(13);
			lp.Add(9);
			lp.Add(3);
			lp.Add(0);
			lp.Add(6);
			lp.Add(8);
			lp.Add(10);
			lp.Add(4);
			lp.Add(12);
			lp.Add(11);
			lp.Add(5);
			lp.Add(14);
			lp.Add(15);
			lp.Add(2);
		}else if (rnd == 3) {
			lp.Add(1);
			lp.Add(14);
			lp.Add(0);
			lp.Add(11);
			lp.Add(12);
			lp.Add(15);
			lp.Add(13);
			lp.Add(7);
			lp.Add(4);
			lp.Add(3);
			lp.Add(2);
			lp.Add(10);
			lp.Add(6);
			lp.Add(8);
			lp.Add(9);
			lp.Add(5);
		}else if (rnd == 4) {
			lp.Add(13);
			lp.Add(7);
			lp.Add(2);
			lp.Add(6);
			lp.Add(1);
			lp.Add(12);
			lp.Add(15);
			lp.Add(14);
			lp.Add(11);
			lp.Add(9);
			lp.Add(5);
			lp.Add(3);
			lp.Add(4);
			lp.Add(8);
			lp.Add(0);
			lp.Add(10);
		}else if (rnd == 5) {
			lp.Add(1);
			lp.Add(3);
			lp.Add(7);
			lp.Add(10);
			lp.Add(2);
			lp.Add(15);
			lp.Add(11);
			lp.Add(14);
			lp.Add(4);
			lp.Add(0);
			lp.Add(6);
			lp.Add(9);
			lp.Add(8);
			lp.Add(5);
			lp.Add(13);
			lp.Add(12);
		}else if (rnd == 6) {
			lp.Add(5);
			lp.Add(8);
			lp.Add(1);
			lp.Add(6);
			lp.Add(15);
			lp.Add(14);
			lp.Add(0);
			lp.Add(13);
			lp.Add(10);
			lp.Add(7);
			lp.Add(4);
			lp.Add(3);
			lp.Add(2);
			lp.Add(12);
			lp.Add(9);
			lp.Add(11);
		}else if (rnd == 7) {
			lp.Add(2);
			lp.Add(0);
			lp.Add(13);
			lp.Add(11);
			lp.Add(12);
			lp.Add(14);
			lp.Add(9);
			lp.Add(4);
			lp.Add(15);
			lp.Add(7);
			lp.Add(8);
			lp.Add(5);
			lp.Add(3);
			lp.Add(10);
			lp.Add(6);
			lp.Add(1);
		}else if (rnd == 8) {
			lp.Add(14);
			lp.Add(4);
			lp.Add(9);
			lp.Add(5);
			lp.Add(1);
			lp.Add(10);
			lp.Add(0);
			lp.Add(13);
			lp.Add(8);
			lp.Add(6);
			lp.Add(15);
			lp.Add(3);
			lp.Add(2);
			lp.Add(12);
			lp.Add(7);
			lp.Add(11);
		}else if (rnd == 9) {
			lp.Add(1);
			lp.Add(3);
			lp.Add(2);
			lp.Add(12);
			lp.Add(10);
			lp.Add(9);
			lp.Add(0);
			lp.Add(8);
			lp.Add(4);
			lp.Add(6);
			lp.Add(5);
			lp.Add(7);
			lp.Add(14);
			lp.Add(13);
			lp.Add(11);
			lp.Add(15);
		}else if (rnd == 10) {
			lp.Add(5);
			lp.Add(9);
			lp.Add(10);
			lp.Add(11);
			lp.Add(3);
			lp.Add(1);
			lp.Add(15);
			lp.Add(12);
			lp.Add(7);
			lp.Add(8);
			lp.Add(14);
			lp.Add(2);
			lp.Add(6);
			lp.Add(0);
			lp.Add(13);
			lp.Add(4);
		}else if (rnd == 11) {
			lp.Add(12);
			lp.Add(0);
			lp.Add(13);
			lp.Add(9);
			lp.Add(1);
			lp.Add(10);
			lp.Add(4);
			lp.Add(15);
			lp.Add(6);
			lp.Add(2);
			lp.Add(8);
			lp.Add(11);
			lp.Add(5);
			lp.Add(3);
			lp.Add(7);
			lp.Add(14);
		}else if (rnd == 12) {
			lp.Add(12);
			lp.Add(3);
			lp.Add(13);
			lp.Add(10);
			lp.Add(1);
			lp.Add(11);
			lp.Add(0);
			lp.Add(8);
			lp.Add(5);
			lp.Add(7);
			lp.Add(6);
			lp.Add(4);
			lp.Add(9);
			lp.Add(2);
			lp.Add(14);
			lp.Add(15);
		}else if (rnd == 13) {
			lp.Add(3);
			lp.Add(11);
			lp.Add(1);
			lp.Add(5);
			lp.Add(15);
			lp.Add(13);
			lp.Add(7);
			lp.Add(9);
			lp.Add(12);
			lp.Add(8);
			lp.Add(14);
			lp.Add(0);
			lp.Add(10);
			lp.Add(6);
			lp.Add(4);
			lp.Add(2);
		}else if (rnd == 14) {
			lp.Add(0);
			lp.Add(10);
			lp.Add(9);
			lp.Add(1);
			lp.Add(8);
			lp.Add(12);
			lp.Add(3);
			lp.Add(2);
			lp.Add(6);
			lp.Add(4);
			lp.Add(14);
			lp.Add(7);
			lp.Add(15);
			lp.Add(13);
			lp.Add(5);
			lp.Add(11);
		}else if (rnd == 15) {
			lp.Add(3);
			lp.Add(1);
			lp.Add(0);
			lp.Add(7);
			lp.Add(15);
			lp.Add(8);
			lp.Add(13);
			lp.Add(14);
			lp.Add(9);
			lp.Add(11);
			lp.Add(2);
			lp.Add(4);
			lp.Add(10);
			lp.Add(12);
			lp.Add(6);
			lp.Add(5);
		}else if (rnd == 16) {
			lp.Add(13);
			lp.Add(6);
			lp.Add(14);
			lp.Add(9);
			lp.Add(8);
			lp.Add(7);
			lp.Add(15);
			lp.Add(4);
			lp.Add(1);
			lp.Add(5);
			lp.Add(3);
			lp.Add(0);
			lp.Add(12);
			lp.Add(10);
			lp.Add(2);
			lp.Add(11);
		}else if (rnd == 17) {
			lp.Add(8);
			lp.Add(6);
			lp.Add(9);
			lp.Add(11);
			lp.Add(13);
			lp.Add(15);
			lp.Add(14);
			lp.Add(4);
			lp.Add(1);
			lp.Add(7);
			lp.Add(0);
			lp.Add(12);
			lp.Add(3);
			lp.Add(10);
			lp.Add(5);
			lp.Add(2);
		}else if (rnd == 18) {
			lp.Add(8);
			lp.Add(3);
			lp.Add(1);
			lp.Add(11);
			lp.Add(15);
			lp.Add(0);
			lp.Add(4);
			lp.Add(9);
			lp.Add(14);
			lp.Add(12);
			lp.Add(2);
			lp.Add(10);
			lp.Add(7);
			lp.Add(13);
			lp.Add(5);
			lp.Add(6);
		}else if (rnd == 19) {
			lp.Add(2);
			lp.Add(1);
			lp.Add(3);
			lp.Add(15);
			lp.Add(8);
			lp.Add(7);
			lp.Add(5);
			lp.Add(14);
			lp.Add(0);
			lp.Add(13);
			lp.Add(4);
			lp.Add(11);
			lp.Add(9);
			lp.Add(10);
			lp.Add(12);
			lp.Add(6);
		}else if (rnd == 20) {
			lp.Add(2);
			lp.Add(3);
			lp.Add(0);
			lp.Add(5);
			lp.Add(8);
			lp.Add(7);
			lp.Add(1);
			lp.Add(11);
			lp.Add(9);
			lp.Add(12);
			lp.Add(15);
			lp.Add(13);
			lp.Add(10);
			lp.Add(14);
			lp.Add(4);
			lp.Add(6);
		}else if (rnd == 21) {
			lp.Add(12);
			lp.Add(10);
			lp.Add(8);
			lp.Add(9);
			lp.Add(5);
			lp.Add(11);
			lp.Add(14);
			lp.Add(13);
			lp.Add(0);
			lp.Add(4);
			lp.Add(1);
			lp.Add(7);
			lp.Add(15);
			lp.Add(6);
			lp.Add(3);
			lp.Add(2);
		}else if (rnd == 22) {
			lp.Add(12);
			lp.Add(7);
			lp.Add(14);
			lp.Add(0);
			lp.Add(2);
			lp.Add(3);
			lp.Add(13);
			lp.Add(9);
			lp.Add(10);
			lp.Add(8);
			lp.Add(5);
			lp.Add(4);
			lp.Add(6);
			lp.Add(11);
			lp.Add(1);
			lp.Add(15);
		}else if (rnd == 23) {
			lp.Add(3);
			lp.Add(14);
			lp.Add(9);
			lp.Add(1);
			lp.Add(6);
			lp.Add(11);
			lp.Add(5);
			lp.Add(13);
			lp.Add(10);
			lp.Add(12);
			lp.Add(0);
			lp.Add(7);
			lp.Add(4);
			lp.Add(8);
			lp.Add(2);
			lp.Add(15);
		}else if (rnd == 24) {
			lp.Add(3);
			lp.Add(14);
			lp.Add(9);
			lp.Add(2);
			lp.Add(11);
			lp.Add(0);
			lp.Add(6);
			lp.Add(12);
			lp.Add(4);
			lp.Add(8);
			lp.Add(13);
			lp.Add(1);
			lp.Add(10);
			lp.Add(7);
			lp.Add(5);
			lp.Add(15);
		}else if (rnd == 25) {
			lp.Add(8);
			lp.Add(3);
			lp.Add(12);
			lp.Add(2);
			lp.Add(14);
			lp.Add(10);
			lp.Add(7);
			lp.Add(1);
			lp.Add(6);
			lp.Add(5);
			lp.Add(13);
			lp.Add(0);
			lp.Add(4);
			lp.Add(11);
			lp.Add(9);
			lp.Add(15);
		}else if (rnd == 26) {
			lp.Add(10);
			lp.Add(3);
			lp.Add(4);
			lp.Add(0);
			lp.Add(7);
			lp.Add(8);
			lp.Add(1);
			lp.Add(14);
			lp.Add(9);
			lp.Add(6);
			lp.Add(11);
			lp.Add(13);
			lp.Add(2);
			lp.Add(12);
			lp.Add(5);
			lp.Add(15);
		}
		return lp;
	}

	/// <summary>
	/// Chooses one of five 5×5 layouts, numbered 1 to 5. Every one ends with 24 in the bottom-right
	/// cell, and the pick again differs from the one stored in StartRnd.
	/// </summary>
	List<int> F_Rnd_Pic5(){
		int r=0;
		r=Random.Range(1,6);
		
				
		
		List<int> lp = new List<int>();
		bool b=true;
		while (b) {
			if(r==PlayerPrefs.GetInt("StartRnd")){
				r=Random.Range(1,6);
			}else{
				PlayerPrefs.SetInt("StartRnd",r);
				b=false;
			}
		}
		if (r == 1) {
			lp.Add(17);
			lp.Add(14);
			lp.Add(4);
			lp.Add(15);
			lp.Add(16);
			lp.Add(10);
			lp.Add(7);
			lp.Add(2);
			lp.Add(23);
			
			lp.Add(19);
			lp.Add(6);
			lp.Add(18);
			lp.Add(1);
			lp.Add(5);
			lp.Add(0);
			lp.Add(22);
			lp.Add(11);
			lp.Add(3);
			
			lp.Add(20);
			lp.Add(8);
			lp.Add(13);
			lp.Add(12);
			lp.Add(9);
			lp.Add(21);
			lp.Add(24);

			
		}else if (r == 2) {
			lp.Add(8);
			lp.Add(5);
			lp.Add(13);
			lp.Add(18);
			lp.Add(20);
			
			lp.Add(19);
			lp.Add(22);
			lp.Add(17);
			lp.Add(10);
			lp.Add(1);
			
			lp.Add(0);
			lp.Add(3);
			lp.Add(9);
			lp.Add(15);
			lp.Add(11);
			
			lp.Add(16);
			lp.Add(21);
			lp.Add(4);
			lp.Add(6);
			
			lp.Add(23);
			lp.Add(14);
			lp.Add(2);
			lp.Add(7);
			lp.Add(12);
			
			lp.Add(24);
		}else if (r == 3) {
			lp.Add(14);
			lp.Add(16);
			lp.Add(4);
			lp.Add(17);
			lp.Add(20);
			
			lp.Add(1);
			lp.Add(7);
			lp.Add(2);
			lp.Add(6);
			lp.Add(23);
			
			lp.Add(13);
			lp.Add(10);
			lp.Add(22);
			lp.Add(9);
			lp.Add(18);
			
			lp.Add(8);
			lp.Add(15);
			lp.Add(11);
			lp.Add(0);
			lp.Add(3);
			
			lp.Add(21);
			lp.Add(19);
			lp.Add(5);
			lp.Add(12);
			
			lp.Add(24);
		}else if (r == 4) {
			lp.Add(11);
			lp.Add(0);
			lp.Add(8);
			lp.Add(16);
			lp.Add(13);
			
			lp.Add(17);
			lp.Add(23);
			lp.Add(14);
			lp.Add(22);
			lp.Add(20);
			
			lp.Add(1);
			lp.Add(15);
			lp.Add(4);
			lp.Add(6);
			lp.Add(21);
			
			lp.Add(19);
			lp.Add(2);
			lp.Add(18);
			lp.Add(9);
			lp.Add(10);
			
			lp.Add(3);
			lp.Add(7);
			lp.Add(5);
			lp.Add(12);
			lp.Add(24);
		}else if (r == 5) {
			lp.Add(23);
			lp.Add(5);
			lp.Add(21);
			lp.Add(2);
			lp.Add(6);
			
			lp.Add(9);
			lp.Add(11);
			lp.Add(0);
			lp.Add(17);
			lp.Add(4);
			
			lp.Add(19);
			lp.Add(14);
			lp.Add(12);
			lp.Add(8);
			lp.Add(1);
			
			lp.Add(16);
			lp.Add(18);
			lp.Add(10);
			lp.Add(15);
			lp.Add(13);
			
			lp.Add(20);
			lp.Add(22);
			lp.Add(7);
			lp.Add(3);
			lp.Add(24);
		}
		return lp;
	}
	
	/// <summary>
	/// Chooses one of five 6×6 layouts, numbered 1 to 5. Every one ends with 35 in the bottom-right
	/// cell; StartRnd is shared with the other board sizes.
	/// </summary>
	List<int> F_Rnd_Pic6(){
		int rnd = 0;
		rnd = Random.Range (1, 6);
		
		
		
		List<int> lp = new List<int> ();
		bool b = true;
		
		while (b) {
			if(rnd==PlayerPrefs.GetInt("StartRnd")){
				rnd=Random.Range(1,6);
			}else{
				PlayerPrefs.SetInt("StartRnd",rnd);
				b=false;
			}
		}
		if (rnd == 1) {
			lp.Add(21);
			lp.Add(10);
			lp.Add(11);
			lp.Add(16);
			lp.Add(26);
			lp.Add(13);
			
			lp.Add(24);
			lp.Add(22);
			lp.Add(18);
			lp.Add(31);
			lp.Add(27);
			lp.Add(3);
			
			lp.Add(32);
			lp.Add(19);
			lp.Add(4);
			lp.Add(15);
			lp.Add(12);
			lp.Add(29);
			
			lp.Add(25);
			lp.Add(20);
			lp.Add(8);
			lp.Add(7);
			lp.Add(9);
			lp.Add(23);
			
			lp.Add(2);
			lp.Add(28);
			lp.Add(17);
			lp.Add(34);
			lp.Add(30);
			lp.Add(6);
			
			lp.Add(33);
			lp.Add(1);
			lp.Add(0);
			lp.Add(14);
			lp.Add(5);
			lp.Add(35);
			
		}else if (rnd == 2) {
			lp.Add(32);
			lp.Add(22);
			lp.Add(23);
			lp.Add(18);
			lp.Add(26);
			lp.Add(17);
			
			lp.Add(6);
			lp.Add(19);
			lp.Add(0);
			lp.Add(7);
			lp.Add(10);
			lp.Add(8);
			
			lp.Add(15);
			lp.Add(20);
			lp.Add(5);
			lp.Add(25);
			lp.Add(11);
			lp.Add(4);
			
			lp.Add(28);
			lp.Add(12);
			lp.Add(31);
			lp.Add(21);
			lp.Add(27);
			lp.Add(3);
			
			lp.Add(29);
			lp.Add(30);
			lp.Add(2);
			lp.Add(14);
			lp.Add(34);
			lp.Add(13);
			
			lp.Add(1);
			lp.Add(16);
			lp.Add(33);
			lp.Add(24);
			lp.Add(9);
			lp.Add(35);
		}else if (rnd == 3) {
			lp.Add(12);
			lp.Add(7);
			lp.Add(23);
			lp.Add(25);
			lp.Add(30);
			lp.Add(5);
			
			lp.Add(6);
			lp.Add(3);
			lp.Add(9);
			lp.Add(24);
			lp.Add(10);
			lp.Add(11);
			
			lp.Add(15);
			lp.Add(19);
			lp.Add(1);
			lp.Add(33);
			lp.Add(22);
			lp.Add(4);
			
			lp.Add(8);
			lp.Add(31);
			lp.Add(2);
			lp.Add(13);
			lp.Add(0);
			lp.Add(21);
			
			lp.Add(29);
			lp.Add(34);
			lp.Add(32);
			lp.Add(16);
			lp.Add(18);
			lp.Add(20);
			
			lp.Add(28);
			lp.Add(14);
			lp.Add(26);
			lp.Add(27);
			lp.Add(17);
			lp.Add(35);
		}else if (rnd == 4) {
			lp.Add(16);
			lp.Add(9);
			lp.Add(3);
			lp.Add(18);
			lp.Add(30);
			lp.Add(24);
			
			lp.Add(7);
			lp.Add(23);
			lp.Add(4);
			lp.Add(0);
			lp.Add(21);
			lp.Add(17);
			
			lp.Add(6);
			lp.Add(22);
			lp.Add(29);
			lp.Add(31);
			lp.Add(19);
			lp.Add(27);
			
			lp.Add(10);
			lp.Add(33);
			lp.Add(20);
			lp.Add(14);
			lp.Add(5);
			lp.Add(8);
			
			lp.Add(34);
			lp.Add(15);
			lp.Add(32);
			lp.Add(28);
			lp.Add(25);
			lp.Add(13);
			
			lp.Add(11);
			lp.Add(1);
			lp.Add(12);
			lp.Add(26);
			lp.Add(2);
			lp.Add(35);
		}else if (rnd == 5) {
			lp.Add(24);
			lp.Add(27);
			lp.Add(5);
			lp.Add(19);
			lp.Add(26);
			lp.Add(9);
			
			lp.Add(12);
			lp.Add(23);
			lp.Add(25);
			lp.Add(17);
			lp.Add(29);
			lp.Add(22);
			
			lp.Add(21);
			lp.Add(6);
			lp.Add(3);
			lp.Add(10);
			lp.Add(16);
			lp.Add(18);
			
			lp.Add(32);
			lp.Add(1);
			lp.Add(11);
			lp.Add(2);
			lp.Add(30);
			lp.Add(8);
			
			lp.Add(28);
			lp.Add(33);
			lp.Add(0);
			lp.Add(31);
			lp.Add(7);
			lp.Add(4);
			
			lp.Add(15);
			lp.Add(20);
			lp.Add(13);
			lp.Add(34);
			lp.Add(14);
			lp.Add(35);
		}
		return lp;
	}
	
	
	/// <summary>
	/// Scrambles further by random walk: the value at (sr-1, sc-1) swaps with a random neighbour
	/// count times. Steps that would leave the board are skipped, so fewer than count swaps may
	/// happen. The grid is read from lc and written back in row-major order.
	/// </summary>
	List<int> AlgorithmPuzzle(List<int> lc,int count,int r,int c,int sr,int sc){
		int n,temp;
		int start_r=sr-1;
		int start_c=sc-1;
		List<int> lc2=new List<int>();
		int[,] nums = new int[r, c];
		int m2=0;
		for(int i=0;i<r;i++){
			for(int j=0;j<c;j++){
				nums[i,j]=lc[m2];
				m2++;
			}
		}
		for(int m=0;m<count;m++){
			// Random.Range(1, 5) yields 1 to 4: 1 moves up, 2 down, 3 left and 4 right. Example:
			// from (3,3) on a 4×4 board, 2 and 4 are skipped, while 1 swaps with (2,3) and the
			// walk continues from there.
			n=Random.Range(1,5);
			if(n==1){
				if(start_r!=0){
					temp=nums[start_r,start_c];
					nums[start_r,start_c]=nums[start_r-1,start_c];
					nums[start_r-1,start_c]=temp;
					start_r--;
				}
				
			}else if(n==2){
				if(start_r!=r-1){
					temp=nums[start_r,start_c];
					nums[start_r,start_c]=nums[start_r+1,start_c];
					nums[start_r+1,start_c]=temp;
					start_r++;
				}
				
			}else if(n==3){
				if(start_c!=0){
					temp=nums[start_r,start_c];
					nums[start_r,start_c]=nums[start_r,start_c-1];
					nums[start_r,start_c-1]=temp;
					start_c--;
				}
				
			}else if(n==4){
				if(start_c!=r-1){
					temp=nums[start_r,start_c];
					nums[start_r,start_c]=nums[start_r,start_c+1];
					nums[start_r,start_c+1]=temp;
					start_c++;
				}
				
			}
		}
		for(int i=0;i<r;i++){
			for(int j=0;j<c;j++){
				lc2.Add(nums[i,j]);
			}
		}
		return lc2;
	}
}
