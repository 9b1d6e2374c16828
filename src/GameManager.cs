/*
 * Runs a first-person shooting round on an object that also carries a Camera and an AudioSource.
 * OnGUI does most of the work on each GUI event: it draws the crosshair and health bar, fires
 * while the on-screen fire button is held, and ends the round when health reaches zero. A shot
 * goes from firedownBtnScript through DrawGamePlayGUI to BulletFire, which spends ammunition,
 * starts reloads and calls OnColliderHit; that raycast stores its result in hit, which the Hit*
 * methods then read to score kills, play death animations and spawn effects. Health comes from the
 * static MAX_HEALTH, and the static isPause and isSnipper flags, set by the button handlers,
 * switch between play, pause and zoom. Update reacts to RocketSoldierAI's rocket flag with an
 * explosion and a shake, and LateUpdate shows the muzzle flash on the frame after a shot.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


/// <summary>
/// RequireComponent only ensures a CharacterController; the GetComponent calls below also expect an
/// AudioSource and a Camera on this same GameObject.
/// </summary>
[System.Serializable]
[RequireComponent(typeof(CharacterController))]

public class GameManager : MonoBehaviour {
    public GameObject prefebFireEffect;
    public GameObject prefebTerrain;
    public GameObject gunFireFlamePos;
    public GameObject gunFireFlame ;
    public GameObject GunMachine  ;
    /// <summary>
    /// Holds only the most recently spawned hit effect; each spawn overwrites it and schedules its
    /// own Destroy, so earlier effects still disappear on time.
    /// </summary>
    private GameObject fireEffect ;
    private GameObject enemyRegdoll;
    public GameObject heliAudio ;
    public GameObject explosion ;
    public GameObject waterEffect;
    public GameObject woodEffect;
    public GameObject metalEffect;
    public GameObject concreteEffect ;
    public GameObject enemyModel ;
    private Vector2 touchDeltaPosition ;

    /// <summary>
    /// Rounds left in the current magazine; BulletFire spends one per shot and ReloadWeapon refills
    /// it to 30.
    /// </summary>
    private int playerGunBurst   = 30;
    /// <summary>
    /// Whole-second Time.time before which firing and zoom are blocked; set by ReloadWeapon.
    /// </summary>
    private int timeReload ;
    /// <summary>
    /// Whole-second Time.time after which the empty-gun sound may play again.
    /// </summary>
    private int DFireTime;
    /// <summary>
    /// Reserve rounds; each reload takes 30, so 90 allows three reloads after the first magazine,
    /// 120 shots in all.
    /// </summary>
    private int countReload    = 90;

    private int INITIAL_HEALTH  = 1000;
    public int[] enemyPower ;

    public Text currentScoreText ;
    public Text bestScoreText ;
    /// <summary>
    /// Filled by the raycast in OnColliderHit and read afterwards by every Hit* method, so those
    /// methods only make sense right after that raycast has hit something.
    /// </summary>
    public RaycastHit hit ;
    public AnimationClip DieAnim, DieAnimSquat, DieAnimRG;
    public AudioClip waterSound  ;
    public AudioClip buttonClick ;

    public bool isAnimPlaying1 ;
    public bool isAnimPlaying2 ;
    public bool isAnimPlayingRG ;
    public bool enemyHit     = false;

    /// <summary>
    /// These statics outlive a scene reload; Start resets isPause, isSnipper and MAX_HEALTH at the
    /// start of each round.
    /// </summary>
    [System.NonSerialized]
    public static bool isSnipper  = false;
    [System.NonSerialized]
    public static bool isPause ;
    [System.NonSerialized]
    public static float MAX_HEALTH = 1000;
    private bool isReloadSec  = false;
    private bool istexFire      = true;
    private bool isAdsPause   = true ;

    public bool playerDead;

    public AudioClip ReloadSound ;
    public AudioClip FireSound ;
    public AudioClip playerBurstSound ;
    public AudioClip metalSound ;
    public AudioClip woodSound ;
    public AudioClip concreteSound ;
    public AudioClip shellSound;
    public AudioClip heliHitSound;
    public AudioClip playerGotHit;
    public AudioClip circleBackSound;
    public AudioClip ctAffirmSound, allQuietSound, anyoneSeeAnythingSound, nothingHappeningOverHereSound, ctEnemysSound, theresTooManyOfThemSound, ctInposSound;
    public AudioClip hit1EnemyDownSound, hit2GoodShotCommanderSound, hit3WellDoneSound, hit4TheActionsHereSound, hit5TheyWontGetAwaySound;
    public AudioClip powerThirtydownOhManSound,powerDownFityFireassisSound, powerDownSeventySound, powerDownNintyblowSound;

    /// <summary>
    /// The screen size is captured once, when the component is created; all GUI layout scales from
    /// these values, so a later resolution change is not picked up.
    /// </summary>
    private float SW = Screen.width;
    private float SH = Screen.height;

    public GUISkin guiSkin ;
    private Texture texsnipperPointer ;
    public GUIStyle  texPause ;
    private Texture texFire;
    private Texture texFire1;
    public GUIStyle  texSnipper ;
    private Texture targetPointer;
    private Texture clockBG;
    private Texture clockFG;
    public GUIStyle  texResume;
    public GUIStyle   texRestart;
    public GUIStyle   texMenu;
    private Texture texBG;
    private Texture texBGPause;
    private Texture texBGOver;
    private float currentHealth ;

    private float clockFGMaxWidth ;
    private int btnHealthX;
    private int btnHealthY;
    private int btnHealthWidth;
    private int btnHealthHeight;

    public int WEAPON_GUN=1;
    public int SelWeapon ;

    private Rect rectFire ;

    private int score ;
    private int bestScore ;
    /// <summary>
    /// A single hit counter shared by every helicopter enemy, not kept per enemy; see
    /// HeliStandingEnemy.
    /// </summary>
    public int heliEnemyHealth ;

    public GameObject Player_Gun;
    public CharacterController character;


    float cameraShakeFactor = 0.2f;

    /// <summary>
    /// True while the on-screen fire button is held; DrawGamePlayGUI fires on each GUI event while
    /// it is set.
    /// </summary>
    bool isdown;

    public Renderer muzzleFlash;

    /// <summary>
    /// Starts at -10 so that Time.frameCount - 1 cannot match it before the first shot, and the
    /// flash stays hidden.
    /// </summary>
    int m_LastFrameShot = -10;

    public MouseLock Script;
    public CameraRotation rotationScript;
    public Transform cameraPos;


    bool isDeathAds;
    public GameObject pauseObj;

    public GameObject zoomImage;
    public GameObject gameOver;
    public AudioClip explosionSound;

    /// <summary>
    /// Each flag records that one low-health voice line has played, so BreathSound plays each line
    /// only once per round.
    /// </summary>
    private bool isHealthFirstSoundPlay;
    private bool isHealthSecondSoundPlay;
    private bool isHealthThirdSoundPlay;
    private bool isHealthForthSoundPlay;

    private bool isFireButtonTexture;

    public Rigidbody GOPos;

    /// <summary>
    /// The constructor runs before serialized values are applied, so an Inspector value for
    /// SelWeapon replaces this default.
    /// </summary>
    public GameManager()
    {
        SelWeapon = WEAPON_GUN;
    }

    void Start()
    {
		isHealthFirstSoundPlay  = false;
		isHealthSecondSoundPlay  = false;
		isHealthThirdSoundPlay = false;
		isHealthForthSoundPlay = false;
		
		
        muzzleFlash.enabled = false;
		
		// A square area at the upper right, sized by screen height; at 1920x1080 it is about 233
		// px wide and placed at (1664, 108).
		rectFire     = new Rect(SW - SH * 0.237f ,SH - SH * 0.9f   ,SH * 0.216f , SH * 0.216f);
		
		// Must come before the next lines, because clockFG is loaded here and then read for its
		// width.
		loadResources();
		
		isAdsPause = true;
		clockFGMaxWidth   = clockFG.width;
		// Health starts at 100 because OnGUI reads it out of 100 while MAX_HEALTH is still at its
		// initial value.
		currentHealth   = 100;
		
		// The bar follows screen height: at SH 1080 it is 358 x 46 px and placed at (21, 21) after
		// truncation to int.
		btnHealthWidth   = (int)(SH * 0.332f);
		btnHealthHeight  = (int)(SH * 0.043f);
		btnHealthX  = (int)(SH * 0.02f);
		btnHealthY  = (int)(SH * 0.02f);
		// Writes into the shared GUISkin asset, which needs at least three custom styles; the font
		// sizes also follow screen size.
		guiSkin.customStyles[0].fontSize = (int)(SH * 0.032f);
		guiSkin.customStyles[1].fontSize = (int)(SH * 0.052f);
		guiSkin.customStyles[2].fontSize = (int)(SW * 0.020f);
		
		isPause = false;
		isSnipper = false;
		MAX_HEALTH = INITIAL_HEALTH;
		// GetInt returns 0 when no best score has been saved.
		bestScore = PlayerPrefs.GetInt("bestScore");
		// Only the exact string "False" mutes; a missing key reads as an empty string, so a first
		// run falls to the else branch and stores "True".
		if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			AudioListener.volume = 0;
		}
		else
		{
			PlayerPrefs.SetString("SoundOn","True");
			AudioListener.volume = 1;
		}
		
		
		// heliAudio stays active only when sound is on.
		heliAudio.SetActive(PlayerPrefs.GetString("SoundOn") == "True");
		
    }

    /// <summary>
    /// Loads textures by name from a Resources folder. Each button style gets its normal image plus
    /// one selector image shared by the hover and active states. A name that does not resolve
    /// leaves that field null.
    /// </summary>
    public void loadResources()
    {
        texPause.normal.background = Resources.Load<Texture2D> ("texPause1");
        texPause.hover.background  = Resources.Load<Texture2D> ("pause-selector");
        texPause.active.background  = Resources.Load<Texture2D> ("pause-selector");
		
	
		
		
        texFire           = Resources.Load<Texture> ("texFire");
        texFire1           = Resources.Load<Texture> ("fire-button-selector");


        texSnipper.normal.background = Resources.Load<Texture2D> ("texSnipper");
        texSnipper.hover.background  = Resources.Load<Texture2D> ("zoom-button-selector");
        texSnipper.active.background  = Resources.Load<Texture2D> ("zoom-button-selector");

        targetPointer     = Resources.Load("texTargetPointer", typeof(Texture))  as Texture ;
        clockBG           = Resources.Load("clockBG", typeof(Texture))  as Texture;
        clockFG           = Resources.Load("clockFG", typeof(Texture))  as Texture;

        texResume.normal.background = Resources.Load<Texture2D> ("texResume");
        texResume.hover.background = Resources.Load<Texture2D> ("resume-selector");
        texResume.active.background = Resources.Load<Texture2D> ("resume-selector");

        texRestart.normal.background =  Resources.Load<Texture2D> ("texRestart");
        texRestart.hover.background =  Resources.Load<Texture2D> ("replay-selector");
        texRestart.active.background =  Resources.Load<Texture2D> ("replay-selector");


        texMenu.normal.background = Resources.Load<Texture2D> ("texMenu");
        texMenu.hover.background = Resources.Load<Texture2D> ("yes-selector");
        texMenu.active.background = Resources.Load<Texture2D> ("yes-selector");

        texBG             = Resources.Load("texBG", typeof(Texture))  as Texture;
        texBGPause        = Resources.Load("game-paused-bg", typeof(Texture))  as Texture;
        texBGOver         = Resources.Load("game-over-bg", typeof(Texture))  as Texture;


        texsnipperPointer = Resources.Load("snipper", typeof(Texture))  as Texture;

    }

    void LateUpdate()
    {
        // OnGUI, which sets m_LastFrameShot, runs after LateUpdate, so the flash shows on the frame
        // after a shot.
        if (m_LastFrameShot == Time.frameCount - 1)
        {
            muzzleFlash.enabled = true;
        }

        else{
               muzzleFlash.enabled = false;            
            }
    }
    /// <summary>
    /// RocketSoldierAI.isRocketFire is a one-shot static flag; it is cleared here as soon as the
    /// explosion starts, so each rocket triggers one explosion, one sound and one shake.
    /// </summary>
    void Update() {

        if (RocketSoldierAI.isRocketFire) {
            explosion.gameObject.SetActive(true);
            explosion.gameObject.GetComponent<ParticleSystem>().Play();
            RocketSoldierAI.isRocketFire = false;
            AudioSource.PlayClipAtPoint(explosionSound, transform.position);
            // Shake runs at once and then every 0.1 s, raising the Player object each time, until
            // StopShake cancels it 0.7 s later and sets the height back.
            InvokeRepeating("Shake", 0, 0.1f);
            Invoke("StopShake", 0.7f);

        }
        // isAdsPause is cleared on the first Update after Start or resumeBtnScript sets it.
        if (isAdsPause) {
            isAdsPause = false;
        }
        // After death this runs every frame: the object named heliInterier is moved far away,
        // camera rotation is turned off, and this object sinks at 0.2 × 0.3 = 0.06 units per
        // second while cameraPos's local y is above 0.15.
        if (playerDead) { 
            GameObject.Find ("heliInterier").transform.localPosition = new Vector3 (100, 100, 100);
            rotationScript.enabled =false;
            if(cameraPos.localPosition.y > 0.15f)
            transform.Translate (new Vector3 (0,-0.2f, 0) * Time.deltaTime * 0.3f);
        }
        // Escape only sets the flag; OnGUI opens the pause dialog on its next call.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            isPause = true;
        }
       
    }
    /// <summary>
    /// OnGUI calls this on every GUI event once health is zero, so repeats are expected: isDeathAds
    /// limits the ad to one showing, and the best score is written only while the score still
    /// exceeds it.
    /// </summary>
    public void OnDeath() {
        if (!isDeathAds) {
            AdManager.showUnityAd();
            isDeathAds = true;

        }
        if (score > bestScore) {
            bestScore = score;
            PlayerPrefs.SetInt ( "bestScore", bestScore);
            PlayerPrefs.Save() ;
        }
        heliAudio.SetActive(false);
        Script.enabled = false;
        Player_Gun.SetActive(false);
        gameOver.SetActive(true);
    }
    /// <summary>
    /// Unity can call this several times per frame, once per GUI event, so every step here can
    /// repeat within one frame, including firing through DrawGamePlayGUI.
    /// </summary>
    void OnGUI() {
        BreathSound ();
        // Draws the crosshair at half its texture size: a 128 px texture is drawn 64 px wide,
        // starting 34.6 px left of the screen center.
        if( currentHealth > 0  && !isSnipper)
            GUI.DrawTexture( new Rect( SW / 2  - (targetPointer.width / 3.7f), SH/2 - (targetPointer.height / 3.4f), targetPointer.width / 2, targetPointer.height / 2), targetPointer);
        if (!isPause && currentHealth > 0 )
            DrawGamePlayGUI ();

        float fillWidth;
        // At the initial maximum, health is out of 100; otherwise health is replaced by MAX_HEALTH
        // and read out of INITIAL_HEALTH. With btnHealthWidth 359, 100 health gives a 292 px fill.
        if (MAX_HEALTH == INITIAL_HEALTH) { 
            fillWidth  = ( currentHealth / 100 ) * btnHealthWidth / 1.23f ;
        } else {
            // Once MAX_HEALTH moves off 1000, it overwrites currentHealth on every call. For
            // example, MAX_HEALTH 500 gives a fill of 0.5 × btnHealthWidth / 1.23, and MAX_HEALTH
            // 0 brings currentHealth to 0, which ends the round below.
            currentHealth  = ( MAX_HEALTH ) ;
            fillWidth  = ( currentHealth / INITIAL_HEALTH ) * btnHealthWidth / 1.23f ;
        }

        // The fill is drawn before the frame, so clockBG paints over clockFG wherever they
        // overlap.
        GUI.DrawTexture( new Rect(SH * 0.059f , btnHealthY + btnHealthY * 1.8f, fillWidth  , btnHealthHeight - btnHealthHeight * 1.6f) , clockFG);

        GUI.DrawTexture( new Rect(btnHealthX, btnHealthY, btnHealthWidth , btnHealthHeight) , clockBG);

        // The skin is assigned after the bar is drawn, so it affects the later GUI calls of this
        // event and all calls in the events that follow.
        GUI.skin = guiSkin;
        currentScoreText.text = "Score : " + score ;
        // Reads the stored best score on each GUI event; OnDeath updates it.
        bestScoreText.text    = "Best : " + PlayerPrefs.GetInt("bestScore") ;
        if (isPause && currentHealth > 0 ) {
            heliAudio.SetActive(false);
            DrawPauseDialog ();
        }
        // Death is detected here rather than in Update, so playerDead is first set during a GUI
        // event.
        if (currentHealth <= 0) {
            playerDead = true;
            OnDeath ();

        }


    }

    public void DrawPauseDialog() {
        pauseObj.SetActive(true);
    }

    /// <summary>
    /// The thresholds are checked from highest to lowest against MAX_HEALTH. A drop from 1000
    /// straight to 450 passes both 700 and 500, so both lines start in the same call and overlap.
    /// </summary>
    public void BreathSound() {
        isHealthFirstSoundPlay = PlayHealthSound (700, isHealthFirstSoundPlay, powerDownSeventySound);
        isHealthSecondSoundPlay = PlayHealthSound (500, isHealthSecondSoundPlay, powerDownFityFireassisSound);
        isHealthThirdSoundPlay = PlayHealthSound (300, isHealthThirdSoundPlay, powerThirtydownOhManSound);
        isHealthForthSoundPlay = PlayHealthSound (100, isHealthForthSoundPlay, powerDownNintyblowSound);
    }

    // Plays the voice line once, when health has fallen to the given level.
    bool PlayHealthSound(float health, bool played, AudioClip clip) {
        if (played || MAX_HEALTH > health)
            return played;
        GetComponent<AudioSource>().PlayOneShot(clip , 1);
        return true;
    }

    /// <summary>
    /// The guard repeats OnGUI's own check, so this method does nothing if it is called while
    /// paused or dead.
    /// </summary>
    public void DrawGamePlayGUI() {

        if(isPause || currentHealth <= 0)
            return ;


        // The field of view is set on every call: 10 degrees with the scope overlay while zoomed,
        // 40 without it.
        if( isSnipper){
        	
        	
			GetComponent<Camera> ().fieldOfView = 10f ;
            zoomImage.SetActive(true);	
			 
		}
		else {
			GetComponent<Camera> ().fieldOfView = 40f ;
            zoomImage.SetActive(false);
		}


        // BulletFire may run several times per frame here; its check on GunMachine's Animation
        // limits firing to one shot per Fire animation.
        if (isdown) {
			BulletFire();
		
            // istexFire mirrors the fire button: false while it is held, true once it is released.
            istexFire = false;
        }
        else {
            istexFire = true;
        }

    }
    /// <summary>
    /// Pausing mutes all audio through AudioListener.volume; resumeBtnScript restores it only when
    /// the SoundOn preference is "True".
    /// </summary>
    public void pauseBtnScript() {
        GetComponent<AudioSource>().PlayOneShot (buttonClick, 2f);
        AdManager.showUnityAd();
        isPause = true;
        AudioListener.volume = 0;
    }

    /// <summary>
    /// Hides the pause dialog and clears isPause, so OnGUI resumes gameplay drawing on its next
    /// call.
    /// </summary>
    public void resumeBtnScript() {
        isPause = false;
        isAdsPause = true;
        if (PlayerPrefs.GetString("SoundOn") == "True") {
			heliAudio.SetActive(true);
			AudioListener.volume = 1;
		} 
		pauseObj.SetActive(false);
        GetComponent<AudioSource>().PlayOneShot (buttonClick, 2f);
		
    }

    /// <summary>
    /// Starts the loading indicator, hides both overlays and loads scene index 1.
    /// </summary>
    public void rePlayBtnScript() {
        if (PlayerPrefs.GetString("SoundOn") == "True") {
			heliAudio.SetActive(true);
			AudioListener.volume = 1;
		}
        GetComponent<AudioSource>().PlayOneShot (buttonClick, 2f);
        StartCoroutine (Load ());

		pauseObj.SetActive(false);
        gameOver.SetActive(false);
        Application.LoadLevel (1);
    }

    /// <summary>
    /// Loads scene index 0, then requests an AdMob ad through AdManager.
    /// </summary>
    public void menuBtnScript() {
        if (PlayerPrefs.GetString("SoundOn") == "True") {
            AudioListener.volume = 1;
        }
        GetComponent<AudioSource>().PlayOneShot (buttonClick, 2f);

        StartCoroutine (Load ());

		pauseObj.SetActive(false);
        gameOver.SetActive(false);
        Application.LoadLevel (0);
        AdManager.showAdMob ();
    }

    /// <summary>
    /// Zoom cannot be toggled until the reload window has passed.
    /// </summary>
    public void zoomBtnScript() {
        if (Time.time <= timeReload)
            return;

        isSnipper = !isSnipper;
    }

    public void firedownBtnScript() {
        isdown = true;
    }
    public void fireUpBtnScript() {
        isdown = false;
    }
    /// <summary>
    /// A shot needs the reload time to have passed, a reserve that is not negative, a round in the
    /// magazine and no animation playing on GunMachine; the Reload animation started by
    /// ReloadWeapon therefore also blocks shots.
    /// </summary>
    public void BulletFire() {
        if (!(Time.time <= timeReload) && countReload >= 0 && playerGunBurst > 0 && !GunMachine.GetComponent<Animation> ().isPlaying) {

            // Read by LateUpdate to show the muzzle flash.
            m_LastFrameShot = Time.frameCount;

            AudioSource.PlayClipAtPoint(FireSound, transform.position);

            GetComponent<AudioSource> ().PlayOneShot (shellSound, 1);

            GunMachine.GetComponent<Animation> ().Play("Fire");

            if(playerGunBurst > 0 )
                playerGunBurst -- ;

            // The magazine's last round starts the reload at once, as long as reserve rounds
            // remain; once countReload reaches 0 the gun stays empty.
            if(!(Time.time <= timeReload) && playerGunBurst <= 0 && countReload > 0 ) {
                ReloadWeapon () ;
            }
            OnColliderHit();
        }
        // Empty-gun sound, rate-limited by DFireTime: played at Time.time 12.7, it sets DFireTime
        // to 13, so the next one can come just after 13, 0.3 s later.
        if (playerGunBurst <= 0 && !(Time.time <= DFireTime )) {
            DFireTime = (int)Time.time + 1 ;
            AudioSource.PlayClipAtPoint(playerBurstSound , transform.position) ;
        }

    }
    /// <summary>
    /// Sets the reload window from the truncated current second: at Time.time 10.6, timeReload
    /// becomes 14, which blocks fire and zoom for 3.4 s. The magazine is refilled at once; the
    /// window only delays its use.
    /// </summary>
    public void ReloadWeapon() {
        AudioSource.PlayClipAtPoint(ReloadSound, transform.position);
        GunMachine.GetComponent<Animation> ().Play("Reload");
        timeReload = (int)Time.time + 4;
        isReloadSec = true;
		
        countReload -= 30;		//total bullets 90
		
        playerGunBurst = 30;//player bullets
    }

    /// <summary>
    /// Casts a ray from the center of the main camera's view and stores the result in hit before
    /// acting on the collider's tag; a miss returns with no effect or sound.
    /// </summary>
    public void OnColliderHit() {
        Ray ray =  Camera.main.ViewportPointToRay(new Vector3(0.5f , 0.5f , 0));	//for view new camera position for raycast
        
		if (!Physics.Raycast (ray, out hit))
            return ;
		string tag = hit.collider.tag ;
		
        // Enemy tags go to the Hit* methods, which read hit. Surface tags spawn that surface's
        // effect at the impact point for 1 s, with its sound. Any other tag only prints.
        if(tag == "Enemy1" ){
            HitEnemy1 ();
        }
        else if(tag =="Enemy2"){
            HitEnemy2 ();
        }
		else if(tag =="Enemy3"){
            HitEnemy3 ();
        }
        else if(tag =="TopEnemy"){
            HitTopEnemy ();
        }
        else if(tag =="HeliStandingEnemy") {
            HeliStandingEnemy ();
        }
        else if(tag =="HeliSittingEnemy") {
            HeliSittingEnemy ();
        }
		
        else if(tag == "Metal") {


            fireEffect = (GameObject)Instantiate(metalEffect, hit.point ,transform.rotation);

            Destroy(fireEffect , 1f);
            GetComponent<AudioSource>().PlayOneShot(metalSound , 2f);


        }
        else if(tag == "Wood") {

            fireEffect = (GameObject)Instantiate(woodEffect , hit.point ,transform.rotation);

            Destroy(fireEffect , 1f);
            GetComponent<AudioSource>().PlayOneShot(woodSound , 2f);
        }
        else if(tag == "Concrete") {

            fireEffect = (GameObject)Instantiate(concreteEffect ,hit.point ,transform.rotation);

            Destroy(fireEffect , 1f);
            GetComponent<AudioSource>().PlayOneShot(concreteSound , 2f);

        }
        else if(tag == "Water") {

            fireEffect = (GameObject)Instantiate(waterEffect ,hit.point ,transform.rotation);

            Destroy(fireEffect , 1f);
            GetComponent<AudioSource>().PlayOneShot(waterSound , 5f);
        }
        else { 	//else condition only for checking where is collider not giving hit position
            print ("Nothing");
        }
    }

    /// <summary>
    /// Starts the Handheld activity indicator, then yields once with a zero-second wait.
    /// </summary>
    public IEnumerator Load() {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();

        yield return new WaitForSeconds(0) ;
    }

    /// <summary>
    /// Every hit spawns a short impact effect, replays the death animation on layer 2 and schedules
    /// the enemy's destruction 2.5 s later.
    /// </summary>
    public void HitEnemy1() {
        fireEffect = (GameObject)Instantiate(prefebFireEffect ,hit.point,transform.rotation);
        Destroy(fireEffect , 0.25f);
        // Score, voice line and body come only from the first hit; later hits while the death
        // animation plays still restart it.
        if (!hit.collider.GetComponent<Animation>().IsPlaying ("Daying_on_belt")) {
            score += 10;
            PlayeHitSound ();
            enemyRegdoll = (GameObject)Instantiate (enemyModel, hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.localRotation);
        }

        hit.collider.gameObject.GetComponent<Animation> ()["Daying_on_belt"].layer = 2;
        hit.collider.gameObject.GetComponent<Animation> ().Play ("Daying_on_belt");
        Destroy (hit.collider.gameObject, 2.5f);

    }

    /// <summary>
    /// Follows the HeliStandingEnemy-free pattern of HitEnemy1 with the squat death at 0.7 speed on
    /// layer 3 and removal after 1.5 s; no extra body is spawned here.
    /// </summary>
    public void HitEnemy2() {
        fireEffect = (GameObject)Instantiate(prefebFireEffect ,hit.point,transform.rotation);
        Destroy(fireEffect , 0.25f);
        if (!hit.collider.GetComponent<Animation>().IsPlaying ( "Daying_squat")) {
            PlayeHitSound ();
            score += 10;
        }
        hit.collider.gameObject.GetComponent<Animation> ()["Daying_squat"].speed = 0.7f;
        hit.collider.gameObject.GetComponent<Animation>() ["Daying_squat"].layer = 3;
        hit.collider.gameObject.GetComponent<Animation>().Play("Daying_squat");
        Destroy(hit.collider.gameObject , 1.5f);

    }

	/// <summary>
	/// Same pattern as HitEnemy2, using the MRG_Daying_squat clip on layer 4.
	/// </summary>
	public void HitEnemy3() {
		fireEffect = (GameObject)Instantiate(prefebFireEffect ,hit.point,transform.rotation);
		Destroy(fireEffect , 0.25f);
		if (!hit.collider.GetComponent<Animation>().IsPlaying ( "MRG_Daying_squat")) {
			PlayeHitSound ();
			score += 10;
		}

		hit.collider.gameObject.GetComponent<Animation> ()["MRG_Daying_squat"].speed = 0.7f;
		hit.collider.gameObject.GetComponent<Animation>() ["MRG_Daying_squat"].layer = 4;
		hit.collider.gameObject.GetComponent<Animation>().Play("MRG_Daying_squat");
		Destroy(hit.collider.gameObject , 1.5f);
		
	}

    /// <summary>
    /// Same pattern as HitEnemy2, using the on-back death at 0.7 speed on layer 3, with removal
    /// after 1.5 s.
    /// </summary>
    public void HitTopEnemy() {
        fireEffect = (GameObject)Instantiate(prefebFireEffect ,hit.point,transform.rotation);
        Destroy(fireEffect , 0.25f);

        if (!hit.collider.GetComponent<Animation>().IsPlaying ( "Daying_on_back")) {
            PlayeHitSound ();
            score += 10;
        }

        hit.collider.gameObject.GetComponent<Animation> ()["Daying_on_back"].speed = 0.7f;
        hit.collider.gameObject.GetComponent<Animation>() ["Daying_on_back"].layer = 3;
        hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_back");
        Destroy(hit.collider.gameObject , 1.5f);

    }

    /// <summary>
    /// Because heliEnemyHealth is shared, the fifth hit on any helicopter enemy kills whichever one
    /// took it: three hits on one enemy and two on another kill the second. A kill scores 30 and
    /// resets the counter.
    /// </summary>
    public void HeliStandingEnemy() {
        fireEffect = (GameObject)Instantiate(prefebFireEffect ,hit.point,transform.rotation);
        Destroy(fireEffect , 0.25f);
        heliEnemyHealth ++;
        if (heliEnemyHealth == 5 ) {
            if (!hit.collider.GetComponent<Animation>().IsPlaying ("Daying_on_belt")) {
                score += 30;
                PlayeHitSound ();
            }
            hit.collider.gameObject.GetComponent<Animation>() ["Daying_on_belt"].layer = 2;
            hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_belt");
            Destroy(hit.collider.gameObject , 2.5f);
            heliEnemyHealth = 0;
        }

    }

    /// <summary>
    /// Counts hits the same way as HeliStandingEnemy and shares its counter; a kill plays the squat
    /// death and removes the enemy after 1.5 s.
    /// </summary>
    public void HeliSittingEnemy() {
        fireEffect = (GameObject)Instantiate(prefebFireEffect ,hit.point,transform.rotation);
        Destroy(fireEffect , 0.25f);
        heliEnemyHealth ++;
        if (heliEnemyHealth == 5 ) {
            if (!hit.collider.GetComponent<Animation>().IsPlaying ( "Daying_squat")) {
                PlayeHitSound ();
                score += 30;
            }
            hit.collider.gameObject.GetComponent<Animation>() ["Daying_squat"].speed = 0.7f;
            hit.collider.gameObject.GetComponent<Animation>() ["Daying_squat"].layer = 3;
            hit.collider.gameObject.GetComponent<Animation>().Play("Daying_squat");
            Destroy(hit.collider.gameObject , 1.5f);
            heliEnemyHealth = 0;
        }

    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so rand runs from 0 to 4 and each
    /// of the five lines has equal odds.
    /// </summary>
    public void PlayeHitSound() {
        int rand = Random.Range (0, 5);
        if (rand == 0 ) {
            GetComponent<AudioSource>().PlayOneShot(hit1EnemyDownSound , 1);
        } else if (rand == 1) {
            GetComponent<AudioSource>().PlayOneShot(hit2GoodShotCommanderSound , 1);
        } else if (rand == 2) {
            GetComponent<AudioSource>().PlayOneShot(hit3WellDoneSound , 1);
        } else if (rand == 3) {
            GetComponent<AudioSource>().PlayOneShot(hit4TheActionsHereSound , 1);
        }

        else {
            GetComponent<AudioSource>().PlayOneShot(hit5TheyWontGetAwaySound , 1);
        }
    }
    /// <summary>
    /// Looks up the Player object by name on each call and raises it 0.08 units; StopShake sets an
    /// absolute height rather than undoing the sum.
    /// </summary>
    void Shake() {
        Vector3 tmp = GameObject.Find ("Player").transform.localPosition;
        tmp.y += 0.08f;
        GameObject.Find ("Player").transform.localPosition = tmp;
    }
    /// <summary>
    /// Puts the Main Camera and the heliInterier object back at fixed local positions, undoing the
    /// offset Update applies after death.
    /// </summary>
    void CameraRepositioning() {
        print ("Back to orignal position");
        GameObject.Find ("Main Camera").transform.localPosition = new Vector3 ( 0, 0.9070835f, 0);
        GameObject.Find ("heliInterier").transform.localPosition = new Vector3 ( -0.0170173f, 1.294332f, -0.1130926f);
    }
    void StopShake() {
        CancelInvoke ("Shake");

        Vector3 tmp = GameObject.Find ("Player").transform.localPosition;
        tmp.y = 0.392745f;
        GameObject.Find ("Player").transform.localPosition = tmp;
    }

    /// <summary>
    /// Plays the player-hit clip at five times the one-shot volume scale.
    /// </summary>
    public void PlayerGotHit() {
        GetComponent<AudioSource>().PlayOneShot(playerGotHit , 5) ;
    }

}
