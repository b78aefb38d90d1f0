using UnityEngine;

namespace GameSystem
{
	/// <summary>
	/// One creature or basket: type 0 is a moving birdie, type 1 is a fixed bucket. ID -1 means an
	/// unspawned birdie; a bucket is created with a negative ID (-100 to -103) that becomes
	/// positive once its sprite exists.
	/// </summary>
	public class Actor 
	{ 
		public int ID = -1;
		public int type;
		public bool alive;
		public int comboMultiplier = 1;
		public int ZsortingOrder;
		public GameObject spriteObject;	
		public Vector3 spriteDirectionAndSpeed;
		/// <summary>
		/// Scale at combo 1 is 0.8 + 1 * 0.1 = 0.9 on each axis; combo 3 gives 1.1.
		/// </summary>
		private Vector3 MinScale = new Vector3(0.8f,0.8f,0.8f);
		private float comboMultiplierVsScaleRatio = 0.1f;
		
		//CONSTRUCTOR
		public Actor(){} 
		
		/// <summary>
		/// Gives a random direction and speed to the actor
		/// </summary>
		public void SetARandomDirectionAndSpeed()
		{	//random direction
			spriteDirectionAndSpeed = Random.insideUnitCircle;
		}	
		
		public void GiveActorARandomID()
		{
			// The upper bound is exclusive, so ID is 0 to 3, one per birdie prefab and one per
			// bucket 100 to 103.
			ID = Random.Range(0,4);
			
		}
		
		/// <summary>
		/// Selected actors skip movement so dragging controls their position; everything else still
		/// runs, including the out-of-screen and bucket checks.
		/// </summary>
		public void myUpdate(bool thisActorIsSelectedNow)
		{
			if(alive)
			{
				if(type == 0) //if actor is a birdie
				{
					//if ID has not been set
					if(ID == -1)
					{
						//Give a random ID and direction
						GiveActorARandomID();
						// insideUnitCircle has z = 0 and length at most 1, so speed is under one
						// world unit per second before any swipe changes it.
						SetARandomDirectionAndSpeed();
						
						if(ID == 0)	//panda 
							spriteObject = Object.Instantiate(GameManager.maingame.birdie_000, Vector3.zero, Quaternion.identity) as GameObject;					
						
						if(ID == 1) //turtle
							spriteObject = Object.Instantiate(GameManager.maingame.birdie_001, Vector3.zero, Quaternion.identity) as GameObject;		
						
						if(ID == 2) //pig
							spriteObject = Object.Instantiate(GameManager.maingame.birdie_002, Vector3.zero, Quaternion.identity) as GameObject;		
						
						if(ID == 3)	//owl
							spriteObject = Object.Instantiate(GameManager.maingame.birdie_003, Vector3.zero, Quaternion.identity) as GameObject;	
						
						// Sorting order must be set after the prefab is chosen; any ID outside 0
						// to 3 would leave spriteObject unset here.
						spriteObject.renderer.sortingOrder = ZsortingOrder;
						
					}					
					
					if(thisActorIsSelectedNow == false) //don't update the position if this actor is selected
							UpdatePosition();
						
					EnlargeAccordingToItsCombo(); //visual combo feedback
					
					CheckIfOutsideOfScreen(); //offscreen or hit the bucket of birdies
				}
				
				if(type == 1)// if actor is the bucket
				{
					//buckets don't move
					spriteDirectionAndSpeed = Vector3.zero;
					
					//assign a birdie ID to the correspondent bucket ID (-100 to 100 and so on+1)
					if(ID == -100)
					{
						// Flipping to the positive ID makes this block run once, and 100 + n is
						// the value a birdie with ID n must collide with to score.
						ID = 100;
						spriteObject = Object.Instantiate(GameManager.maingame.bucket_000, Vector3.zero, Quaternion.identity) as GameObject;							
					}
					
					if(ID == -101)
					{
						ID = 101;
						spriteObject = Object.Instantiate(GameManager.maingame.bucket_001, Vector3.zero, Quaternion.identity) as GameObject;							
					}
					
					if(ID == -102)
					{
						ID = 102;
						spriteObject = Object.Instantiate(GameManager.maingame.bucket_002, Vector3.zero, Quaternion.identity) as GameObject;							
					}
					
					if(ID == -103)
					{
						ID = 103;
						spriteObject = Object.Instantiate(GameManager.maingame.bucket_003, Vector3.zero, Quaternion.identity) as GameObject;							
					}
				}
			}
		}
		
		//enlarge sprite according to its combo
		private void EnlargeAccordingToItsCombo()
		{
			//increase sprite's local scale according to its combo
			spriteObject.transform.localScale = MinScale + (Vector3.one * comboMultiplier * comboMultiplierVsScaleRatio);
		}
		
		//update position
		private void UpdatePosition()
		{
			//increase sprite's position according to its given direction, speed and the time that have passed since the last frame
			spriteObject.transform.position = spriteObject.transform.position + (Time.deltaTime * spriteDirectionAndSpeed);			
		}
		
		//check if it has hit the border
		private void CheckIfOutsideOfScreen()
		{
			//get actor's screen position
			Vector3 actorScreenPosition = Camera.main.WorldToScreenPoint(spriteObject.transform.position);
			int screenWidth = Screen.width;
			int screenHeight = Screen.height;
			
			//returns a number if there is a collision
			//returns 0 if there isn't
			int isCollision = GameManager.maingame.CheckCollisionStatus(this);
			// A collision with the wrong bucket counts as neither success nor miss; only leaving
			// the screen costs a life.
			bool isCollisionSuccess = false;

			
			//if there is collision, check if the collision is into their respective bucket
			if(isCollision>0)
			{
				// Matching rule: birdie ID n scores only in bucket 100 + n.
				if(ID == 0 && isCollision == 100) isCollisionSuccess = true;
				if(ID == 1 && isCollision == 101) isCollisionSuccess = true;
				if(ID == 2 && isCollision == 102) isCollisionSuccess = true;
				if(ID == 3 && isCollision == 103) isCollisionSuccess = true;
			}
			
			//if there is a collision with the bucket or  if it is hitting any of the corners,  
			//then destroy this birdie and create a new one
			if(isCollisionSuccess || (actorScreenPosition.x < 0 || actorScreenPosition.x > screenWidth || actorScreenPosition.y < 0 || actorScreenPosition.y > screenHeight))
			{
				//add score
				if(isCollisionSuccess) 
				{
					//Create a particle explosion
					Object.Instantiate(GameManager.maingame.particle001, spriteObject.transform.position, Quaternion.identity);
					
					//spawn new birdie
					GameManager.maingame.SpawnANewActor();
					
					//boost score
					Defines.SCORE += Defines.SCORE_POINT_PER_BALL * comboMultiplier;
					
					// A plain hit picks one of three sounds at random; any combo above 1 always
					// uses the combo sound.
					if(comboMultiplier == 1) 
					{		
						int randHit = Random.Range(0,3);
												
						if(randHit == 0)
							Object.Instantiate(GameManager.maingame.cornerHitSFX0);
						
						if(randHit == 1)
							Object.Instantiate(GameManager.maingame.cornerHitSFX1);
						
						if(randHit == 2)
							Object.Instantiate(GameManager.maingame.cornerHitSFX2);				
					}
					else
					{	//play combo hit				
						Object.Instantiate(GameManager.maingame.cornerHitComboSFX);					
					}					
				}
				else
				{	//deduct life
					//play missed hit SFX
					Object.Instantiate(GameManager.maingame.cornerMissedSFX);
										
					//spawn splat visual
					float z = 3.4f;
					
					 // The splat is pushed 3.4 units toward the camera along z so it draws over
					 // the background.
					 if(ID == 0)
						 Object.Instantiate(GameManager.maingame.splat_000, spriteObject.transform.position  - new Vector3(0,0,z), Quaternion.identity);
					
					 if(ID == 1)
						 Object.Instantiate(GameManager.maingame.splat_001, spriteObject.transform.position  - new Vector3(0,0,z), Quaternion.identity);
					
					 if(ID == 2)
						 Object.Instantiate(GameManager.maingame.splat_002, spriteObject.transform.position  - new Vector3(0,0,z), Quaternion.identity);
					
					 if(ID == 3)
						 Object.Instantiate(GameManager.maingame.splat_003, spriteObject.transform.position  - new Vector3(0,0,z), Quaternion.identity);
					
					// LIFE_LEFT is only decremented here; nothing in this method stops it at zero.
					Defines.LIFE_LEFT--;
					Handheld.Vibrate();
				}
				
				// Destroying first resets this actor's combo to 1 before the others are reset, so
				// the whole combo chain ends on any hit or miss.
				DestroySprite(); 
				
				GameManager.maingame.ResetAllOtherActorsCombos(-1);
			}
		}		
		
		//destroy actor a sprite gameobject
		public void DestroySprite()
		{
			// The sprite is moved far off screen before Destroy, because Unity destroys the object
			// only at the end of the frame and it could otherwise still be seen or collided with.
			spriteObject.transform.position = new Vector3(-5000,-5000,-5000);
			alive=false;
			Object.Destroy(spriteObject);
			ID=-1;			
			comboMultiplier = 1;
			// Destroy is deferred, so the renderer is still reachable on this frame.
			spriteObject.renderer.sortingOrder = 0;
			
		}
		
	}
}
