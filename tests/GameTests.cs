/*
 * Drives the whole game through the host's text commands under xUnit and checks menus, scoring,
 * lives, bucket turns, saved values, ads and the device registration post. Each test object
 * captures console output, points HTTP traffic at a local port and starts the game with Run, and
 * Dispose undoes the console switch and deletes that test's saved-values file. Helpers turn taps,
 * drags and waits into commands that must parse, then read results back from GUI.controls, the
 * printed lines and the game's fields. Since the state is static, Run restores the captured
 * initial field values before each game is built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GameSystem;
using UnityEngine;
using Xunit;

//The game keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each test builds the game as the example does and drives it with the example's commands.
public class GameTests : IDisposable {
	//the static fields of the game and the stand-ins as they are before anything runs
	static Dictionary<FieldInfo, object> initialValues = typeof(GameManager).Assembly.GetTypes()
		.Where(type => !type.IsGenericTypeDefinition && !type.Name.StartsWith("<"))
		.SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(field => !field.IsLiteral && !field.IsInitOnly)
		.ToDictionary(field => field, field => field.GetValue(null));

	/// <summary>
	/// Printed and the failure test read everything the game writes, because Console.Out is swapped
	/// for this writer.
	/// </summary>
	StringWriter output = new StringWriter();
	/// <summary>
	/// Kept so Dispose can put the real console back.
	/// </summary>
	TextWriter console = Console.Out;
	/// <summary>
	/// A fresh file per test, so a best score or coins from one test never reach another, while Run
	/// keeps it across restarts within one test.
	/// </summary>
	string savedValues = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
	Host host;
	GameManager game;

	public GameTests(){
		// Set before Run so the first frame's output is captured too.
		Console.SetOut(output);
		//the device's post goes to a port where nothing listens, unless a test listens there
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + FreePort());
		Run();
	}

	public void Dispose(){
		Console.SetOut(console);
		File.Delete(savedValues);
	}

	//starts the game afresh, keeping only the saved values
	void Run(){
		// Setting back the captured object does not empty a list filled meanwhile, since it is the
		// same object, so lists are also cleared; the scene would otherwise still hold the
		// previous game's objects.
		foreach(KeyValuePair<FieldInfo, object> initial in initialValues){
			initial.Key.SetValue(null, initial.Value);
			if(initial.Value is IList list) list.Clear();
		}
		// Set after the reset, which restores the default path, so the game reads and writes only
		// this test's file.
		PlayerPrefs.path = savedValues;
		host = new Host();
		// The first frame calls Start and OnGUI, so the main menu's controls exist before a test
		// looks.
		host.Frame();
		game = host.game;
	}

	static int FreePort(){
		// Port 0 lets the system pick an unused port, and stopping the listener at once leaves it
		// closed, so connections there are refused.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	void Do(string command){
		// A command the host can't read fails the test with the command as message instead of
		// being ignored.
		Assert.True(host.Do(command), command);
	}

	void Drag(Vector2 from, Vector2 to){
		// Invariant formatting keeps a decimal point, which the host parses with the invariant
		// culture; 12.5 could otherwise come out as 12,5 and fail.
		Do(FormattableString.Invariant($"drag {from.x} {from.y} {to.x} {to.y}"));
	}

	void Play(){
		// Start on the main menu opens characters (11), start there opens level select (12), and
		// 192,352 picks a level and starts play (menu 0).
		Do("tap 320 768");
		Do("tap 320 768");
		Do("tap 192 352");
		Assert.Equal(0, game.guiManager.displayMenuID);
	}

	void WaitForGameOver(){
		// Lives go only as birdies leave the screen untouched, so this waits in one-second steps,
		// 300 at most, until menu 2, the game over screen.
		for(int second = 0; second < 300 && game.guiManager.displayMenuID != 2; second++) Do("wait 1");
		Assert.Equal(2, game.guiManager.displayMenuID);
	}

	bool Shows(string text){
		// Images appear as labels whose style name says what they show, so a name like "logo"
		// matches as well as a label's text.
		return GUI.controls.Any(control => control.text == text || control.style?.name == text);
	}

	//runs frames until the condition holds, for ten seconds at most, as a web request takes real time
	void Until(Func<bool> done){
		// A frame runs every 10 ms of real time, since WWW completes on its own task and the game
		// sees that only when a frame resumes its coroutines.
		for(DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; Thread.Sleep(10)) host.Frame();
	}

	Actor[] Birdies(){
		return game.actors.Where(actor => actor.alive).ToArray();
	}

	Actor Bucket(int id){
		return game.buckets.First(bucket => bucket.ID == id);
	}

	int Printed(string line){
		// Splitting on '\n' and trimming drops a '\r' and the indent Describe puts before
		// controls.
		return output.ToString().Split('\n').Count(printed => printed.Trim() == line);
	}

	static void Near(float x, float y, Vector2 point){
		// One pixel either way absorbs float rounding in the world-to-screen conversion.
		Assert.InRange(point.x, x - 1, x + 1);
		Assert.InRange(point.y, y - 1, y + 1);
	}

	[Fact]
	public void MainMenuShowsLogoCreditsAndInstructionsAndStartOpensCharacters(){
		Assert.Equal(1, game.guiManager.displayMenuID);
		Assert.True(Shows("logo"));
		Assert.True(Shows("by SAMPLE STUDIO"));
		Assert.True(Shows("- Drag each birdie to its matching color"));
		Assert.True(Shows("- Join same colors to make a combo"));
		Do("tap 320 768");
		Assert.Equal(11, game.guiManager.displayMenuID);
	}

	[Fact]
	public void CharacterScreenShowsCoinsOfAFirstRunAndStartOpensLevels(){
		Do("tap 320 768");
		Assert.True(Shows(" = 125"));
		Assert.True(Shows("UNLOCK CHARACTERS"));
		Assert.True(Shows("coming soon"));
		Do("tap 320 768");
		Assert.Equal(12, game.guiManager.displayMenuID);
	}

	[Fact]
	public void LevelTwoLoadsItsBackgroundAndTheLowerTwoLevelsDoNothing(){
		Do("tap 320 768");
		Do("tap 320 768");
		Assert.True(Shows("SELECT LEVEL"));
		// Both taps land on the lower row of level buttons and the menu stays at 12, while 448,352
		// starts level index 1.
		Do("tap 192 608");
		Do("tap 448 608");
		Assert.Equal(12, game.guiManager.displayMenuID);
		Do("tap 448 352");
		Assert.Equal(0, game.guiManager.displayMenuID);
		Assert.Equal(1, game.guiManager.currentSelectedLevelIndex);
		Assert.Equal("background_000", game.backgroundImage.name);
	}

	[Fact]
	public void PlaySpawnsDriftingBirdiesAndABirdieInItsBucketScores(){
		Play();
		// Buckets sit 40 pixels in from the corners of the 640x960 screen: 100 top left, 101 top
		// right, 102 bottom left, 103 bottom right.
		Near(40, 40, host.Pixels(Bucket(100)));
		Near(600, 40, host.Pixels(Bucket(101)));
		Near(40, 920, host.Pixels(Bucket(102)));
		Near(600, 920, host.Pixels(Bucket(103)));
		//100 pixels a world unit, on a screen whose height is no multiple of 200
		Assert.Equal(4.8f, Camera.main.orthographicSize, 3);
		// 2.1 seconds rounds to 126 frames at 60 a second, which the next line shows is time for
		// exactly one spawn.
		Do("wait 2.1");
		Actor birdie = Assert.Single(Birdies());
		Assert.NotEqual(new Vector2(320, 480).ToString(), host.Pixels(birdie).ToString());
		Assert.Equal(0.9f, birdie.spriteObject.transform.localScale.x, 3);
		// A birdie of kind k scores only in bucket 100 + k.
		Drag(host.Pixels(birdie), host.Pixels(Bucket(100 + birdie.ID)));
		Assert.Equal(10, Defines.SCORE);
		Assert.Contains("instantiated particle001", output.ToString());
		Assert.Contains("instantiated cornerHitSFX", output.ToString());
		Assert.True(Assert.Single(Birdies()) != birdie);
		Assert.True(Shows("Score: 10"));
		Assert.True(Shows("Best: 0"));
		Assert.Equal(3, GUI.controls.Count(control => control.style.name == "heartFull"));
	}

	[Fact]
	public void DragMovesTheBirdieUnderTheFingerAndGivesItTheMovesSpeed(){
		Play();
		Do("wait 2.1");
		Actor birdie = Birdies()[0];
		Vector2 start = host.Pixels(birdie);
		// The drag starts 150 pixels below the birdie, so it grabs nothing and the birdie only
		// drifts, staying within 30 pixels.
		Drag(new Vector2(start.x, start.y + 150), new Vector2(start.x + 100, start.y + 150));
		Assert.InRange(host.Pixels(birdie).y, start.y - 30, start.y + 30);
		Drag(start, new Vector2(start.x + 150, start.y));
		// After release no birdie is selected (-1); the 150 pixel move right leaves x speed 2, and
		// the later 10 pixel drag left turns it to -1.
		Assert.Equal(-1, game.selectedActorsIndexInActorsArray);
		Assert.Equal(2, birdie.spriteDirectionAndSpeed.x);
		Assert.Equal(0, birdie.spriteDirectionAndSpeed.y);
		Near(start.x + 150, start.y, host.Pixels(birdie));
		Drag(host.Pixels(birdie), new Vector2(host.Pixels(birdie).x - 10, host.Pixels(birdie).y));
		Assert.Equal(-1, birdie.spriteDirectionAndSpeed.x);
	}

	//Two birdies of one kind; the second is dragged onto the first.
	Actor[] Pair(int firstCombo){
		Play();
		Do("wait 4.1");
		Actor[] birdies = Birdies();
		Assert.Equal(2, birdies.Length);
		// Copying the ID makes both birdies one kind whatever was spawned; birdies[0] is taken and
		// birdies[1] keeps the combined combo.
		birdies[1].ID = birdies[0].ID;
		birdies[0].comboMultiplier = firstCombo;
		Drag(host.Pixels(birdies[1]), host.Pixels(birdies[0]));
		return birdies;
	}

	[Fact]
	public void ABirdieDraggedOverOneOfItsKindTakesItAsACombo(){
		Actor[] birdies = Pair(1);
		// With both combos at 1 the result is 2; with the first at 3, as in the next test, it is
		// 5.
		Assert.Equal(2, birdies[1].comboMultiplier);
		Assert.False(birdies[0].alive);
		Assert.Equal(1.0f, birdies[1].spriteObject.transform.localScale.x, 3);
		Assert.Contains("instantiated particle002", output.ToString());
		Assert.Contains("instantiated comboSFX", output.ToString());
		Assert.True(Shows("comboImage"));
		Do("wait 1.5");
		// The combo image is still up after 1.5 s and gone by 2.1 s.
		Assert.True(Shows("comboImage"));
		Do("wait 0.6");
		Assert.False(Shows("comboImage"));
	}

	[Fact]
	public void AComboDoublesAndAddsTheOthersComboAndScoresPerBallTimesCombo(){
		Actor[] birdies = Pair(3);
		Assert.Equal(5, birdies[1].comboMultiplier);
		Drag(host.Pixels(birdies[1]), host.Pixels(Bucket(100 + birdies[1].ID)));
		// 50 is 10 per birdie times the combo of 5.
		Assert.Equal(50, Defines.SCORE);
		Assert.Contains("instantiated cornerHitComboSFX", output.ToString());
	}

	[Fact]
	public void BucketsMoveOneCornerOnAtEachMultipleOf50(){
		Play();
		// Setting the score to 50 starts a turn; at 0.25 s bucket 100 is partway along the top
		// edge, and by 0.6 s each bucket sits one corner on, clockwise.
		Defines.SCORE = 50;
		Do("wait 0.25");
		Assert.InRange(host.Pixels(Bucket(100)).x, 200, 440);
		Do("wait 0.35");
		Near(600, 40, host.Pixels(Bucket(100)));
		Near(600, 920, host.Pixels(Bucket(101)));
		Near(40, 40, host.Pixels(Bucket(102)));
		Near(40, 920, host.Pixels(Bucket(103)));
		// 60 is no multiple of 50, so nothing moves; 100 turns them once more.
		Defines.SCORE = 60;
		Do("wait 0.6");
		Near(600, 40, host.Pixels(Bucket(100)));
		Defines.SCORE = 100;
		Do("wait 0.6");
		Near(600, 920, host.Pixels(Bucket(100)));
		Near(40, 920, host.Pixels(Bucket(101)));
		Near(600, 40, host.Pixels(Bucket(102)));
		Near(40, 40, host.Pixels(Bucket(103)));

		//a new game starts from the corners and turns again at 50
		Defines.LIFE_LEFT = 0;
		Do("wait 0.1");
		// Lives at 0 end the game, and the tap at 320,796 plays again.
		Do("tap 320 796");
		Do("wait 0.1");
		Near(40, 40, host.Pixels(Bucket(100)));
		Defines.SCORE = 50;
		Do("wait 0.6");
		Near(600, 40, host.Pixels(Bucket(100)));
	}

	[Fact]
	public void EachKindScoresOnlyInItsOwnBucket(){
		Play();
		Do("wait 2.1");
		// An interval this long keeps a single birdie on screen for the whole loop.
		Defines.ACTOR_SPAWN_TIME_INTERVAL = 1000;
		for(int kind = 0; kind < 4; kind++){
			Actor birdie = Assert.Single(Birdies());
			birdie.ID = kind;
			// Dropping on the three other buckets neither scores nor costs a life, as the final
			// check of 3 lives shows.
			foreach(Actor bucket in game.buckets.Where(bucket => bucket.ID != 100 + kind)){
				Drag(host.Pixels(birdie), host.Pixels(bucket));
				Assert.True(birdie.alive);
			}
			Assert.Equal(10 * kind, Defines.SCORE);
			Drag(host.Pixels(birdie), host.Pixels(Bucket(100 + kind)));
			Assert.False(birdie.alive);
			Assert.Equal(10 * kind + 10, Defines.SCORE);
		}
		Assert.Equal(3, Defines.LIFE_LEFT);
	}

	[Fact]
	public void ABirdieLeavingTheScreenCostsExactlyOneLife(){
		Play();
		Do("wait 2.1");
		Actor birdie = Birdies()[0];
		int kind = birdie.ID;
		// Dropped 5 pixels from the top edge, the birdie is off screen within 0.2 s.
		Drag(host.Pixels(birdie), new Vector2(320, 5));
		Do("wait 0.2");
		Assert.Equal(2, Defines.LIFE_LEFT);
		Assert.False(birdie.alive);
		Assert.Equal("splat_00" + kind, Assert.Single(GameObject.FindGameObjectsWithTag("splat")).name);
		Assert.Equal(1, Printed("the phone vibrates"));
		Assert.Contains("instantiated cornerMissedSFX", output.ToString());
		Assert.Equal(2, GUI.controls.Count(control => control.style.name == "heartFull"));
		Assert.Equal(1, GUI.controls.Count(control => control.style.name == "heartEmpty"));
	}

	[Fact]
	public void GameOverShowsTheScoreSavesANewBestAndBothButtonsRestart(){
		Play();
		// Set high for a new best; the score is read back after game over, and 250 / 20 gives 12
		// coins.
		Defines.SCORE = 250;
		WaitForGameOver();
		int score = Defines.SCORE;
		Assert.True(Shows("Score: " + score));
		Assert.True(Shows("Best: " + score));
		Assert.True(Shows(" = " + score / 20));
		Assert.Equal(score, PlayerPrefs.GetInt("BestScore"));
		Do("wait 0.1");
		// Track 2 follows a new best; the second game, which doesn't beat it, gets track 1.
		Assert.Equal("track 2", game.camera.audio.clip.name);
		Assert.Equal(1, Printed("ad: interstitial shown"));
		// 320,638 returns to the main menu and adds the game's coins, here 125 + 12.
		Do("tap 320 638");
		Assert.Equal(1, game.guiManager.displayMenuID);
		Assert.Equal(125 + score / 20, game.totalMoneyEarned);
		Assert.Equal(0, Defines.SCORE);
		Assert.Equal(3, Defines.LIFE_LEFT);
		Assert.Equal(Defines.ACTOR_SPAWN_TIME_INTERVAL_DEFAULT, Defines.ACTOR_SPAWN_TIME_INTERVAL);
		Assert.Empty(GameObject.FindGameObjectsWithTag("splat"));
		Assert.Empty(Birdies());

		Do("tap 320 768");
		Do("tap 320 768");
		Do("tap 192 352");
		Defines.SCORE = 40;
		WaitForGameOver();
		int second = Defines.SCORE;
		Assert.True(Shows("Best: " + score));
		Do("wait 0.1");
		Assert.Equal("track 1", game.camera.audio.clip.name);
		Do("tap 320 796");
		Assert.Equal(0, game.guiManager.displayMenuID);
		// 320,796 goes straight back into play; the saved coins are 125 + 12 + 40 / 20.
		Assert.Equal(125 + score / 20 + second / 20, PlayerPrefs.GetInt("totalMoneyEarned"));
		Assert.Equal(3, Defines.LIFE_LEFT);
		Assert.Empty(Birdies());
	}

	[Fact]
	public void BestScoreAndCoinsLastBetweenRuns(){
		Play();
		Defines.SCORE = 40;
		Defines.LIFE_LEFT = 0;
		Do("wait 0.1");
		Do("tap 320 638");
		// Run resets the static state but keeps the saved-values file, so the best of 40 and 40 /
		// 20 = 2 coins, 127 in all, come back.
		Run();
		Assert.Equal(40, Defines.BEST_SCORE);
		Do("tap 320 768");
		Assert.True(Shows(" = 127"));
	}

	[Fact]
	public void BackShowsTheQuitDialogNoClosesItAndYesQuits(){
		Do("back");
		Assert.True(Shows("EXIT GAME???"));
		// 450,460 is the dialog's No; 250,460 below is Yes.
		Do("tap 450 460");
		Assert.False(Shows("EXIT GAME???"));
		Assert.False(Application.isQuitting);
		Do("back");
		Do("tap 250 460");
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void MusicLoopsTrackZeroOnlyAndRestartsOnlyOnChange(){
		Do("wait 1");
		// Sixty frames pass, but track 0 is printed once, as music restarts only when the track
		// changes.
		Assert.Equal(1, Printed("music plays track 0, looping"));
		AudioManager.audioClipMusicIDToPlay = 1;
		Do("wait 1");
		Assert.Equal(1, Printed("music plays track 1, once"));
		Assert.False(game.camera.audio.loop);
	}

	[Fact]
	public void ALevelLoadRequestsAnInterstitialThatGameOverShowsAndARestartClears(){
		Assert.True(AdMob.isInterstitalReady());
		Play();
		Defines.LIFE_LEFT = 0;
		Do("wait 0.1");
		Assert.True(game.isAdmobInstertialBeingDisplayed);
		Assert.False(AdMob.isInterstitalReady());
		Do("tap 320 796");
		Assert.False(game.isAdmobInstertialBeingDisplayed);
		Assert.True(AdMob.isInterstitalReady());
	}

	[Fact]
	public void WithoutInterstitialsOnlyBannersShowUpToTheRatioThenAnInterstitial(){
		Defines.SHOW_INTERSTITIALS_ONLY = false;
		Play();
		for(int gameOver = 1; gameOver <= 4; gameOver++){
			Defines.LIFE_LEFT = 0;
			Do("wait 0.1");
			// Game overs one to three each put up a banner that the restart takes down; the fourth
			// shows an interstitial instead, so gameOver / 4 counts 0, 0, 0, 1.
			Assert.Equal(Math.Min(gameOver, 3), Printed("ad: Banner shown at BottomCenter"));
			Assert.Equal(gameOver / 4, Printed("ad: interstitial shown"));
			Do("tap 320 796");
			Assert.Equal(Math.Min(gameOver, 3), Printed("ad: banner taken down"));
		}
		Assert.Equal(0, game.bannerDisplayCounter);
	}

	[Fact]
	public void RegistrationPostsTheDeviceToTheStudio(){
		TcpListener studio = new TcpListener(IPAddress.Loopback, 0);
		studio.Start();
		string request = "";
		//answers every post, also one that an earlier test's game left on its way to this port
		Task.Run(() => {
			while(true){
				using TcpClient client = studio.AcceptTcpClient();
				NetworkStream stream = client.GetStream();
				string received = "";
				byte[] buffer = new byte[4096];
				// Reading stops at the form's graphicsMemory field or when the client closes;
				// request keeps the last post received.
				for(int read = 1; read > 0 && !received.Contains("graphicsMemory="); received += Encoding.ASCII.GetString(buffer, 0, read)) read = stream.Read(buffer);
				request = received;
				stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 5\r\nConnection: close\r\n\r\nsaved"));
			}
		});
		// Set before Run so the game's post reaches this listener as its proxy, which is why the
		// request line carries the full URL.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)studio.LocalEndpoint).Port);
		Run();
		Until(() => Printed("Data has been sent to mysql") > 0);
		studio.Stop();
		Assert.Equal(1, Printed("Android device has successfully been registered"));
		Assert.StartsWith("POST http://www.gamestudio.example/mobileApps/stumbleuponthebraves/insertAndroidDeviceID.php", request);
		Assert.Contains("deviceID=" + Environment.MachineName + "&deviceType=Desktop&deviceModel=", request);
		Assert.Equal(1, Printed("saved"));
		Assert.Equal(1, Printed("Data has been sent to mysql"));
	}

	[Fact]
	public void APostThatFailsLogsItsErrorAndAFailedRegistrationRegistersAgain(){
		// Nothing listens on the default proxy port, so the post's logged error holds the system's
		// connection refused message.
		Until(() => output.ToString().Contains("Connection refused"));
		Assert.Contains("Connection refused", output.ToString());
		Assert.Equal(0, Printed("Data has been sent to mysql"));
		// A failed registration makes the game register again, and the next frame's answer prints
		// a second success line.
		GoogleCloudMessagingManager.registrationFailed("SERVICE_NOT_AVAILABLE");
		Assert.Equal(1, Printed("REGISTRATION TO GCM FAILED : SERVICE_NOT_AVAILABLE"));
		Do("wait 0.1");
		Assert.Equal(2, Printed("Android device has successfully been registered"));
	}

	[Fact]
	public void HighScoreScreenShowsItsBackgroundAndReturnsToTheMainMenu(){
		// The command sets menu 3 directly.
		Do("menu 3");
		Assert.True(Shows("bestText"));
		Do("tap 320 680");
		Assert.Equal(1, game.guiManager.displayMenuID);
	}

	[Fact]
	public void DebugLabelsShowTouchPositionsAndWhetherAnInterstitialIsReady(){
		Do("debug");
		// With no touch this frame both positions read zero.
		Assert.True(Shows("TouchGUIPosition: (0.0, 0.0)"));
		Assert.True(Shows("TouchWorldPosition: (0.0, 0.0)"));
		Assert.True(Shows("is interstitial loaded: True"));
	}
}
