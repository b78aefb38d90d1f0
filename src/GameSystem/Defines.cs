using UnityEngine;

namespace GameSystem
{
	//The defines class is to help manage and change behaviours that are commonly used across the game 
	public class Defines
	{	
		
		#region ADMOB : OPTIONS
		
			public static bool SHOW_INTERSTITIALS_ONLY = true;			
			/// <summary>
			/// Ad settings, read by GameManager.DisplayAdvertisement.
			/// </summary>
			public static int DISPLAY_BANNER_TO_INTERSTITIAL_RATIO = 2;
		
		#endregion
		
		#region GAMECENTER AND LEADERBOARD STRING INFO
		
			public static string leaderboardnameForGameCenter = "grp.BirdiesSchoolService";

		#endregion
		
		#region TARGET DEVICE : WHICH PLATFORM, FREE OR PAID
			public static string TARGET_DEVICE = "iphone";
			public static string FREE_OR_PAID = "free";
		#endregion
	
		#region COLLISION PROXIMITY RATIO
			public static float BUCKET_COLLISON_PROXIMITY = 1.0f;
			/// <summary>
			/// Distances used elsewhere when testing actor against bucket and actor against actor.
			/// </summary>
			public static float ACTOR_COLLISION_PROXIMITY = 0.65f;
		#endregion
	
		#region BUCKET STRIDE / ROTATION
			//Bucket will rotate when score is equals to iterations of this value
			public static int BUCKET_ROTATES_WHEN_SCORE_IS_MULTIPLY_OF = 50;
		#endregion
		
		#region ACTOR SPAWN TIME INTERVAL DEFAULT
			public static float ACTOR_SPAWN_TIME_INTERVAL_DEFAULT = 2.0f;
			/// <summary>
			/// The running interval is reset to the default when a game restarts.
			/// </summary>
			public static float ACTOR_SPAWN_TIME_INTERVAL = 2.0f;
		#endregion
			
		#region NUMBER OF ACTORS
			//Total number of actors that can be displayed in one level
			public static int MAX_NUMBER_OF_ACTORS = 50;
		#endregion
		
		#region NUMBER OF BUCKETS
			//Total number of buckets that can be displayed in one level
			public static int NUMBER_OF_BUCKETS = 4;			
		#endregion
		
		#region SWIPE TO SPEED COMPANSATION FACTOR
			public static float SWIPE_TO_SPEED_COMPANSATION_FACTOR_DURING_SWIPE = 0.7f;
			/// <summary>
			/// Swipe speed factors, one used while dragging and one applied on release.
			/// </summary>
			public static float SWIPE_TO_SPEED_COMPANSATION_FACTOR_AFTER_SWIPE = 5.3f;
		#endregion
		
		#region POINT AND COMBO POINT
		
			//How much score does the player get per ball at the beginning
			public static int SCORE_POINT_PER_BALL = 10;
			
			//Combo score gets multiplied by this number
			public static int SCORE_COMBO_MULTIPLIER_DEFAULT = 2;
			
		#endregion
		
		#region LIFE
		
			//default life that player would have
			public static int LIFE_LEFT_DEFAULT = 3;		

		#endregion		
		
		#region BORDER
		
			//Border limit setting in units
			public static float BORDER_LIMIT_IN_X = 3.1f;			
			/// <summary>
			/// Half-extents of the play area in world units.
			/// </summary>
			public static float BORDER_LIMIT_IN_Y = 5.4f;					
			
		#endregion
	
		#region Dynamic allocations
	
			//Score
			public static int SCORE = 0;
			public static int BEST_SCORE = 0;
			/// <summary>
			/// Set to LIFE_LEFT_DEFAULT on reset; the HUD draws LIFE_LEFT full hearts and the rest
			/// up to the default as empty.
			/// </summary>
			public static int LIFE_LEFT = 0;
			
			//Debug
			public static bool displayDebugLabels = false;

		#endregion
	}
}
