/*
 * Draws the game's immediate-mode screens. Each call to myUpdateOnGUI picks screens by
 * displayMenuID, and the buttons on those screens change displayMenuID, so the menus link up as
 * main menu, unlock screen, level select, HUD and game over. Because the code uses GUI.Label and
 * GUI.Button, the caller has to run it inside an OnGUI pass. Score, lives and best score are
 * shared through the static Defines fields. Styles, sound prefabs, money and ad flags come from
 * GameManager.maingame. The game-over screen does its best-score and music work only once per
 * round, and ResetGame reopens that step while it clears the round and credits coins.
 */
using UnityEngine;
using System;

namespace GameSystem
{
	public class GUIManager
	{
		
		/// <summary>
		/// Pixel sizes of the wide menu buttons and labels. Rows on the game-over and high-score
		/// screens are spaced buttonHeight plus distanceBetweenButtons, which is 158 px.
		/// </summary>
		private int buttonWidth = 512;
		private int buttonHeight = 128;
		private int startTop = 300;
		private int startLeft = 0;
		private int distanceBetweenButtons = 30; 
			
		/// <summary>
		/// Starts at 1, so the first pass shows the main menu.
		/// </summary>
		public int displayMenuID = 1;
		//HUD is 0
		//mainMenu is 1
		//gameOverMenu is 2
		//highScoreMenu is 3
		//characterCustomizationMenu is 11
		//levelSelectionMenu is 12
		[NonSerialized]
		public int currentSelectedLevelIndex = 0;

		public bool showQuitGameDialogMenu = false;
		
		/// <summary>
		/// Stops the game-over screen from reading and writing PlayerPrefs, and from restarting the
		/// music, on every GUI pass. ResetGame sets it back to false.
		/// </summary>
		private bool bestScoreCalculationsIsDoneOnce = false;		
		
		/// <summary>
		/// Seconds the combo image has been visible. DisplayComboImage hides the image once this
		/// passes displayComboImageDuration.
		/// </summary>
		public float displayComboImageCounter = 0;
		public bool	 displayComboImage = false;
		private float displayComboImageDuration = 2.0f;
	
		// This is a function that takes a bool argument and doesn't return anything.
		static Action<bool> onScorePostComplete;
		
		public GUIManager()
		{
			// Centres the buttons using the screen width at construction time, for example (1024 -
			// 512) / 2 = 256. It is not recomputed later.
			startLeft = (Screen.width-buttonWidth)/2;
		}
		
		public void myUpdateOnGUI()
		{
			// These are separate ifs, not else-ifs, checked in the order 0, 1, 11, 12, 2, 3. A
			// button that changes displayMenuID can therefore make a later screen draw in the same
			// pass: 1 to 11 and 11 to 12 both do, but 12 to 0 does not.
			if(displayMenuID==0) // HUD
			{
				DrawInfo();
			}
			
			if(displayMenuID==1) //show main menu
			{
				DrawMainMenu();
			}
			
			if(displayMenuID==11) //show character customization menu
			{
				DrawCharacterCustomizationMenu();
			}
			
			if(displayMenuID==12)// show level selection menu
			{
				DrawLevelSelectionMenu();
			}
			
			if(displayMenuID==2) // gameover
			{
				DrawGameEndMenu();
			}
			
			if(displayMenuID==3) //show scores menu
			{
				DrawHighScoreMenu();
			}
			
			// Checked after every screen, so the dialog draws over whichever screen is active.
			if(showQuitGameDialogMenu)
			{
				QuitGameDialogMenu();
			}
		}
		
		//Display the quit game dialog
		public void QuitGameDialogMenu()
		{
			int startTopTemp = Screen.height/4;
			GUI.Label(new Rect((Screen.width-200)/2, startTopTemp,200,50), "EXIT GAME???", GameManager.maingame.mSkin.customStyles[8]);
			
			if(GUI.Button(new Rect((Screen.width-200)/2, startTopTemp + 200, 75,50),"YES", GameManager.maingame.mSkin.customStyles[8]))
			{			
				UnityEngine.Object.Instantiate(GameManager.maingame.buttonClickSFX);
				Application.Quit();
			}
			// Both buttons are 75 wide. YES starts 100 px left of centre and NO starts 100 px
			// right of it; on an 800-wide screen that is x = 300 and x = 500.
			if(GUI.Button(new Rect((Screen.width+200)/2, startTopTemp + 200, 75,50),"NO", GameManager.maingame.mSkin.customStyles[8]))
			{			
				UnityEngine.Object.Instantiate(GameManager.maingame.buttonClickSFX);
				showQuitGameDialogMenu = false;
			}
		}

		public void DisplayComboImage()
		{
			//display combo image
			if(displayComboImage)
			{
				// The counter only advances while displayComboImage is true, using frame time.
				displayComboImageCounter += Time.deltaTime;
				int comboImageWidth = 256;
				int comboImageHeight = 116;
				int comboImageLeft = (Screen.width-comboImageWidth)/2;
				int comboImageTop = Screen.height/4;
				// This value is negative while the image shows. At counter 0 it is -10, at 1 s it
				// is -5, and at 2 s it is 0, so the image grows from 10 px under full size and
				// rises 10 px to comboImageTop.
				float zoomFactor = (displayComboImageCounter - displayComboImageDuration) * 5.0f;
				
				GUI.Label(new Rect(comboImageLeft,comboImageTop - zoomFactor,comboImageWidth + zoomFactor,comboImageHeight + zoomFactor), string.Empty, GameManager.maingame.mSkin.customStyles[10]);
				
				if(displayComboImageCounter>displayComboImageDuration) 
				{
					// Resets the counter so the next combo starts its zoom from the beginning.
					displayComboImageCounter = 0.0f;
					displayComboImage = false;
				}
			}
		}
		
		
		//Display the UI information in the game HUD
		public void DrawInfo()
		{
			//MUSIC
			//play main menu background music
			AudioManager.audioClipMusicIDToPlay = 0;	
			
			// A 100-px-wide column centred at the top for the score and best-score labels.
			int leftRightBorderSpace = 100;
			int height = 35;
			int left = (Screen.width-leftRightBorderSpace)/2;
			int top = 0;
			
			//Score Label			
			GUI.Label(new Rect(left,top,leftRightBorderSpace,height),"Score: " + Defines.SCORE, GameManager.maingame.mSkin.customStyles[4]);
			
			GUI.Label(new Rect(left,top+height,leftRightBorderSpace,height),"Best: " + Defines.BEST_SCORE, GameManager.maingame.mSkin.customStyles[4]);

			//draw life
			
			//draw empty hearts
			int tempScaleWidth = 32;
			int tempScaleHeight = 32;
			// Hearts are 32 px slots starting at width/2 - 48, so three slots are centred. Empty
			// hearts fill the slots from LIFE_LEFT up to LIFE_LEFT_DEFAULT, and full hearts fill
			// slots 0 to LIFE_LEFT - 1. With 1 life of 3, slot 0 is full and slots 1 and 2 are
			// empty.
			for(int i=(Defines.LIFE_LEFT); i<(Defines.LIFE_LEFT_DEFAULT) ; i++)
			{			
				GUI.Label(new Rect((Screen.width/2-tempScaleWidth *1.5f)+(tempScaleWidth * i),top + (height*2),tempScaleWidth,tempScaleHeight), string.Empty , GameManager.maingame.mSkin.customStyles[14]);			
			}
			
			//draw full hearts
			for(int i=0; i<(Defines.LIFE_LEFT) ; i++)
			{
				GUI.Label(new Rect((Screen.width/2-tempScaleWidth *1.5f)+(tempScaleWidth * i),top + (height*2),tempScaleWidth,tempScaleHeight), string.Empty , GameManager.maingame.mSkin.customStyles[13]);				
			}
			
			
			// Drawn last so the combo image lies on top of the HUD.
			DisplayComboImage();
		}
		
		
		public void DrawMainMenu()
		{
			//Background
			GUI.Label(new Rect(0,0,Screen.width,Screen.height),string.Empty,GameManager.maingame.mSkin.customStyles[12]);
			
			//just show logo
			
			int logoWidth = 512;
			float logoHalfWidth = logoWidth/2;
			int logoHeight = 256;
			float logoHalfHeight = logoHeight/2;
			
			// Logo centre is half the width across and a quarter of the height down. On 768x1024
			// the 512x256 logo rect starts at (128, 128), and the texts below are offset from that
			// corner.
			float tempPosX = Screen.width/2;
			float tempPosY = Screen.height/4;
			
			GUI.Label(new Rect(tempPosX-logoHalfWidth,tempPosY-logoHalfHeight,logoWidth,logoHeight),string.Empty,GameManager.maingame.mSkin.customStyles[11]);
			
			GUI.Label(new Rect(tempPosX-logoHalfWidth,tempPosY-logoHalfHeight+250,logoWidth,80),"by SAMPLE STUDIO",GameManager.maingame.mSkin.customStyles[15]);
			
			//draw menu info
			
			GUI.Label(new Rect(tempPosX-logoHalfWidth,tempPosY-logoHalfHeight+300,logoWidth,80),"- Drag each birdie to its matching color",GameManager.maingame.mSkin.customStyles[16]);
			
			GUI.Label(new Rect(tempPosX-logoHalfWidth,tempPosY-logoHalfHeight+400,logoWidth,80),"- Join same colors to make a combo",GameManager.maingame.mSkin.customStyles[16]);
			
			//START BUTTON
			if(GUI.Button (new Rect(startLeft,
										Screen.height-buttonHeight*2,
										buttonWidth,
										buttonHeight),
										string.Empty, 
										GameManager.maingame.mSkin.customStyles[19]))
			{	//Play beep sfx
				// Each click sound is played by creating a new instance of the sound prefab.
				UnityEngine.Object.Instantiate(GameManager.maingame.buttonClickSFX);
				
				//Change to a submenu
				displayMenuID = 11;
			}	
			
				
		}	
		
		
		public void DrawCharacterCustomizationMenu()
		{
			//Background
			GUI.Label(new Rect(0,0,Screen.width,Screen.height),string.Empty,GameManager.maingame.mSkin.customStyles[12]);
			
			//just show logo
			
			int logoWidth = 512;
			float logoHalfWidth = logoWidth/2;
			int logoHeight = 256;
			float logoHalfHeight = logoHeight/2;
			
			float tempPosX = Screen.width/2;
			float tempPosY = Screen.height/4;
					
			//Show remaining gold coins
			int moneyScaleWidth = 64;
			int moneyScaleHeight = 64;
			int moneyPosLeft = 300;
		
			// This value is kept in step with PlayerPrefs by AddMoney.
			string totalMoneyEarnedString = GameManager.maingame.totalMoneyEarned.ToString();
			
			// The coin icon sits 300 px in from the right edge, and the amount label starts right
			// after its 64 px.
			GUI.Label(new Rect(Screen.width-moneyPosLeft,moneyScaleHeight/2,moneyScaleWidth,moneyScaleHeight), string.Empty, GameManager.maingame.mSkin.customStyles[17]);
			
			//Show money score
			GUI.Label(new Rect(Screen.width-moneyPosLeft+moneyScaleWidth,moneyScaleHeight/2,moneyScaleWidth,moneyScaleHeight), " = " + totalMoneyEarnedString, GameManager.maingame.mSkin.customStyles[18]);			
			
			GUI.Label(new Rect(tempPosX-logoHalfWidth,tempPosY-100, logoWidth, 80),"UNLOCK CHARACTERS", GameManager.maingame.mSkin.customStyles[16]);
			
			//Image
			GUI.Label(new Rect(tempPosX-logoHalfWidth,tempPosY,512,512),string.Empty,GameManager.maingame.mSkin.customStyles[23]);
			
			GUI.Label(new Rect(tempPosX-logoHalfWidth,tempPosY+250, logoWidth, 80),"coming soon", GameManager.maingame.mSkin.customStyles[15]);		
			
			//START BUTTON
			if(GUI.Button (new Rect(startLeft,
										Screen.height-buttonHeight*2,
										buttonWidth,
										buttonHeight),
										string.Empty, 
										GameManager.maingame.mSkin.customStyles[19]))
			{
				//Play beep sfx
				UnityEngine.Object.Instantiate(GameManager.maingame.buttonClickSFX);
				
				//Change to a submenu 12 level selection
				displayMenuID = 12;
			}			
		}	
		
		
		
		/// <summary>
		/// Shows a 2x2 grid of 256-px buttons meeting at the screen centre. Only the upper two
		/// start a level.
		/// </summary>
		public void DrawLevelSelectionMenu()
		{
			//Background
			GUI.Label(new Rect(0,0,Screen.width,Screen.height),string.Empty,GameManager.maingame.mSkin.customStyles[12]);
			
			//just show logo
			
			int logoWidth = 256;
			float logoHalfWidth = logoWidth/2;
			int logoHeight = 256;
			float logoHalfHeight = logoHeight/2;
			
			float tempPosX = Screen.width/2;
			float tempPosY = Screen.height/4;
			
			//Show remaining gold coins
			int moneyScaleWidth = 64;
			int moneyScaleHeight = 64;
			int moneyPosLeft = 300;
		
			string totalMoneyEarnedString = GameManager.maingame.totalMoneyEarned.ToString();
			
			GUI.Label(new Rect(Screen.width-moneyPosLeft,moneyScaleHeight/2,moneyScaleWidth,moneyScaleHeight), string.Empty, GameManager.maingame.mSkin.customStyles[17]);
			
			//Show money score
			GUI.Label(new Rect(Screen.width-moneyPosLeft+moneyScaleWidth,moneyScaleHeight/2,moneyScaleWidth,moneyScaleHeight), " = " + totalMoneyEarnedString, GameManager.maingame.mSkin.customStyles[18]);			
			
			//LOGO
			GUI.Label(new Rect(tempPosX-logoHalfWidth, (Screen.height/2) -logoHeight - 80, logoWidth, 80),"SELECT LEVEL", GameManager.maingame.mSkin.customStyles[16]);
			
			//level 1 and level 2
			if(GUI.Button(new Rect(tempPosX-logoWidth,(Screen.height/2)-logoHeight,logoWidth,logoHeight), string.Empty, GameManager.maingame.mSkin.customStyles[24]))
			{
				// Picking a level loads its background and switches straight to the HUD.
				UnityEngine.Object.Instantiate(GameManager.maingame.buttonClickSFX);
				currentSelectedLevelIndex =0;
				// The chosen index is kept so ResetGame can reload the same background.
				GameManager.maingame.LoadBackground(currentSelectedLevelIndex); 
				displayMenuID = 0;
			}
			
			if(GUI.Button(new Rect(tempPosX,(Screen.height/2)-logoHeight,logoWidth,logoHeight), string.Empty, GameManager.maingame.mSkin.customStyles[25]))
			{
				UnityEngine.Object.Instantiate(GameManager.maingame.buttonClickSFX);
				currentSelectedLevelIndex =1;
				GameManager.maingame.LoadBackground(currentSelectedLevelIndex); 
				displayMenuID = 0;
			}			
			
			//level 3 and level4
			if(GUI.Button(new Rect(tempPosX-logoWidth,Screen.height/2,logoWidth,logoHeight), string.Empty, GameManager.maingame.mSkin.customStyles[26]))
			{
			}			
			
			if(GUI.Button(new Rect(tempPosX,Screen.height/2,logoWidth,logoHeight), string.Empty, GameManager.maingame.mSkin.customStyles[27]))
			{
			}
				
		}
		
		
		
		
		
		
		
		
		public void DrawGameEndMenu()
		{
			if(bestScoreCalculationsIsDoneOnce==false)
			{
				// Compares this round with the stored best. For example, with 120 stored and a
				// score of 150, it saves 150 and picks music 2; with a score of 100, it keeps 120
				// and picks music 1.
				if(PlayerPrefs.HasKey("BestScore")==true)
				{
					Defines.BEST_SCORE = PlayerPrefs.GetInt("BestScore");
				}
				else
				{
					Defines.BEST_SCORE = 0;
				}
				
				if(Defines.SCORE>Defines.BEST_SCORE)
				{
					PlayerPrefs.SetInt("BestScore", Defines.SCORE);
					Defines.BEST_SCORE = Defines.SCORE;	
					
					//play congratulations song
					AudioManager.audioClipMusicIDToPlay = 2;				
				}
				else
				{
					//play the regular game over song
					AudioManager.audioClipMusicIDToPlay = 1;	
				}
				bestScoreCalculationsIsDoneOnce = true;
			}
			
			int topMenuDefault = 100;
			
			//Draw Background
			GUI.Label(new Rect(0,0,Screen.width,Screen.height), string.Empty, GameManager.maingame.mSkin.customStyles[12]);
				
			//SCORE	
			GUI.Label(new Rect(startLeft,topMenuDefault, buttonWidth,buttonHeight),"Score: " + Defines.SCORE, GameManager.maingame.mSkin.customStyles[8]);
			GUI.Label(new Rect(startLeft,topMenuDefault+(buttonHeight+distanceBetweenButtons),buttonWidth,buttonHeight), "Best: " + Defines.BEST_SCORE, GameManager.maingame.mSkin.customStyles[9]);

			//DISPLAY SCORE BASED MONEY EARNING		
			int moneyScaleWidth = 64;
			int moneyScaleHeight = 64;
			int moneyPosLeft = 200;				
			// Integer division: a score of 150 gives 7 coins, and any score under 20 gives 0.
			int earnedMoney = Defines.SCORE / 20;
			string tempEarnedMoney = earnedMoney.ToString();
			
			// The coin row goes two row-steps below the score, at 100 + 158*2 = 416.
			GUI.Label(new Rect(Screen.width/2-moneyScaleWidth,topMenuDefault+(buttonHeight+distanceBetweenButtons)*2,moneyScaleWidth,moneyScaleHeight), string.Empty, GameManager.maingame.mSkin.customStyles[17]);
			
			//Show money score
			GUI.Label(new Rect(Screen.width/2,topMenuDefault+(buttonHeight+distanceBetweenButtons)*2,moneyScaleWidth,moneyScaleHeight), " = " + tempEarnedMoney, GameManager.maingame.mSkin.customStyles[18]);
			
			
			//RESTART BUTTON	
			if(GUI.Button (new Rect(startLeft,
										topMenuDefault+(buttonHeight+distanceBetweenButtons)*3,
										buttonWidth,
										buttonHeight),
										" ", 
										GameManager.maingame.mSkin.customStyles[20]))
			{	//Play sfx
				// Sends the player to the main menu. earnedMoney is computed from SCORE in this
				// pass, before ResetGame sets SCORE to 0.
				UnityEngine.Object.Instantiate(GameManager.maingame.buttonClickSFX);
				
				//Change to main menu
				displayMenuID = 1;	
				
				ResetGame(earnedMoney);
			}
				
			//LEVEL SELECTION BUTTON
			if(GUI.Button (new Rect(startLeft,
									topMenuDefault+(buttonHeight+distanceBetweenButtons)*4,
									buttonWidth,
									buttonHeight),
									" ", 
									GameManager.maingame.mSkin.customStyles[7]))
			{	//Play  sfx
				UnityEngine.Object.Instantiate(GameManager.maingame.buttonClickSFX);
				
				// Goes straight back to the HUD with the same currentSelectedLevelIndex, after the
				// same reset.
				displayMenuID = 0;
				
				ResetGame(earnedMoney);
			}		
		}
		
		
		private void ResetGame(int tempEarnedMoney)
		{
			// Resets the round: reloads the level background, reopens the best-score step, and
			// restores the score, spawn interval and lives to their defaults. It then removes
			// splats and actor sprites.
			GameManager.maingame.LoadBackground(currentSelectedLevelIndex);	
			bestScoreCalculationsIsDoneOnce = false;
			Defines.SCORE = 0;
			Defines.ACTOR_SPAWN_TIME_INTERVAL = Defines.ACTOR_SPAWN_TIME_INTERVAL_DEFAULT;
			Defines.LIFE_LEFT = Defines.LIFE_LEFT_DEFAULT;
			GameManager.maingame.FindAndDestroyAllSplats();
			GameManager.maingame.DestroyAllActorSprites();
			//restart game
			UnityEngine.Object.Instantiate(GameManager.maingame.buttonClickSFX);	
			
			//if an admob interstitial was displayed, reset its state
			if(GameManager.maingame.isAdmobInstertialBeingDisplayed)
			{
				// Clearing the interstitial flag also sets bannerDisplayCounter to 0.
				GameManager.maingame.isAdmobInstertialBeingDisplayed = false;
				GameManager.maingame.bannerDisplayCounter = 0;
			}
		
			//if admob is displayed, destroy it
			if(GameManager.maingame.isAdmobBannerBeingDisplayed)
			{
				// The flag is cleared before the AdMob banner is destroyed, so the destroy happens
				// at most once per shown banner.
				GameManager.maingame.isAdmobBannerBeingDisplayed = false;
				AdMob.destroyBanner();
			}			
			
			AddMoney(tempEarnedMoney);
		}		
		
		//rewards the player with money
		private void AddMoney(int moneytoAdd)
		{
			// PlayerPrefs.GetInt returns 0 for a missing key, so the first credit starts from 0.
			// The new total is stored and also copied into GameManager.
			int tempMoney = PlayerPrefs.GetInt("totalMoneyEarned");			
			PlayerPrefs.SetInt("totalMoneyEarned", tempMoney + moneytoAdd);
			GameManager.maingame.totalMoneyEarned = tempMoney + moneytoAdd;
		}
		
			
		// which leaderboard do I wish to push the score on?
		// What should be called when we're done pushing the score?
		void ReportScore( long score, string leaderboardID ) 
		{
			// log for debugging purposes
			UnityEngine.Debug.Log ( "Reporting score " + score + " on leaderboard " + leaderboardID );
			// push the score to the Social Network API
			Social.ReportScore(score,leaderboardID,(bool success)=>
			{
				// log for debugging purposes
				UnityEngine.Debug.Log (success
					? "Reported score successfully"
					: "Failed to report score");
				// Social.ReportScore calls this callback with a success flag once the report
				// finishes.
				return;
			} );
		}	
		
		/// <summary>
		/// The single button sits two row-steps below startTop, at 300 + 316 = 616, and returns to
		/// the main menu.
		/// </summary>
		public void DrawHighScoreMenu()
		{			
			//Draw Background
			GUI.Label(new Rect(0,0,Screen.width,Screen.height), string.Empty, GameManager.maingame.mSkin.customStyles[9]);
				
			//MAIN MENU BUTTON
			if(GUI.Button (new Rect(startLeft,
										startTop+(buttonHeight+distanceBetweenButtons)*2,
										buttonWidth,
										buttonHeight),
										string.Empty, 
										GameManager.maingame.mSkin.customStyles[6]))
			{
				//Play beep sfx
				UnityEngine.Object.Instantiate(GameManager.maingame.buttonClickSFX);
				
				//Change to a submenu
				displayMenuID = 1;
			}	
		}
	}
}
