using UnityEngine;
using System.Collections;
using System;
using System.Xml.Linq;

namespace GameSystem{
	public class IOS_IAD_Banner
	{
				
	}
	
	
	public class IOS_IPAD_Advertisement
	{
				
	}
}

public class SocialExample : MonoBehaviour
{

}

public class GameManager : MonoBehaviour
{
	string _registrationId;
	public GUISkin mSkin;
	public int totalMoneyEarned;
	
	/**
	 * BELOW IS FOR BUCKET ROTATION TURN ACTIONS
	 * */
	private int turnStatus;
	private float bucketRotationStartTime;
	private bool bucketRotationInitiated;
	private float bucketRotationDuration = 0.5f;
	private bool bucketRotationCompleted = true;
	private int rotateBucketTempScoreCache;
	private float fracCompleteCache;
	
	 
	//
	//variables for holding internal values 
	//
	public static GameManager maingame;
	public GameSystem.GUIManager guiManager;
	public GameSystem.TutorialManager tutorialManager;
	
	public Vector2 DebugLabelGUITouchPosition;
	public Vector2 DebugLabelWorldTouchPosition;
	private Vector3 touchStartPosition;
	private Vector3 touchEndPosition;
	
	public GameObject splat_000;
	public GameObject splat_001;
	public GameObject splat_002;
	public GameObject splat_003;
	
	public GameObject bucket_000;
	public GameObject bucket_001;
	public GameObject bucket_002;
	public GameObject bucket_003;
	
	bool backgroundSpriteIsCreated;
	public GameObject backgroundImage;
	
	public GameObject background_000;
	public GameObject background_001;
	public GameObject background_002;
	public GameObject background_003;
	
	public GameObject birdie_000;
	public GameObject birdie_001;
	public GameObject birdie_002;
	public GameObject birdie_003;
	
	public GameObject sprite_4_go;
	
	//SFX OBJECTS
	public GameObject buttonClickSFX;
	public GameObject comboSFX;
	public GameObject cornerHitSFX0;
	public GameObject cornerHitSFX1;
	public GameObject cornerHitSFX2;
	public GameObject cornerHitComboSFX;
	public GameObject cornerMissedSFX;
	public GameObject particle001;
	public GameObject particle002;
	
	public GameSystem.Actor[] actors;
	public GameSystem.Actor[] buckets;
	
	public int selectedActorsIndexInActorsArray = -1;
	
	private float newActorSpawnCounter;
	
	private int shiftsFromCorners = 40;
	private Vector3 topLeft;
	private Vector3 topRight;
	private Vector3 bottomLeft;
	private Vector3 bottomRight;
	
	[System.NonSerialized]public int bannerDisplayCounter;
	[System.NonSerialized]public bool isAdmobInstertialBeingDisplayed;
	[System.NonSerialized]public bool isAdmobBannerBeingDisplayed;
	
	public GameManager(){
		maingame = this;
		
		InstantiateActors();
		InstantiateBuckets();
		
		ResetValuesInDefines();
	}
	
	private void ResetValuesInDefines(){
		GameSystem.Defines.LIFE_LEFT = GameSystem.Defines.LIFE_LEFT_DEFAULT; //RESETS LIFE ON STARTUP
	}
	private void InstantiateActors(){
		actors = new GameSystem.Actor[GameSystem.Defines.MAX_NUMBER_OF_ACTORS];
		
		for(int i=0; i<GameSystem.Defines.MAX_NUMBER_OF_ACTORS; i++){
			actors[i] = new GameSystem.Actor();
			actors[i].ZsortingOrder = i;
		}
	}
	private void InstantiateBuckets(){
		buckets = new GameSystem.Actor[GameSystem.Defines.NUMBER_OF_BUCKETS];
		
		for(int i=0; i<GameSystem.Defines.NUMBER_OF_BUCKETS; i++){
			buckets[i] = new GameSystem.Actor();
		}
		
		buckets[0].ID = -100;
		buckets[0].alive = true;
		buckets[0].type=1;
		
		buckets[1].ID = -101;
		buckets[1].alive = true;
		buckets[1].type=1;
		
		buckets[2].ID = -102;
		buckets[2].alive = true;
		buckets[2].type=1;
		 
		buckets[3].ID = -103;
		buckets[3].alive = true;
		buckets[3].type=1;
	}
	private void PlaceBucketsToCorners(){
		buckets[0].spriteObject.transform.position = topLeft;
		buckets[1].spriteObject.transform.position = topRight;
		buckets[2].spriteObject.transform.position = bottomLeft;
		buckets[3].spriteObject.transform.position = bottomRight;
	}
	private void RotateBuckets(int tempScore){
		/**
		 * 
		 * BELOW LERPING IMPLEMENTATION DONE BASED ON THE EXCELLENT VIDEO TUTORIAL OF MOBILE TUTS HERE http://mobile.tutsplus.com/tutorials/unity-3/smooth-transitions-in-unity/
		 * 
		 * */
		
		//First check if bucket rotation is completed for the current rotation. if not continue to rotate immediately. else check if score is a time to rotate. if score is valid directly start rotating
		if(!bucketRotationInitiated && tempScore != rotateBucketTempScoreCache){
			bucketRotationStartTime = Time.time;
			bucketRotationInitiated = true; 
			bucketRotationCompleted = false;
			fracCompleteCache = 0.00f;
		}
		
		
		float fracComplete = 0.0f;
				
		if(!bucketRotationCompleted){
			fracComplete = (Time.time - bucketRotationStartTime)/bucketRotationDuration;
			
			if(fracComplete >= 1f){ //if lerping completed
				if(fracCompleteCache < 0.98){
					fracComplete = 0.9999f;
				}else{
					fracComplete = 1f;
				
					bucketRotationInitiated = false;
					bucketRotationCompleted = true;
					rotateBucketTempScoreCache = tempScore;
					
					//also update turnStatus here
					if(turnStatus >=3){
						turnStatus = 0;
					}else{
						turnStatus++;
					}
				}
			}
			
			if(fracComplete < 1f){ //will ease the turns on way or another
				
				if(turnStatus == 0){
					buckets[0].spriteObject.transform.position = Vector3.Lerp( topLeft,     topRight,    fracComplete);
					buckets[1].spriteObject.transform.position = Vector3.Lerp( topRight,    bottomRight, fracComplete);
					buckets[2].spriteObject.transform.position = Vector3.Lerp( bottomLeft,  topLeft,     fracComplete);
					buckets[3].spriteObject.transform.position = Vector3.Lerp( bottomRight, bottomLeft,  fracComplete);
				}
				if(turnStatus == 1){
					buckets[0].spriteObject.transform.position = Vector3.Lerp( topRight,    bottomRight, fracComplete);
					buckets[1].spriteObject.transform.position = Vector3.Lerp( bottomRight, bottomLeft,  fracComplete);
					buckets[2].spriteObject.transform.position = Vector3.Lerp( topLeft,     topRight,    fracComplete);
					buckets[3].spriteObject.transform.position = Vector3.Lerp( bottomLeft,  topLeft,     fracComplete);
				}
				if(turnStatus == 2){
					buckets[0].spriteObject.transform.position = Vector3.Lerp( bottomRight, bottomLeft,  fracComplete);
					buckets[1].spriteObject.transform.position = Vector3.Lerp( bottomLeft,  topLeft,     fracComplete);
					buckets[2].spriteObject.transform.position = Vector3.Lerp( topRight,    bottomRight, fracComplete);
					buckets[3].spriteObject.transform.position = Vector3.Lerp( topLeft,     topRight,    fracComplete);
				}
				if(turnStatus == 3){
					buckets[0].spriteObject.transform.position = Vector3.Lerp( bottomLeft,  topLeft,     fracComplete);
					buckets[1].spriteObject.transform.position = Vector3.Lerp( topLeft,     topRight,    fracComplete);
					buckets[2].spriteObject.transform.position = Vector3.Lerp( bottomRight, bottomLeft,  fracComplete);
					buckets[3].spriteObject.transform.position = Vector3.Lerp( topRight,    bottomRight, fracComplete);
				}
					
				fracCompleteCache = fracComplete;
			}
		}
	
		
	}
	private void AdjustForScreenSizeAndPPI(){
		GameSystem.Defines.SWIPE_TO_SPEED_COMPANSATION_FACTOR_DURING_SWIPE *= Screen.height/1280.00f; //SINCE I HAVE DESIGNED THIS FOR 1280 HEIGHT DEVICE
		GameSystem.Defines.SWIPE_TO_SPEED_COMPANSATION_FACTOR_AFTER_SWIPE *= Screen.height/1280.00f;
		
		GameSystem.Defines.SWIPE_TO_SPEED_COMPANSATION_FACTOR_AFTER_SWIPE *= 4; //REDUCE SPEED DROP AFTER SWIPE
		
	}
	
	private void SetTargetDevice(){
		#if UNITY_ANDROID
		   GameSystem.Defines.TARGET_DEVICE = "android";
		#endif
		
		#if UNITY_IPHONE
		   GameSystem.Defines.TARGET_DEVICE = "ios";
		#endif
		
	}
	
	System.Collections.IEnumerator insertAndroidDeviceIDToGCM(){
		 Debug.Log("insertAndroidGCM is called");
		
		string url = "http://www.gamestudio.example/mobileApps/stumbleuponthebraves/insertAndroidDeviceID.php"; 
		WWWForm form = new WWWForm();
        form.AddField("deviceID", SystemInfo.deviceUniqueIdentifier);
		form.AddField("deviceType", SystemInfo.deviceType.ToString());
		form.AddField("deviceModel", SystemInfo.deviceModel);
		form.AddField("systemMemory", SystemInfo.systemMemorySize);
		form.AddField("graphicsMemory", SystemInfo.graphicsMemorySize);
		
        WWW setData = new WWW(url, form);
		
		yield return setData;
		if (!string.IsNullOrEmpty(setData.error)) {
            Debug.Log(setData.error);
        }else{
            Debug.Log(setData.text);
			Debug.Log("Data has been sent to mysql");
		}
	}

	
	private void SetOrthographicSize(){
		int ppu = 100;
		camera.orthographicSize = ((Screen.height / 2f) / ppu);
		
	}
	private void RequestAdmobInterstitial(){
		Debug.Log("Requested Instestitial");
		AdMob.requestInterstital("YOUR_ADMOB_ANDROID_INTERSTITIAL_ID", "YOUR_ADMOB_IOS_INTERSTITIAL_ID");
		
	}
	// Use this for initialization
	void Start () {
		
		GoogleCloudMessaging.register("YOUR_GCM_PROJECT_ID");
		GoogleCloudMessagingManager.registrationSucceededEvent += (regId) => {
			Debug.Log("Android device has successfully been registered");
			
			_registrationId = regId;
			
			StartCoroutine(insertAndroidDeviceIDToGCM());
			
		};
		GoogleCloudMessagingManager.registrationFailedEvent += (error) => {
			Debug.Log ("REGISTRATION TO GCM FAILED : " + error);
			GoogleCloudMessaging.register("YOUR_GCM_PROJECT_ID"); //register again
		};
		
		SetOrthographicSize();
		GameSystem.Defines.BEST_SCORE = PlayerPrefs.GetInt("BestScore");
		
		tutorialManager = new GameSystem.TutorialManager(); //NOT USED
		guiManager = new GameSystem.GUIManager(); //SET FIRST THIS (FOR LOADING INTERNAL STATES FIRST) - gui manager sets game params using persistant parameters
		
		SetTargetDevice();
		AdjustForScreenSizeAndPPI();
		
		SetCollisionProximityScaleToTheDeviceScreen();
		
		if(PlayerPrefs.HasKey("totalMoneyEarned")){
			totalMoneyEarned = PlayerPrefs.GetInt("totalMoneyEarned");
		}else{
			totalMoneyEarned= 125;
			PlayerPrefs.SetInt("totalMoneyEarned", totalMoneyEarned);
		}
		
		topLeft = camera.ScreenToWorldPoint(new Vector3(shiftsFromCorners, Screen.height - shiftsFromCorners, camera.nearClipPlane));
		topLeft.z = 0;
		
		topRight = camera.ScreenToWorldPoint(new Vector3(Screen.width - shiftsFromCorners, Screen.height - shiftsFromCorners, camera.nearClipPlane));
		topRight.z = 0;
		
		bottomLeft = camera.ScreenToWorldPoint(new Vector3(shiftsFromCorners, shiftsFromCorners, camera.nearClipPlane));
		bottomLeft.z = 0;
		
		bottomRight = camera.ScreenToWorldPoint(new Vector3(Screen.width - shiftsFromCorners, shiftsFromCorners, camera.nearClipPlane));
		bottomRight.z = 0;
		
	}
	
	
	private void CheckComboStatus(int tempActorsIndexInActorsArray){
		float tempProximity = GameSystem.Defines.ACTOR_COLLISION_PROXIMITY;
		
		for(int i=0; i<GameSystem.Defines.MAX_NUMBER_OF_ACTORS; i++){
			if(actors[i].alive && i != tempActorsIndexInActorsArray && actors[i].ID == actors[tempActorsIndexInActorsArray].ID){
				if(AbsoluteDifferenceBetweenTwoPoints(actors[i].spriteObject.transform.position.x, actors[tempActorsIndexInActorsArray].spriteObject.transform.position.x) < tempProximity){
					if(AbsoluteDifferenceBetweenTwoPoints(actors[i].spriteObject.transform.position.y, actors[tempActorsIndexInActorsArray].spriteObject.transform.position.y) < tempProximity  ){
						
						actors[tempActorsIndexInActorsArray].comboMultiplier *= GameSystem.Defines.SCORE_COMBO_MULTIPLIER_DEFAULT;
						if(actors[i].comboMultiplier > 1){
							actors[tempActorsIndexInActorsArray].comboMultiplier += actors[i].comboMultiplier;
						}
						
						ResetAllOtherActorsCombos(tempActorsIndexInActorsArray);
						
						Instantiate(particle002, actors[tempActorsIndexInActorsArray].spriteObject.transform.position, Quaternion.identity);
						Instantiate(comboSFX);
						
						guiManager.displayComboImage = true;
						guiManager.displayComboImageCounter = 0;
						
						actors[i].DestroySprite(); //kill the second combo
						
						return;//only for single combo for a single move//for multi combos remove return
					}
				}
			}
		}
	}
	
	//checks if sprites have collided with buckets
	public int CheckCollisionStatus(GameSystem.Actor tempActor){
		float tempProximity = GameSystem.Defines.BUCKET_COLLISON_PROXIMITY;
		
		for(int i=0; i<GameSystem.Defines.NUMBER_OF_BUCKETS; i++){
			if(AbsoluteDifferenceBetweenTwoPoints(buckets[i].spriteObject.transform.position.x, tempActor.spriteObject.transform.position.x) < tempProximity){
				if(AbsoluteDifferenceBetweenTwoPoints(buckets[i].spriteObject.transform.position.y, tempActor.spriteObject.transform.position.y) < tempProximity){
					return buckets[i].ID;
				}
			}
		}
		
		return -1; //RETURN NO COLLISION
	}
	public void LoadBackground(int whichBGToSpawn){
		
		if(GameSystem.Defines.FREE_OR_PAID == "free" && !AdMob.isInterstitalReady()){
			RequestAdmobInterstitial();
		}
		
		if(backgroundImage != null){
			Destroy(backgroundImage);
		}
		
		if(whichBGToSpawn == 0){
			backgroundImage = Instantiate(background_003, Vector3.zero, Quaternion.identity) as GameObject;
		}
		if(whichBGToSpawn == 1){
			backgroundImage = Instantiate(background_000, Vector3.zero, Quaternion.identity) as GameObject;
		}
		if(whichBGToSpawn == 2){
			backgroundImage = Instantiate(background_001, Vector3.zero, Quaternion.identity) as GameObject;
		}
		if(whichBGToSpawn == 3){
			backgroundImage = Instantiate(background_002, Vector3.zero, Quaternion.identity) as GameObject;
		}
		
		SetBackgroundImageScaleToTheDeviceScreen();
		
	}
	private void SetCollisionProximityScaleToTheDeviceScreen(){ //this is not done by vieweport pixels since we need world coordinates
		float ipadResolutionWidth = 640f;
		float currentDeviceResolutionWidth = Screen.width;
		float resolutionMultiplyDetector = currentDeviceResolutionWidth / ipadResolutionWidth;
		
		GameSystem.Defines.ACTOR_COLLISION_PROXIMITY = GameSystem.Defines.ACTOR_COLLISION_PROXIMITY * resolutionMultiplyDetector;
		GameSystem.Defines.BUCKET_COLLISON_PROXIMITY = GameSystem.Defines.BUCKET_COLLISON_PROXIMITY * resolutionMultiplyDetector;
		
	}
	private void SetBackgroundImageScaleToTheDeviceScreen(){
		/*****
		 * TAKES THE BACKGROUNDS ..
		 * AND RESIZE TO SCREEN SIZE 
		 * ***/
		
		float ipadResolutionWidth = 640f;
		float ipadResolutionHeight = 960f;
		
		float currentDeviceResolutionWidth = Screen.width;
		float currentDeviceResolutionHeight = Screen.height;
		
		float resolutionMultiplyDetectorX = currentDeviceResolutionWidth / ipadResolutionWidth;
		float resolutionMultiplyDetectorY = currentDeviceResolutionHeight / ipadResolutionHeight;
		
		Vector3 bgSpriteScaleHolder = backgroundImage.transform.localScale;
		bgSpriteScaleHolder.x = bgSpriteScaleHolder.x * resolutionMultiplyDetectorX;
		bgSpriteScaleHolder.y = bgSpriteScaleHolder.y * resolutionMultiplyDetectorY;
		backgroundImage.transform.localScale = bgSpriteScaleHolder;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			guiManager.showQuitGameDialogMenu = true;
		}
		
	
		
		  if(!backgroundSpriteIsCreated ){
			#if UNITY_ANDROID
			LoadBackground(maingame.guiManager.currentSelectedLevelIndex);
			#endif
			
			#if UNITY_IPHONE
			LoadBackground(0);
			#endif
			
			backgroundSpriteIsCreated = true;
		}
				
				
		
		if(guiManager.displayMenuID == 0){
			//LIFE
			if(GameSystem.Defines.LIFE_LEFT > 0 ){ //If there is life
				
				//Spawn time interval
				GameSystem.Defines.ACTOR_SPAWN_TIME_INTERVAL -= Time.deltaTime * 0.005f;
				
				SpawnNewActorCounter();
				ExecuteActors();
				ExecuteBuckets(); //JUST TO EXECUTE THE BUCKETS
				
				if(GameSystem.Defines.SCORE == 0){
					PlaceBucketsToCorners();
					turnStatus = 0;
					rotateBucketTempScoreCache = 0;
				}else {
					if(GameSystem.Defines.SCORE % GameSystem.Defines.BUCKET_ROTATES_WHEN_SCORE_IS_MULTIPLY_OF == 0 || !bucketRotationCompleted){
						RotateBuckets(GameSystem.Defines.SCORE);
					}	
				}
				
				
				
				//-------TOUCH CONTROL
				
				#if UNITY_ANDROID || UNITY_IPHONE
				for (int i = 0; i < Input.touchCount; i++) {
            		Touch touch = Input.GetTouch(i);
					if(touch.phase == TouchPhase.Began){
						Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
				        RaycastHit hit;
				        if(Physics.Raycast(ray, out hit)){
							SelectSpriteIDIfExistsNearToPoint(hit.point);
				        }
					}
				}
				

				if(Input.touchCount > 0){
					Touch tempTouchA = Input.GetTouch(0);
					if(tempTouchA.phase == TouchPhase.Moved){
						if(selectedActorsIndexInActorsArray >= 0){
							
							Vector2 touchPosition = Input.GetTouch(0).position;
						    Vector2 distanceMoved = Input.GetTouch(0).deltaPosition;
						
							//--X - DISTANCE
							float tempX = distanceMoved.x;
							float tempY = distanceMoved.y;
							
							DebugLabelGUITouchPosition = touchPosition;
							if(actors[selectedActorsIndexInActorsArray].ID == 4){ //if this happens to be the purple poop
								GameSystem.Defines.LIFE_LEFT = 0;
							}
														
							if(actors[selectedActorsIndexInActorsArray].alive){
								Vector2 worldTouchPosition = camera.ScreenToWorldPoint(touchPosition);
								DebugLabelWorldTouchPosition = worldTouchPosition;
								
								actors[selectedActorsIndexInActorsArray].spriteObject.transform.position = worldTouchPosition;
			
								float maxThrust = 2f;
								
								Touch tempTouchB = Input.GetTouch(0);
        						if (tempTouchB.phase == TouchPhase.Moved){
									if(tempX > maxThrust){tempX = maxThrust; };
									if(tempX < -maxThrust){tempX = -maxThrust; };
									if(tempY > maxThrust){tempY = maxThrust; };
									if(tempY < -maxThrust){tempY = -maxThrust; };
									actors[selectedActorsIndexInActorsArray].spriteDirectionAndSpeed = new Vector3(tempX, tempY, 0);
								}
								
								if(Input.GetTouch(0).phase == TouchPhase.Stationary){
									actors[selectedActorsIndexInActorsArray].spriteDirectionAndSpeed = new Vector3(0, 0, 0);
								}
								
								Debug.Log ("actors spriteDirectionAndSpeed IS : " + actors[selectedActorsIndexInActorsArray].spriteDirectionAndSpeed);
								Debug.Log ("X : " + actors[selectedActorsIndexInActorsArray].spriteDirectionAndSpeed.x );
								Debug.Log ("Y : " + actors[selectedActorsIndexInActorsArray].spriteDirectionAndSpeed.y );
								
								
								CheckComboStatus(selectedActorsIndexInActorsArray);
							}
						}
					}
				}
				
				if(Input.touchCount == 0){
					selectedActorsIndexInActorsArray = -1;
				}
				
				#endif
			}else{
				DisplayAdvertisement();
				guiManager.displayMenuID = 2; //GAME OVER -- GameSystem.GUIManager.guiGameOver
				
			}
		} 
	}
	
	private void DisplayAdvertisement(){
		if(GameSystem.Defines.SHOW_INTERSTITIALS_ONLY){ //if set to show interstitials only 
			if(!isAdmobInstertialBeingDisplayed){
				DisplayInterstitial();
			}
		}else{ //if not set to show interstitials only
			if(bannerDisplayCounter <= GameSystem.Defines.DISPLAY_BANNER_TO_INTERSTITIAL_RATIO){	//if banner display counter is less than banner to interstital ratio
				if(!isAdmobBannerBeingDisplayed){
					DisplayBannerAdvertisement();
					isAdmobBannerBeingDisplayed = true;
					bannerDisplayCounter++;
				}
			}else{ //if banner display counter exceeds banner to interstital ratio count
				if(!isAdmobInstertialBeingDisplayed){
					DisplayInterstitial();
				}
			}
		}
	}
	
	private void DisplayBannerAdvertisement(){
		AdMob.createBanner("YOUR_ADMOB_ANDROID_BANNER_ID","YOUR_ADMOB_IOS_BANNER_ID", AdMobBanner.Banner, AdMobLocation.BottomCenter);
	}
	
	private void DisplayInterstitial(){
		if(AdMob.isInterstitalReady()){
			AdMob.displayInterstital();
			isAdmobInstertialBeingDisplayed = true;
		}
	}
	
	void OnGUI(){
		guiManager.myUpdateOnGUI();
		
		if(GameSystem.Defines.displayDebugLabels){
			GUI.Label(new Rect(10, 150, 400, 50), "TouchGUIPosition: " + DebugLabelGUITouchPosition);
			GUI.Label(new Rect(10, 170, 400, 50), "TouchWorldPosition: " + DebugLabelWorldTouchPosition);
			
			GUI.Label(new Rect(10, 190, 400, 50), "is interstitial loaded: " + AdMobAndroid.isInterstitalReady());
			
		}
	}
	
	private void SelectSpriteIDIfExistsNearToPoint(Vector3 tempPosition){
		float tempProximity = 1f;
		selectedActorsIndexInActorsArray = -1;
		
		for(int i=(GameSystem.Defines.MAX_NUMBER_OF_ACTORS-1); i>=0; i--){ 
			//for sorting order to work this forloop is done backwards
			if(actors[i].alive == true){
				//check if any sprite is near to the touched point, if so just set controlling ID
				if(AbsoluteDifferenceBetweenTwoPoints(actors[i].spriteObject.transform.position.x, tempPosition.x) < tempProximity){
					if(AbsoluteDifferenceBetweenTwoPoints(actors[i].spriteObject.transform.position.y, tempPosition.y) < tempProximity){
						selectedActorsIndexInActorsArray = i;
						return;
					}
				}
			}
		}
	}
	
	
	
	private float AbsoluteDifferenceBetweenTwoPoints(float tempPointA, float tempPointB){
		float result = tempPointB - tempPointA;
		if(result < 0){
			result = result * -1;
		}
		
		return result;
	}
	
	private void SpawnNewActorCounter(){
		
		newActorSpawnCounter += Time.deltaTime;
		
		if(newActorSpawnCounter > GameSystem.Defines.ACTOR_SPAWN_TIME_INTERVAL){
			SpawnANewActor();
		}
	}
	
	private void ExecuteActors(){
		//EXECUTE GAMEOBJECTS
		for(int i=0; i<GameSystem.Defines.MAX_NUMBER_OF_ACTORS; i++){
			if(actors[i].alive){
				bool isSelected = false;
				if(selectedActorsIndexInActorsArray == i){
					isSelected = true;
				}
				actors[i].myUpdate(isSelected);
			}
		}
	}
	private void ExecuteBuckets(){
		for(int i=0; i<GameSystem.Defines.NUMBER_OF_BUCKETS; i++){
			buckets[i].myUpdate(false);
		}
	}
	
	public void SpawnANewActor(){
		newActorSpawnCounter = 0f;
		
		//SPAWN NEW NON ALIVE
		for(int i=0; i<GameSystem.Defines.MAX_NUMBER_OF_ACTORS; i++){
			if(actors[i].alive == false){
				actors[i].alive = true;
				return;
			}
		}
	}
	
	public void FindAndDestroyAllSplats(){
		GameObject[] tempSplats = GameObject.FindGameObjectsWithTag("splat");
		foreach (GameObject splat in tempSplats){
			Destroy(splat);
		}
	}
	
	
	public void DestroyAllActorSprites(){ //we have to Destroy gameobject and set flag as not alive to prevent NullReferenceException
		for(int i=0; i<GameSystem.Defines.MAX_NUMBER_OF_ACTORS; i++){
			if(actors[i].alive == true){
				actors[i].DestroySprite();
			}
		}
	}
	
	public void ResetAllOtherActorsCombos(int excludeActorIndex){
		for(int i=0; i<GameSystem.Defines.MAX_NUMBER_OF_ACTORS; i++){
			if(i != excludeActorIndex){
				actors[i].comboMultiplier = 1;
			}
		}
	}
	
}
