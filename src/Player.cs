/*
 * Moves a character downward through a vertical world, steered by left/right flags, and turns its
 * depth into a distance score, a level band and one-time map, music and analytics triggers.
 * FixedUpdate does most of the work on each physics step: it drains breath, updates distance and
 * level, moves and turns the body, and runs the respawn and dive timers. Collisions spend a chance
 * counter that leads to a continue dialog, an ad or paid respawn, or GameOver. State is shared
 * with the GameManager, MainMenuController and SoundManager singletons, and ResetStats plus
 * ResetPlayerPos restore it before another run.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using Spine;

public class Player : MonoBehaviour
{
    public SkeletonAnimation skeleton;
    [HideInInspector] public CameraMovement cameraS;
    public bool GameRunning;
    /// <summary>
    /// Depth band in half steps from 1 to 6.5, recomputed from the y position on every physics
    /// step.
    /// </summary>
    public double Level;
    public bool countDistance;
    public bool DiveBool;
    public float DiveTimer;
    public float StartingSpeed;
    public float CurrentSpeed;
    public float MaxSpeed;
    public float TurningSpeed;
    public float Acceleration;
    /// <summary>
    /// Seconds of sprint left; it is set to 3 by a Sprint pickup and counted down only inside
    /// MoveDown.
    /// </summary>
    private float SprintTimer;
    /// <summary>
    /// Seconds of collision immunity left after a respawn; Respawn sets it to 5 and FixedUpdate
    /// counts it down while RespawnBool is set.
    /// </summary>
    private float RespawnTimer;
    [HideInInspector] public bool Sprinting;
    [HideInInspector] public bool Right;
    [HideInInspector] public bool Left;
    [HideInInspector] public bool RespawnBool;
    private string CurrentAnimation = string.Empty;
    private Vector3 screenpos;
    public Rigidbody2D playerbody;
    private Collider2D PlayerCollider;
    /// <summary>
    /// Hits that can still be survived: 2 and 1 open the continue dialog, 0 opens the ad or pay
    /// dialog, and -1 ends the run on the next hit.
    /// </summary>
    public int AdditionalChance;
    [HideInInspector] public Transform playerTransform;
    public int DistanceCount;
    [HideInInspector] public Vector3 lastPosition;
    [HideInInspector] public Vector3 boundaries;
    [HideInInspector] public int MoneyCollected;
    [HideInInspector] public Vector3 Rotation;
    /// <summary>
    /// Cost of a paid respawn, set when the ad or pay dialog opens and checked by BuyAddChance.
    /// </summary>
    [HideInInspector] public int PriceOfRespawn;
    public Text RespawnPrice;
    public int CurrentOutfit;
    [HideInInspector] public float DistancePercentage;
    public GameObject Bubbles;
    public GameObject HeadLight;
    [HideInInspector] public float BreathTimer;
    [HideInInspector] public float MaxBreath;
    public bool Breath;
    public TrailRenderer tr;

    public GameObject AdOption;
    public GameObject ContinueOption;
    public GameObject PurchaseScreen;
    public Button AddButton;
    public GameObject GameResultUI;
    public GameObject MenuUI;
    public GameObject Backgrounds;
    [HideInInspector] public int BestDistance;
    public GameObject DistanceRecord;
    public GameObject Hand;
    public GameObject RecordText;
    public GameObject NormalText;

    /// <summary>
    /// One flag per depth band, set the first time the band is reached while the run is active so
    /// its map generation and music start only once; ResetStats clears all twelve.
    /// </summary>
    [HideInInspector] public bool Level1;
    [HideInInspector] public bool Level1_5;
    [HideInInspector] public bool Level2;
    [HideInInspector] public bool Level2_5;
    [HideInInspector] public bool Level3;
    [HideInInspector] public bool Level3_5;
    [HideInInspector] public bool Level4;
    [HideInInspector] public bool Level4_5;
    [HideInInspector] public bool Level5;
    [HideInInspector] public bool Level5_5;
    [HideInInspector] public bool Level6;
    [HideInInspector] public bool Level6_5;

    void Awake()
    {
        playerTransform = GetComponent<Transform>();
        cameraS = Camera.main.GetComponent<CameraMovement>();
        PlayerCollider = gameObject.GetComponent<BoxCollider2D>();
        // World-space point at the bottom-right corner of the screen, taken from the main camera
        // at load.
        boundaries = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0));

        Level = 0;
        lastPosition = transform.position;

        HeadLight.SetActive(false);

        Analytics.CustomEvent("Loaded");
    }

    // Use this for initialization
    void Start()
    {
        GameManager.GM.Load();
        Rotation = transform.localRotation.eulerAngles;
        Advertisement.Initialize("YOUR_GAME_ID");
		
		SetAnimation("IdleBoat", true);
        AdOption.SetActive(false);
        PurchaseScreen.SetActive(false);
        GameResultUI.SetActive(false);
        GameRunning = false;
        // Two survivable hits before the ad or pay dialog; ResetStats restores the same value.
        AdditionalChance = 2;
        DiveBool = false;
        DiveTimer = 0;
        DistanceCount = 0;
        CurrentSpeed = StartingSpeed;
        if (Breath == true)
        {
            BreathTimer = GameManager.GM.BreathTimer;
        }
        CurrentOutfit = GameManager.GM.OutfitName;
        ChangeSkin(CurrentOutfit);
    }

    /// <summary>
    /// Applies outfit index 0 to 4 as a Spine skin and resets the speed; every branch sets
    /// StartingSpeed to 3, and an index outside 0 to 4 changes neither skin nor speed, though
    /// CheckOutfit is still called.
    /// </summary>
    public void ChangeSkin(int Skin)
    {
        MainMenuController.MC.CheckOutfit();

        if(Skin == 0)
        {
            this.skeleton.Skeleton.SetSkin("Girl");
            StartingSpeed = 3;
            CurrentSpeed = StartingSpeed;
        }
        else if (Skin == 1)
        {
            this.skeleton.Skeleton.SetSkin("Standard");
            StartingSpeed = 3;
            CurrentSpeed = StartingSpeed;
        }
        else if (Skin == 2)
        {
            this.skeleton.Skeleton.SetSkin("Breath");
            StartingSpeed = 3;
            CurrentSpeed = StartingSpeed;
        }
        else if(Skin == 3)
        {
            this.skeleton.Skeleton.SetSkin("Yellow");
            StartingSpeed = 3;
            CurrentSpeed = StartingSpeed;
        }
        else if(Skin == 4)
        {
            this.skeleton.Skeleton.SetSkin("???");
            StartingSpeed = 3;
            CurrentSpeed = StartingSpeed;
        }
    }

    void FixedUpdate()
    {
        if (GameRunning == true)
        {
            if(Breath == true)
            {
                // Breath drains at a third of the normal rate once it falls under 33 percent of
                // the GameManager maximum, and at full rate otherwise, because the else branch
                // only runs at ratios of 0.33 or more, which are always above 0.3; with a maximum
                // of 30 and 9 left, the ratio is 0.3, so one second costs a third of a second.
                if (BreathTimer / GameManager.GM.BreathTimer < 0.33f)
                {
                    BreathTimer = BreathTimer - (Time.deltaTime/3);
                }
                else if (BreathTimer / GameManager.GM.BreathTimer > 0.3f)
                {
                    BreathTimer = BreathTimer - Time.deltaTime;
                }
                
                // Reaching zero ends the run, and the timer is pinned at zero so it never goes
                // negative.
                if (BreathTimer <= 0)
                {
                    GameOver();
                    BreathTimer = 0;
                }

                // Caps breath at the maximum, so oxygen picked up from Rope triggers can't
                // overfill it.
                if (BreathTimer > GameManager.GM.BreathTimer)
                {
                    BreathTimer = GameManager.GM.BreathTimer;
                }
            }
            
        }
        

        if (countDistance == true)
        {
            // Distance follows only the deepest point reached, so swimming back up never lowers
            // the score; y = -12.7 gives (int)12.7 = 12, times 2 = 24.
            if(transform.position.y < lastPosition.y)
            {
                DistanceCount = ((int)-transform.position.y) * 2;
                lastPosition = transform.position;
            }
            else
            {
                DistanceCount = ((int)-lastPosition.y) * 2;
            }
        }

        //LEVEL LOGIC //
        if (-transform.position.y <= 250f)
        {
            Level = 1;

            // The non-short-circuit & evaluates both sides, which gives the same result here
            // because both operands are plain bools.
            if (Level1 == false & GameRunning == true)
            {
                Level1 = true;
                TemplateSpawner.TS.GenerateMap();
                SoundManager.instance.StartCoroutine("PlayMainS1");
            }
        }
        else if (-transform.position.y > 250f && -transform.position.y <= 500f)
        {
            Level = 1.5;

            if (Level1_5 == false & GameRunning == true)
            {
                Level1_5 = true;
                TemplateSpawner.TS.GenerateMap();
                SoundManager.instance.StartCoroutine("PlayMainS1");

                if(GameManager.GM.Level1Passed == false)
                {
                    GameManager.GM.Level1Passed = true;
                    Analytics.CustomEvent("Level1Passed");
                }
            }
        }
        else if (-transform.position.y > 500f && -transform.position.y <= 750f)
        {
            Level = 2;

            if (Level2 == false & GameRunning == true)
            {
                Level2 = true;
                TemplateSpawner.TS.GenerateMap();
                SoundManager.instance.StartCoroutine("PlayMainS2");

                if(GameManager.GM.Level1_5Passed == false)
                {
                    GameManager.GM.Level1_5Passed = true;
                    Analytics.CustomEvent("Level1_5Passed");
                }
            }
        }
        else if (-transform.position.y > 750f && -transform.position.y <= 1000f)
        {
            Level = 2.5;

            if (Level2_5 == false & GameRunning == true)
            {
                Level2_5 = true;
                TemplateSpawner.TS.GenerateMap();
                SoundManager.instance.StartCoroutine("PlayMainS2");

                if(GameManager.GM.Level2Passed == false)
                {
                    GameManager.GM.Level2Passed = true;
                    Analytics.CustomEvent("Level2Passed");
                }
            }
        }
        else if (-transform.position.y > 1000f && -transform.position.y <= 1500f)
        {
            Level = 3;

            if (Level3 == false & GameRunning == true)
            {
                Level3 = true;
                TemplateSpawner.TS.GenerateMap();
                SoundManager.instance.StartCoroutine("PlayMainS3");

                if(GameManager.GM.Level2_5Passed == false)
                {
                    GameManager.GM.Level2_5Passed = true;
                    Analytics.CustomEvent("Level2_5Passed");
                }

            }
        }
        else if (-transform.position.y > 1500f && -transform.position.y <= 2000f)
        {
            Level = 3.5;

            if (Level3_5 == false & GameRunning == true)
            {
                Level3_5 = true;
                TemplateSpawner.TS.GenerateMap();
                SoundManager.instance.StartCoroutine("PlayMainS3");

                if(GameManager.GM.Level3Passed == false)
                {
                    GameManager.GM.Level3Passed = true;
                    Analytics.CustomEvent("Level3Passed");
                }
            }
        }
        
        else if (-transform.position.y > 2000f && -transform.position.y <= 2500f)
        {
            Level = 4;

            // From band 4 down, entering a band only starts music (and at band 4 the head light);
            // no new map is generated.
            if (Level4 == false & GameRunning == true)
            {
                SoundManager.instance.StartCoroutine("PlayMainS4");
                Level4 = true;
                HeadLight.SetActive(true);
                SoundManager.instance.HeadLight();

                if(GameManager.GM.Level3_5Passed == false)
                {
                    GameManager.GM.Level3_5Passed = true;
                    Analytics.CustomEvent("Level3_5Passed");
                }
            }
        }
        else if (-transform.position.y > 2500f && -transform.position.y <= 3000f)
        {
            Level = 4.5;

            if (Level4_5 == false & GameRunning == true)
            {
                SoundManager.instance.StartCoroutine("PlayMainS4");
                Level4_5 = true;

                if(GameManager.GM.Level4Passed == false)
                {
                    GameManager.GM.Level4Passed = true;
                    Analytics.CustomEvent("Level4Passed");
                }
            }
        }
        else if (-transform.position.y > 3000f && -transform.position.y <= 3500f)
        {
            Level = 5;

            if (Level5 == false & GameRunning == true)
            {
                SoundManager.instance.StartCoroutine("PlayMainS5");
                Level5 = true;

                if (GameManager.GM.Level4_5Passed == false)
                {
                    GameManager.GM.Level4_5Passed = true;
                    Analytics.CustomEvent("Level4_5Passed");
                }
            }
        }
        else if (-transform.position.y > 3500f && -transform.position.y <= 4000f)
        {
            Level = 5.5;

            if (Level5_5 == false & GameRunning == true)
            {
                SoundManager.instance.StartCoroutine("PlayMainS5");
                Level5_5 = true;

                if (GameManager.GM.Level5Passed == false)
                {
                    GameManager.GM.Level5Passed = true;
                    Analytics.CustomEvent("Level5Passed");
                }
            }
        }
        else if (-transform.position.y > 4000f && -transform.position.y <= 4500f)
        {
            Level = 6;

            if (Level6 == false & GameRunning == true)
            {
                SoundManager.instance.StartCoroutine("PlayMainS6");
                Level6 = true;

                if (GameManager.GM.Level5_5Passed == false)
                {
                    GameManager.GM.Level5_5Passed = true;
                    Analytics.CustomEvent("Level5_5Passed");
                }
            }
        }
        else if (-transform.position.y > 4500f)
        {
            Level = 6.5;

            if (Level6_5 == false & GameRunning == true)
            {
                SoundManager.instance.StartCoroutine("PlayMainS6");
                Level6_5 = true;

                if (GameManager.GM.Level6Passed == false)
                {
                    GameManager.GM.Level6Passed = true;
                    Analytics.CustomEvent("Level6Passed");
                }
            }
        }
        // LEVEL LOGIC END

        if (MainMenuController.MC.GamePaused == false & GameRunning == true)
        {
            // Bubbles and downward motion run only while the run is active and not paused; a
            // paused run leaves them as they were.
            MoveDown();
            Bubbles.SetActive(true);

            // Within 3 units of the start depth, steering is disabled and the stored Rotation.z is
            // eased toward zero at 100 degrees per second, scaled by the speed ratio; the test
            // reads the z component of the rotation quaternion, not an Euler angle.
            if (-transform.position.y <= 3)
            {
                if (transform.rotation.z != 0)
                {
                    if(transform.rotation.z > 0)
                    {
                        Rotation.z -= Time.deltaTime * 100f * (CurrentSpeed / StartingSpeed);
                    }
                    else if (transform.rotation.z < 0)
                    {
                        Rotation.z += Time.deltaTime * 100f * (CurrentSpeed / StartingSpeed);
                    }
                }
            }
        }
        else if (MainMenuController.MC.GamePaused == false & GameRunning == false)
        {
            Bubbles.SetActive(false);
        }

        // Steering starts below depth 3, and its rate scales with CurrentSpeed / StartingSpeed; at
        // speed 6 with a start speed of 3, a normal right turn runs at 150 × 2 = 300 degrees per
        // second and a left turn at 200.
        if(Right == true && Sprinting == false && GameRunning == true)
        {
            if (-transform.position.y > 3)
            {
                transform.Rotate(0, 0, Time.deltaTime * 150f * (CurrentSpeed / StartingSpeed));
            }
        }
		else if(Left == true && Sprinting == false && GameRunning == true)
        {
            if (-transform.position.y > 3)
            {
                transform.Rotate(0, 0, -Time.deltaTime * 100f * (CurrentSpeed / StartingSpeed));
            }
        }

        // While sprinting, right turns use 200 and left turns 300 degrees per second before the
        // speed ratio is applied.
        if (Right == true && Sprinting == true && GameRunning == true)
        {
            if(-transform.position.y > 3)
            {
                transform.Rotate(0, 0, Time.deltaTime * 100f * 2 * (CurrentSpeed / StartingSpeed));
            }
        }
        else if (Left == true && Sprinting == true && GameRunning == true)
        {
            if(-transform.position.y > 3)
            {
                transform.Rotate(0, 0, -Time.deltaTime * 150f * 2 * (CurrentSpeed / StartingSpeed));
            }
        }
        else if(Left == false && Right == false && GameRunning == true && RespawnBool == false && Sprinting == false)
        {
			SetAnimation("SwimNormal", true);
        }

        // During the respawn window, physics layer 9 ignores layers 10, 14, 15 and 16, so the
        // player passes through them while the blink plays.
        if(RespawnBool == true)
        {
            Physics2D.IgnoreLayerCollision(9, 10, true);
            Physics2D.IgnoreLayerCollision(9, 14, true);
            Physics2D.IgnoreLayerCollision(9, 15, true);
            Physics2D.IgnoreLayerCollision(9, 16, true);

            RespawnTimer = RespawnTimer - Time.deltaTime;

            if (Sprinting == false)
            {
                SetAnimation("Blink", false);
            }
            else if (Sprinting == true)
            {
                SetAnimation("BlinkSprint", false);
            }
        }

        // This check runs on every step with the timer at zero, not only when a respawn ends, so
        // those layer pairs keep colliding outside the respawn window.
        if (RespawnTimer <= 0)
        {
            Physics2D.IgnoreLayerCollision(9, 10, false);
            Physics2D.IgnoreLayerCollision(9, 14, false);
            Physics2D.IgnoreLayerCollision(9, 15, false);
            Physics2D.IgnoreLayerCollision(9, 16, false);
            RespawnBool = false;
            RespawnTimer = 0;
        }

        // The dive intro lasts 0.97 seconds; only then does GameRunning become true, which starts
        // movement, breath drain and level triggers.
        if(DiveBool == true)
        {
            DiveTimer += Time.deltaTime;
            if(DiveTimer >= 0.97f)
            {
                DiveBool = false;
                GameRunning = true;
                DiveTimer = 0;
                SetAnimation("SwimNormal", true);
            }
        }
    }

    /// <summary>
    /// Used for the ad respawn: if no rewarded video is ready, the run ends at once instead of
    /// waiting.
    /// </summary>
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            GameOver();
        }
    }
    /// <summary>
    /// Ad for a money reward; when no video is ready, nothing happens.
    /// </summary>
    public void ShowRewardedAdMoney()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResultMoney };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
           
        }
    }


    /// <summary>
    /// A finished ad grants a respawn; a skipped or failed ad ends the run.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                Respawn();
                Analytics.CustomEvent("RespawnWatchedAd");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                GameOver();
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                GameOver();
                break;
        }
    }

    /// <summary>
    /// Only a finished ad pays out: it adds 500 to the stored money and saves right away.
    /// </summary>
    private void HandleShowResultMoney(ShowResult resultMoney)
    {
        switch (resultMoney)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                GameManager.GM.MoneyInSafehouse = GameManager.GM.MoneyInSafehouse + 500;
                GameManager.GM.Save();
                Analytics.CustomEvent("MoneyWatchedAd");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
	
	/// <summary>
	/// Keeps track 0 from restarting when the same animation is requested on every physics step;
	/// animations set straight through skeleton.state bypass CurrentAnimation, so this check
	/// doesn't see them.
	/// </summary>
	void SetAnimation(string name, bool loop) 
    {
		if(name == CurrentAnimation)
        {
            return;
        }


		skeleton.state.SetAnimation(0, name, loop);
        CurrentAnimation = name;
	}

    /// <summary>
    /// Speed is clamped into range and then moved a fixed fraction (Acceleration) of the way toward
    /// MaxSpeed on each call; with 3, 7 and 0.1 it goes 3, 3.4, 3.76 and so on toward 7.
    /// </summary>
    void MoveDown()
    {
        CurrentSpeed = Mathf.Clamp(CurrentSpeed, StartingSpeed, MaxSpeed);
        CurrentSpeed = Mathf.Lerp(CurrentSpeed, MaxSpeed, Acceleration);

        // Once the sprint timer runs out, animation speed returns to 1 and the body moves along
        // its local down axis at CurrentSpeed.
        if (SprintTimer <= 0)
        {
            SprintTimer = 0;
            Sprinting = false;
            skeleton.timeScale = 1;
            playerbody.MovePosition(transform.position - transform.up * CurrentSpeed * Time.deltaTime);
        }
        else if (SprintTimer > 0 && Sprinting == true)
        {
            SetAnimation("SwimSprint", true);
            SprintTimer = SprintTimer - Time.deltaTime;
            skeleton.timeScale = 1.5f;

            playerbody.MovePosition(transform.position - transform.up * (CurrentSpeed + 2) * Time.deltaTime);
        }
    }


    /// <summary>
    /// Left and Right are kept mutually exclusive; FixedUpdate reads them to turn the body.
    /// </summary>
    public void MoveLeft()
    {
        Left = true;
        Right = false;
    }

    public void MoveRight()
    {
        Right = true;
        Left = false;
    }

    /// <summary>
    /// Clears both steering flags and zeroes the horizontal velocity while keeping the vertical
    /// part.
    /// </summary>
    public void Stop()
    {
        Right = false;
        Left = false;

        Vector2 v = playerbody.velocity;
        v.x = 0;
        playerbody.velocity = v;
    }



    void OnTriggerEnter2D(Collider2D target)
    {
       
        if (target.tag == "Money")
        {
            // Collected money goes both into the stored total and into this run's tally, then the
            // bag object is destroyed.
            GameManager.GM.MoneyInSafehouse = GameManager.GM.MoneyInSafehouse + target.GetComponent<Money>().MoneyInBag;
            MoneyCollected += target.GetComponent<Money>().MoneyInBag;
            Destroy(target.gameObject);
            SoundManager.instance.CoinSound();
        }
        if (target.tag == "Rope")
        {
            // Oxygen from a rope is added even past the maximum; FixedUpdate caps it on the next
            // step.
            if(Breath == true)
            {
                BreathTimer += target.GetComponent<Oxygen>().O2Val;
            }
            Destroy(target.gameObject);
        }
        if (target.tag == "Sprint")
        {
            // Each Sprint pickup resets the sprint to a full 3 seconds rather than adding to the
            // time left.
            Sprinting = true;
            SprintTimer = 3f;
            SoundManager.instance.SprintSound();
            Destroy(target.gameObject);
        }
        if(target.tag == "Tutorial1Over")
        {
            GameManager.GM.TutorialPassed = true;
        }
        // The tutorial hand appears only until the HandOver trigger sets TutorialHandPassed.
        if(target.tag == "Hand" && GameManager.GM.TutorialHandPassed == false)
        {
            Hand.SetActive(true);
        }
        if(target.tag == "HandOver" && GameManager.GM.TutorialHandPassed == false)
        {
            GameManager.GM.TutorialHandPassed = true;
        }
    }

    void OnTriggerStay2D(Collider2D target)
    {
        
    }

    void OnTriggerExit2D(Collider2D target)
    {
        
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Obstacle" || coll.gameObject.tag == "Enemy" || coll.gameObject.tag == "ObstacleOpen" || coll.gameObject.tag == "EnemyOpen" || coll.gameObject.tag == "Shark")
        {
			// Any of these five tags counts as a fatal hit, and every hit is logged with its depth
			// and object name before the chance counter is checked.
			SoundManager.instance.StartCoroutine("GameOverSoundtrack");
            Analytics.CustomEvent("HitSomething", new Dictionary<string, object>
            {
                { "Distance", -transform.position.y },
                { "Object", coll.gameObject.name}
            });

            // Each hit pauses the game with Time.timeScale = 0 and opens a dialog; the dialog's
            // buttons are what resume play, through Respawn or GameOver.
            if (AdditionalChance > 0)
            {
                AdditionalChance--;
                ContinueOption.SetActive(true);
                Time.timeScale = 0;
            }
            else if (AdditionalChance == 0)
            {
                // The ad button is enabled only if a rewarded video is ready right now.
                if (Advertisement.IsReady("rewardedVideo"))
                {
                    AddButton.interactable = true;
                }
                else
                {
                    AddButton.interactable = false;
                }
                AdditionalChance--;
                // The respawn price is the distance divided by 1.25, truncated; a distance of 100
                // costs 80.
                PriceOfRespawn = (int)(DistanceCount / 1.25f);
                RespawnPrice.text = PriceOfRespawn + "";
                AdOption.SetActive(true);
                Time.timeScale = 0;
            }
            else if (AdditionalChance == -1)
            {
                GameOver();
            }
        }

    }

    /// <summary>
    /// Restarts time, hides both dialogs and starts a 5-second immune blink, then resumes the music
    /// of the deepest whole band reached, checked from band 6 upward; half bands reuse the music of
    /// the whole band above them.
    /// </summary>
    public void Respawn()
    {
        AdOption.SetActive(false);
        ContinueOption.SetActive(false);
        Time.timeScale = 1;
        RespawnTimer = 5f;
        RespawnBool = true;

        if (Level6)
        {
            SoundManager.instance.StartCoroutine("PlayMainS6");
        }
        else if (Level5)
        {
            SoundManager.instance.StartCoroutine("PlayMainS5");
        }

        else if (Level4)
        {
            SoundManager.instance.StartCoroutine("PlayMainS4");
        }

        else if (Level3)
        {
            SoundManager.instance.StartCoroutine("PlayMainS3");
        }

        else if (Level2)
        {
            SoundManager.instance.StartCoroutine("PlayMainS2");
        }

        else if (Level1)
        {
            SoundManager.instance.StartCoroutine("PlayMainS1");
        }

    }

    /// <summary>
    /// Paying deducts the price and respawns; without enough money, the ad or pay dialog is swapped
    /// for the purchase screen.
    /// </summary>
    public void BuyAddChance()
    {
        if (GameManager.GM.MoneyInSafehouse >= PriceOfRespawn)
        {
            GameManager.GM.MoneyInSafehouse -= PriceOfRespawn;
            Respawn();
            Analytics.CustomEvent("RespawnBuyAnotherChance", new Dictionary<string, object>
            {
                { "MoneySpent", PriceOfRespawn }
            });
        }
        else if(GameManager.GM.MoneyInSafehouse < PriceOfRespawn)
        {
            ActivateCurrencyShop();
        }
    }

    public void ActivateCurrencyShop()
    {
        Analytics.CustomEvent("OpenedCurrencyShop");
        // The shop opens only in place of a visible ad or pay dialog, so CloseCurrencyShop can
        // bring that dialog back.
        if (AdOption.activeInHierarchy)
        {
            AdOption.SetActive(false);
            PurchaseScreen.SetActive(true);
        }
    }

    public void CloseCurrencyShop()
    {
        if (PurchaseScreen.activeInHierarchy)
        {
            PurchaseScreen.SetActive(false);
            AdOption.SetActive(true);
        }
    }

    /// <summary>
    /// Plays the one-shot dive on track 1 over the swim loop on track 0; DiveBool then holds back
    /// GameRunning until the dive time in FixedUpdate has passed.
    /// </summary>
    public void Dive()
    {
        SoundManager.instance.SplashSound();
        DiveBool = true;
        skeleton.state.SetAnimation(1, "Dive", false);
        SetAnimation("SwimNormal", true);
        
    }

    /// <summary>
    /// Freezes time, hides the respawn dialogs and shows the results, and counts a tie with the
    /// best distance as a new record.
    /// </summary>
    public void GameOver()
    {
        Time.timeScale = 0;
        AdOption.SetActive(false);
        ContinueOption.SetActive(false);
        PurchaseScreen.SetActive(false);
        GameResultUI.SetActive(true);

        if (DistanceCount >= GameManager.GM.BestDistance)
        {
            GameManager.GM.BestDistance = DistanceCount;
            DistanceRecord.SetActive(true);
            RecordText.SetActive(true);
            NormalText.SetActive(false);
            SoundManager.instance.RecordMusic();
        }
        else
        {
            NormalText.SetActive(true);
            RecordText.SetActive(false);
        }

        // Saving here also stores money added during the run, since pickups change the GameManager
        // total without saving it.
        GameManager.GM.Save();
        MainMenuController.MC.GameOver();
        // Setting GameRunning to false stops movement, breath drain and level triggers in
        // FixedUpdate.
        cameraS.ResetCameraB = true;
        GameRunning = false;
        DiveTimer = 0;

        Analytics.CustomEvent("GameOver", new Dictionary<string, object>
            {
                { "Distance", -transform.position.y }
            });
    }

    /// <summary>
    /// Clears per-run state so a new run starts clean: chances back to 2, all band flags off so
    /// maps and music fire again, and the generated background objects destroyed.
    /// </summary>
    public void ResetStats()
    {
        RespawnBool = false;
        RespawnTimer = 0;
        Right = false;
        Left = false;
        DiveTimer = 0;
        MoneyCollected = 0;
        SprintTimer = 0;
        AdditionalChance = 2;
        StopAllCoroutines();
        CurrentSpeed = StartingSpeed;
        DistanceRecord.SetActive(false);
        GameResultUI.SetActive(false);
        MenuUI.SetActive(true);
        countDistance = true;
        DistanceCount = 0;
        // Moving the distance origin to zero means the score counts only depth below y = 0 again.
        lastPosition = Vector3.zero;
        transform.localEulerAngles = Vector3.zero;
        Level1 = false;
        Level1_5 = false;
        Level2 = false;
        Level2_5 = false;
        Level3 = false;
        Level3_5 = false;
        Level4 = false;
        Level4_5 = false;
        Level5 = false;
        Level5_5 = false;
        Level6 = false;
        Level6_5 = false;
        foreach (Transform child in Backgrounds.transform)
        {
            Destroy(child.gameObject);
        }

    }


    public void ResetPlayerPos()
    {
        // Puts the body back at its fixed starting pose and reloads the saved data before the next
        // run.
        transform.position = new Vector3(0.116f, 0.2f, 90.39f);
        transform.localEulerAngles = Vector3.zero;
        Rotation = Vector3.zero;
        // A respawn still running ends here, or FixedUpdate would set Blink over IdleBoat.
        RespawnBool = false;
        RespawnTimer = 0;
        SetAnimation("IdleBoat", true);
        GameManager.GM.Load();
        Advertisement.Initialize("YOUR_GAME_ID");
        if (Breath == true)
        {
            BreathTimer = GameManager.GM.BreathTimer;
        }
        HeadLight.SetActive(false);

        // These coroutines were started by name, so they can be stopped by name; the intro
        // soundtrack then takes over.
        SoundManager.instance.StopCoroutine("PlayMainS1");
        SoundManager.instance.StopCoroutine("PlayMainS2");
        SoundManager.instance.StopCoroutine("PlayMainS3");
        SoundManager.instance.StopCoroutine("PlayMainS4");
        SoundManager.instance.StopCoroutine("PlayMainS5");
        SoundManager.instance.StopCoroutine("PlayMainS6");
        SoundManager.instance.StartCoroutine("PlayIntroSoundtrack");
    }

}
