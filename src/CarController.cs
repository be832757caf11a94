/*
 * Drives the player car in an endless runner and owns the state of a run. Awake turns on the saved
 * car model and builds the powerup table, then Start fixes the start position and calls
 * Initialize. Update samples the tap side each frame; FixedUpdate turns it into steering, speeds
 * up or coasts by the fuel bar, moves the CharacterController, adjusts camera shake and follow
 * distance, and turns forward progress into score and fuel use. Obstacle and pickup events arrive
 * through static events, and a crash sets isGameOver, which runs a short shake-down, banks coins
 * and opens the continue panel. ReplayGame and ContinueGame restart from startPosition.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarController : MonoBehaviour {

    #region Singleton class : CarController

    /// <summary>
    /// Set in Awake; getInstance falls back to a scene search only when it is read before any Awake
    /// has assigned it.
    /// </summary>
    private static CarController _instance = null;

    public static CarController getInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<CarController>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Fetched from the same GameObject in Awake; supplies the tap side, the touch-mode flag and
    /// the Rotation value used for steering.
    /// </summary>
    InputControls          inputControls;
    /// <summary>
    /// Car models; only the one matching the saved selection is left active.
    /// </summary>
    public GameObject[]    Cars;
    public GameObject      brokenMirror;
    public GameOverUIHandler gameOverUI;
    public GameObject      continueUI;
    public CameraFollow    cameraFollow;
    public UnityEngine.UI.Button nitrusButton;




    void Awake ()
    {
        Application.targetFrameRate = 60;
        _instance     = this;
        inputControls = GetComponent<InputControls>();
        isNitrusActivated = false;
        brokenMirror.SetActive(false);
        // Nitro duration comes from slot 1 of the saved upgrades and is read once here, not on
        // each activation.
        nitrusDuration = SaveManager.getGameData().playerUpgrades[1].GetDuration();
        // One handler per collectible type; OnCollectPowerup searches this array by type.
        pickablePowerups = new Powerup[5];
        pickablePowerups[0] = new Magnet();
        pickablePowerups[1] = new FuelTank();
        pickablePowerups[2] = new DoubleCoins();
        pickablePowerups[3] = new DoubleScore();
        pickablePowerups[4] = new Shield();
        
        // All models are turned off first, then the selected one on; carIndex is one-based, so
        // carIndex 1 enables Cars[0].
        foreach (GameObject car in Cars)
        {
            car.SetActive(false);
        }
        int carIndex = SaveManager.GetSelectedCar().carIndex-1;
        Cars[carIndex].SetActive(true);
    }

    /// <summary>
    /// Subscribes to static events; the matching removal in OnDisable stops a disabled controller
    /// from still receiving them.
    /// </summary>
    private void OnEnable ()
    {
        Obstacle.OnCollisionWithObstacle += OnCollisionWithObstacle;
        Pickable.OnCollectPickable       += OnCollectPowerup;
    }

    private void OnDisable ()
    {
        Obstacle.OnCollisionWithObstacle -= OnCollisionWithObstacle;
        Pickable.OnCollectPickable       -= OnCollectPowerup;
    }

    /// <summary>
    /// Activates the first handler whose type matches; a type with no entry in the array does
    /// nothing.
    /// </summary>
    public void OnCollectPowerup (PICKABLE type)
    {
        foreach (Powerup powerup in pickablePowerups) {
            if(powerup.powerupType == type)
            {
                powerup.Activate();
                break;     
            }
        }
    }

    /// <summary>
    /// While the shield flag is set, every obstacle is absorbed and only a black hole still has an
    /// effect, advancing the road stage.
    /// </summary>
    private void OnCollisionWithObstacle (OBSTACLE type)
    {
        if(isShieldActivated)
        {
            if (type ==OBSTACLE.BLACKHOLE)
            {
                isShieldActivated = true;
                RoadManager.getInstance.IncrementStage();    
            }
            return;
        }

        // The five solid obstacle types share one crash path: zero the speed cap, mark game over,
        // start camera shake, show the cracked-mirror overlay and play the crash sound. Because
        // isShaking is now set, FixedUpdate then runs the shake-down countdown.
        switch (type)
        {
            case OBSTACLE.BARREL:
                maxspeed = 0;
                isGameOver = true;
                CameraShake.isShaking = true;
                brokenMirror.SetActive(true);
                AudioManager.getInstance.PlayEffect(SOUNDEFFECT.CARCRASH);
                break;
            case OBSTACLE.VEHICLE:
                maxspeed = 0;
                isGameOver = true;
                CameraShake.isShaking = true;
                brokenMirror.SetActive(true);
                AudioManager.getInstance.PlayEffect(SOUNDEFFECT.CARCRASH);
                break;
            case OBSTACLE.DUSTBIN:
                maxspeed = 0;
                isGameOver = true;
                CameraShake.isShaking = true;
                brokenMirror.SetActive(true);
                AudioManager.getInstance.PlayEffect(SOUNDEFFECT.CARCRASH);
                break;
            case OBSTACLE.ROCK:
                maxspeed = 0;
                isGameOver = true;
                CameraShake.isShaking = true;
                brokenMirror.SetActive(true);
                AudioManager.getInstance.PlayEffect(SOUNDEFFECT.CARCRASH);
                break;
            case OBSTACLE.Cone:
                maxspeed = 0;
                isGameOver = true;
                CameraShake.isShaking = true;
                brokenMirror.SetActive(true);
                AudioManager.getInstance.PlayEffect(SOUNDEFFECT.CARCRASH);
                break;
            // A black hole is not fatal: it advances the road stage, turns the shield flag on and
            // plays the time-travel sound.
            case OBSTACLE.BLACKHOLE:
                isShieldActivated = true;
                RoadManager.getInstance.IncrementStage();
                AudioManager.getInstance.PlayEffect(SOUNDEFFECT.TIMETRAVEL);
                break;
        }
    }

    #endregion

    /// <summary>
    /// Puts the car back at the saved start position; the overload keeps start x and y but uses the
    /// given z.
    /// </summary>
    public void ResetCarPosition()
    {
        this.transform.position = startPosition;
    }
    public void ResetCarPosition(float spawnz)
    {
        this.transform.position = new Vector3(startPosition.x, startPosition.y, (spawnz));
    }

    void InitializeFuelConsumptionForCurrentCar()
    {
        // Starting fuel grows exponentially with the car's fuel level and is rounded down to a
        // multiple of ten; its reciprocal is the share of the bar burnt per unit of distance.
        // Example: fuel level 0 gives 1000 * e^0 = 1000, so each unit costs 0.001 and 1000 units
        // empty the bar; level 10 gives about 1349.3, floored to 1340.
        float initialFuel = Constants.FuelInitialValue * Mathf.Pow(2.71828f, (SaveManager.getGameData().GetPlayerCarFuelLevel() * Constants.FuelConstant));
        initialFuel       = Mathf.Floor(initialFuel/10)*10;
        fuelConsumptionPerUnit = 1/initialFuel ;
    }

    /// <summary>
    /// Full reset for a new run: clears score and continue count, refills fuel, takes the speed cap
    /// as the selected car's topSpeed / 10 and seeds coins with the saved balance, so the run's
    /// earnings can later be found as a difference.
    /// </summary>
    void Initialize()
    {
        this.GetComponent<AudioSource>().enabled = true;
        normalShakeAmount       = 0.002f;
        sideCollisionShakeAmount= 0.007f;
        maxspeed                = 7;
        shakeSpeedThreashHold   = 6;
        speed                   = 0;
        steeringSpeed           = 3f;
        continueCounter            = 1;
        isCollidingOnSides      = false;
        gameOverCounter         = 15;
        distanceCovered         = 0;
        previousDistance        = 0;
        currentScore            = 0;
        coins                   = 0;
        InitializeFuelConsumptionForCurrentCar();
        fuelBar.fillAmount      = 1;
        maxspeed                = SaveManager.GetSelectedCar().topSpeed / 10;
        coins                   = SaveManager.getGameData().GetPlayerCoins();
        coinsTxt.text           = SaveManager.getGameData().GetPlayerCoins().ToString();
        // startPosition.z is 10 after Start, so distance starts at 0, matching previousDistance.
        distanceCovered         = ((int)startPosition.z-10);
        distanceCoveredTxt.text = ((int)( this.transform.position.z)).ToString();
    }

    /// <summary>
    /// Same as Initialize except that currentScore, continueCounter and the AudioSource are left
    /// alone, so a continued run keeps its score while distance restarts from 0 at startPosition.
    /// </summary>
    void InitializeContinueGameData()
    {
        normalShakeAmount       = 0.002f;
        sideCollisionShakeAmount= 0.007f;
        maxspeed                = 7;
        shakeSpeedThreashHold   = 6;
        speed                   = 0;
        steeringSpeed           = 3f;
        isCollidingOnSides      = false;
        gameOverCounter         = 15;
        distanceCovered         = 0;
        previousDistance        = 0;
        coins                   = 0;
        InitializeFuelConsumptionForCurrentCar();
        fuelBar.fillAmount      = 1;
        maxspeed                = SaveManager.GetSelectedCar().topSpeed / 10;
        coins                   = SaveManager.getGameData().GetPlayerCoins();
        coinsTxt.text           = SaveManager.getGameData().GetPlayerCoins().ToString();
        distanceCovered         = ((int)startPosition.z-10);
        distanceCoveredTxt.text = ((int)( this.transform.position.z)).ToString();
    }

    /// <summary>
    /// Starts a fresh run: full reset, car back at the start, game over cleared and the road reset
    /// through RoadManager.
    /// </summary>
    public void ReplayGame()
    {
        Initialize();
        this.transform.position  = startPosition;
        isGameOver               = false;
        RoadManager.getInstance.ResetLevel();
        this.GetComponent<AudioSource>().enabled = true;
    }
    
    /// <summary>
    /// continueCounter is raised first, and ContinueUIHandler prices the next continue from it; the
    /// road resumes with ContinueLevel instead of being reset.
    /// </summary>
    public void ContinueGame()
    {
        continueCounter++;
        InitializeContinueGameData();
        this.transform.position = startPosition;
        isGameOver              = false;
        RoadManager.getInstance.ContinueLevel();
        this.gameObject.GetComponent<AudioSource>().enabled = true;
    }

    /// <summary>
    /// coins is the saved balance plus this run's pickups; double coins adds 2 per pickup instead
    /// of 1.
    /// </summary>
    public void UpdatePlayerCoins()
    {
        if(isDoubleCoinsActivated)
        {
            coins+=2;
        }
        else
        {
            coins++;
        }
        
        coinsTxt.text = coins.ToString();
    }

    /// <summary>
    /// Runs after Awake; startPosition keeps the scene x but forces y to 0.366 and z to 10, and it
    /// must be set before Initialize, which reads it.
    /// </summary>
    void Start()
    {
        myController  = GetComponent<CharacterController>();
        startPosition = this.transform.position;
       
        var gameData   = SaveManager.getGameData();
        CameraShake.isShaking = false;
        startPosition = new Vector3(startPosition.x, 0.366f, 10);
        this.transform.position  = startPosition;
        Initialize();
       
    }
    /// <summary>
    /// Powerup state flags; set by ActivatePowerup, ActivateNitrus or a black hole and cleared
    /// after their durations by the deactivator coroutines.
    /// </summary>
    public bool isMagnetActivated;
    public bool isShieldActivated;
    public bool isDoubleScoreActivated;
    public bool isDoubleCoinsActivated;
    public bool isNitrusActivated;
    public PowerupsIndicatorHandler powerupIndicator;

    Powerup[] pickablePowerups;

    /// <summary>
    /// Latest tap side, sampled in Update and used by FixedUpdate; NULL means no tap, which levels
    /// the camera.
    /// </summary>
    private TAPSIDE  tapDetected = TAPSIDE.NULL;
        
    /// <summary>
    /// Inspector defaults; Initialize overwrites all five, and maxspeed then comes from the
    /// selected car.
    /// </summary>
    public  float    normalShakeAmount          = 0.002f;
    public  float    sideCollisionShakeAmount   = 0.005f;
    public  float    maxspeed                   = 1;
    public  float    shakeSpeedThreashHold      = 6f;
    public  float    steeringSpeed              = 1;               

    #region Touch Controls
    public  UnityEngine.UI.Text coinsTxt;
    public  UnityEngine.UI.Image  fuelBar;
    public  bool    disableControls;
    public  bool    isGameOver            = false;
    /// <summary>
    /// Attempt number within a run: 1 after Initialize, raised by each ContinueGame.
    /// </summary>
    public  int     continueCounter       = 1;
    /// <summary>
    /// Fixed steps of heavy shake after a crash before the results are banked; reset to 15 after
    /// each use.
    /// </summary>
    private int     gameOverCounter       = 15;
    public  bool    tiltOnSteering;
    public  UnityEngine.UI.Text distanceCoveredTxt;
    #endregion

    private CharacterController  myController;
    /// <summary>
    /// Forward speed in units per second, raised by 0.1 per fixed step up to maxspeed, or up to 2 *
    /// maxspeed under nitro.
    /// </summary>
    private float                speed;
    public  Transform            mainCamera;

    private Vector3              startPosition;
    private bool                 isCollidingOnSides    = false;

    /// <summary>
    /// Share of the fuel bar burnt per unit of forward distance.
    /// </summary>
    private float                fuelConsumptionPerUnit;

    /// <summary>
    /// Forward distance from the start in whole units, multiplied by the player level;
    /// previousDistance holds its value at the last score update.
    /// </summary>
    public  int                  distanceCovered;
    private int                  previousDistance;
    /// <summary>
    /// Accumulated score for the run; a continue does not reset it.
    /// </summary>
    private int                  currentScore;

    private float                nitrusDuration;
    private int                  coins;
    /// <summary>
    /// Mouse-based steering: holding the button on the right half of the screen eases the camera
    /// roll toward 7 degrees, on the left half toward -7, and releasing eases it back to 0.
    /// </summary>
    void TouchControls(Vector3 motionVector, float deltaTime)
    {
        if(Input.GetMouseButton(0))
        {
            if(Input.mousePosition.x >= Screen.width/2)
            {
                //Right
                float targetAngle      = 7;
                float cameraCurrAngle  = mainCamera.eulerAngles.z;
                float smoothSpeed      = 5f;
                cameraCurrAngle        = Mathf.LerpAngle(cameraCurrAngle, targetAngle, smoothSpeed*deltaTime);
                motionVector.x         = steeringSpeed*deltaTime;    
                if(tiltOnSteering)
                    mainCamera.rotation    = Quaternion.Euler(new Vector3(0,0,cameraCurrAngle));      
            }
            else if(Input.mousePosition.x <Screen.width/2)
            {
                //Left
                float targetAngle  = -7;
                float cameraCurrAngle = mainCamera.eulerAngles.z;
                float smoothSpeed      = 5f;
                cameraCurrAngle = Mathf.LerpAngle(cameraCurrAngle, targetAngle, smoothSpeed*deltaTime);
                motionVector.x    = -steeringSpeed*deltaTime;

                if(tiltOnSteering)
                    mainCamera.rotation = Quaternion.Euler(new Vector3(0,0,cameraCurrAngle));
            }
        }
        else
        {
            float targetAngle     = 0;
            float cameraCurrAngle = mainCamera.eulerAngles.z;
            float smoothSpeed      = 5f;
            cameraCurrAngle      = Mathf.LerpAngle(cameraCurrAngle, targetAngle, smoothSpeed*deltaTime);
            mainCamera.rotation = Quaternion.Euler(new Vector3(0,0,cameraCurrAngle));  
        }
    }
    /// <summary>
    /// Taps are sampled once per rendered frame and the result is held for the next physics step.
    /// </summary>
    void Update() {
        tapDetected = inputControls.getTapPoint();
    }
    void FixedUpdate() {
        Vector3 motionVector = Vector3.zero;
        if(!isGameOver)
        {
            // Touch mode steers at a fixed rate toward the tapped side; otherwise the control's
            // Rotation value scales the steering speed.
            if(inputControls.isTouchControls)
            {
                if(tapDetected == TAPSIDE.RIGHT)
                {
                    //Right
                    float targetAngle       = 7;
                    float cameraCurrAngle   = mainCamera.eulerAngles.z;
                    float smoothSpeed       = 5f;
                    // LerpAngle takes the short way around, so a roll read back as 353 degrees is
                    // treated as -7. Inside FixedUpdate, Time.deltaTime is the fixed step, so at
                    // 0.02 s each step closes 10% of the gap to the target.
                    cameraCurrAngle         = Mathf.LerpAngle(cameraCurrAngle, targetAngle, smoothSpeed*Time.deltaTime);
                    motionVector.x          = steeringSpeed*Time.deltaTime;    
                    if(tiltOnSteering)
                        mainCamera.rotation    = Quaternion.Euler(new Vector3(0,0,cameraCurrAngle));      
                }
                else if(tapDetected == TAPSIDE.LEFT)
                {
                    //Left
                    float targetAngle       = -7;
                    float cameraCurrAngle   = mainCamera.eulerAngles.z;
                    float smoothSpeed       = 5f;
                    cameraCurrAngle         = Mathf.LerpAngle(cameraCurrAngle, targetAngle, smoothSpeed*Time.deltaTime);
                    motionVector.x          = -steeringSpeed*Time.deltaTime;

                    if(tiltOnSteering)
                        mainCamera.rotation     = Quaternion.Euler(new Vector3(0,0,cameraCurrAngle));
                }
                else
                {
                    // With no tap the roll is always eased back to level, whatever tiltOnSteering
                    // says.
                    float targetAngle     = 0;
                    float cameraCurrAngle = mainCamera.eulerAngles.z;
                    float smoothSpeed      = 5f;
                    cameraCurrAngle      = Mathf.LerpAngle(cameraCurrAngle, targetAngle, smoothSpeed*Time.deltaTime);
                    mainCamera.rotation = Quaternion.Euler(new Vector3(0,0,cameraCurrAngle));  
                }       
            }
            else
            {
                motionVector.x = inputControls.Rotation*steeringSpeed*Time.deltaTime;
            }

            // An empty bar makes the car coast down by 0.1 per step, and the run ends when speed
            // reaches 0; from speed 7 that takes about 70 steps.
            if(fuelBar.fillAmount<=0)
            {
                speed = speed-0.1f;
                if(speed<=0)
                {
                    isGameOver = true;
                }
            }
            else
            {
                speed = speed + 0.1f;
            }

            // Nitro adds an extra 0.01 per step, doubles the cap and pushes the follow camera out
            // by 0.02 per step to at most 2.3; without nitro the camera drifts back in to 1.83.
            if(isNitrusActivated)
            {
                speed = speed+0.01f;
                cameraFollow.distance += 0.02f;
                cameraFollow.distance = Mathf.Clamp(cameraFollow.distance, 1.83f, 2.3f);
                float nitrusMaxSpeed = maxspeed*2f;
                speed = Mathf.Clamp(speed, 0, nitrusMaxSpeed);
                motionVector.z = Time.deltaTime*speed;
            }
            else
            {
                cameraFollow.distance -= 0.02f;
                cameraFollow.distance = Mathf.Clamp(cameraFollow.distance, 1.83f, 2.3f);
                speed                 = Mathf.Clamp(speed, 0, maxspeed);
                motionVector.z        = Time.deltaTime*speed;
            }
            myController.Move(motionVector);

            // Shake starts at amount 0 once speed reaches the threshold, then ramps by 0.0001 per
            // step to normalShakeAmount (0.002, reached after 20 steps), or twice as fast up to
            // twice that limit under nitro. With a threshold of 6, a car whose cap is below 6
            // never shakes.
            if(!isCollidingOnSides)
            {
                if ((speed >= shakeSpeedThreashHold) && (!CameraShake.isShaking))
                {
                    CameraShake.isShaking  = true;
                    CameraShake.shakeAmount    = 0;
                }
                else if (CameraShake.isShaking)
                {
                    if(isNitrusActivated)
                    {
                        CameraShake.shakeAmount += 0.0002f;
                        CameraShake.shakeAmount  = Mathf.Clamp(CameraShake.shakeAmount, 0, (normalShakeAmount*2));
                    }
                    else
                    {
                        CameraShake.shakeAmount +=  0.0001f;
                        CameraShake.shakeAmount  = Mathf.Clamp(CameraShake.shakeAmount, 0, normalShakeAmount);
                    }
                    
                }
            }
            else
            {
                // A scrape sets the stronger side shake for one step; the flag is cleared here and
                // set again by OnControllerColliderHit on the next contact.
                CameraShake.shakeAmount = sideCollisionShakeAmount;
                isCollidingOnSides      = false;
            }

            CalculateDistance(); 
        }
        else if(CameraShake.isShaking)
        {
            // Crash shake-down, reached only while CameraShake.isShaking is set: 15 steps of heavy
            // shake, with speed falling by 0.5 per step.
            gameOverCounter--;
            CameraShake.shakeAmount = 0.1f;
            speed -= 0.5f;
            if(gameOverCounter<=0)
            {
                gameOverCounter = 15;
                CameraShake.isShaking = false;
                // Earnings are the run's coin total minus the saved balance it started from.
                // Example: saved 250, 12 pickups collected, so coins is 262 and 12 are added.
                int coinstoAdd = coins - SaveManager.getGameData().GetPlayerCoins();
                SaveManager.AddCoins(coinstoAdd);
                gameOverUI.CollectedCoins=coinstoAdd;
                gameOverUI.Score        = currentScore;
                // distanceCovered carries the level factor, so dividing by the level gives the raw
                // distance as XP.
                gameOverUI.gainedXpPoints  = distanceCovered/SaveManager.getGameData().GetPlayerLevel();
                this.GetComponent<AudioSource>().enabled = false;
                // The continue panel opens 0.9 s after the shake ends.
                Invoke("EnableContinueUI", 0.9f);
            }
        }

        // At exactly the cap, the Speedometer's noise factor is taken off so the needle wavers;
        // the next step's +0.1 and clamp bring speed back.
        if(speed == maxspeed)
        {
            speed = speed - Speedometer.getInstance.NoiseFactor;
        }
        if(speed>=0)
        {
          Speedometer.getInstance.UpdateSpeedometer(speed);
        }
        
    }


    /// <summary>
    /// Shows the continue offer and removes the cracked-mirror overlay.
    /// </summary>
    void EnableContinueUI()
    {
        continueUI.SetActive(true);
        brokenMirror.SetActive(false);
    }
    void CalculateDistance()
    {
        // Position is truncated to whole units before scaling by level. Example: level 3 and z
        // going from 10 to 14.6 give (14 - 10) * 3 = 12.
        distanceCovered = ((int)( this.transform.position.z) - (int)(startPosition.z))*SaveManager.getGameData().GetPlayerLevel();

        // Only the gain since the last update is scored and charged as fuel; double score doubles
        // the points, but fuel is charged on the plain gain.
        if(previousDistance != distanceCovered)
        {
            int toAdd = distanceCovered - previousDistance;
            if(isDoubleScoreActivated)
            {
                currentScore += (toAdd*2);
            }
            else
            {
                currentScore += toAdd;
            }
            ConsumeFuel(toAdd);
            previousDistance = distanceCovered;
        }
        distanceCoveredTxt.text = currentScore.ToString();
        // Once the score passes the stored best, the best is rewritten and posted to the
        // leaderboard on every step the score grows.
        if(PlayerPrefs.GetInt("bestscore",0) < currentScore)
        {
            PlayerPrefs.SetInt("bestscore",currentScore);
            AdsManager.getInstance.PostScoreToGooglePlayLeaderboards(currentScore);
        }
    }

    /// <summary>
    /// Any contact reported by CharacterController.Move counts as a side hit; above 75% of the cap
    /// it also takes 0.15 off the speed, so with a cap of 20 only speeds above 15 are slowed.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
       isCollidingOnSides = true; 

       if(speed > (maxspeed*0.75f))
       {
           speed = speed - 0.15f; 
       }
    }

    void ConsumeFuel(int difference)
    {
       // difference is a multiple of the level, as both distance values are, so the integer
       // division gives raw units. Example: level 3 and a gain of 6 give 2 units, costing 2 *
       // fuelConsumptionPerUnit.
       float fuelToConsume = (difference/SaveManager.getGameData().GetPlayerLevel())*fuelConsumptionPerUnit;
       fuelBar.fillAmount -= fuelToConsume;
    }

    /// <summary>
    /// Turns on the flag for the matching type; any other PICKABLE value is ignored here.
    /// </summary>
    public void ActivatePowerup(PICKABLE type)
    {
        switch (type)
        {
            case PICKABLE.DOUBLECOINS:
            isDoubleCoinsActivated = true;
            break;
            case PICKABLE.DOUBLESCORE:
            isDoubleScoreActivated = true;
            break;
            case PICKABLE.SHIELD:
            isShieldActivated      = true;
            break;
            case PICKABLE.MAGNET:
            isMagnetActivated      = true;
            break;
        }
    }

    /// <summary>
    /// Schedules the flag to clear after duration seconds of scaled time; each call starts its own
    /// timer, so the earliest timer to end clears the flag.
    /// </summary>
    public void DeactivatePowerup(PICKABLE type, float duration, Powerup powerup)
    {
        switch (type)
        {
            case PICKABLE.DOUBLECOINS:
                StartCoroutine(DoubleCoinsDeactivator(duration, powerup));
            break;
            case PICKABLE.DOUBLESCORE:
                StartCoroutine(DoubleScoreDeactivator(duration, powerup));
            break;
            case PICKABLE.SHIELD:
                StartCoroutine(ShieldDeactivator(duration, powerup));
            break;
            case PICKABLE.MAGNET:
                StartCoroutine(MagnetDeactivator(duration, powerup));
            break;
        }
    }
    /// <summary>
    /// Each deactivator also resets the powerup's isActivated and hides its indicator.
    /// </summary>
    IEnumerator DoubleCoinsDeactivator(float duration, Powerup powerup)
    {
        yield return new WaitForSeconds(duration);
        isDoubleCoinsActivated = false;
        powerup.isActivated = false;
        powerupIndicator.DeactivatePowerupIndicatorOfType(PICKABLE.DOUBLECOINS);
    }

    IEnumerator DoubleScoreDeactivator(float duration, Powerup powerup)
    {
        yield return new WaitForSeconds(duration);
        isDoubleScoreActivated = false;
        powerup.isActivated = false;
        powerupIndicator.DeactivatePowerupIndicatorOfType(PICKABLE.DOUBLESCORE);
    }

    IEnumerator MagnetDeactivator(float duration, Powerup powerup)
    {
        yield return new WaitForSeconds(duration);
        isMagnetActivated = false;
        powerup.isActivated = false;
        powerupIndicator.DeactivatePowerupIndicatorOfType(PICKABLE.MAGNET);
    }

     IEnumerator ShieldDeactivator(float duration, Powerup powerup)
    {
        yield return new WaitForSeconds(duration);
        isShieldActivated = false;
        powerup.isActivated = false;
        powerupIndicator.DeactivatePowerupIndicatorOfType(PICKABLE.SHIELD);
    }

    /// <summary>
    /// The nitro button stays disabled until this timer ends.
    /// </summary>
    IEnumerator NitrusDeactivator(float duration)
    {
        yield return new WaitForSeconds(duration);
        isNitrusActivated = false;
        nitrusButton.enabled = true;

    }

    /// <summary>
    /// The coroutine is started by name so that DisableNitrusDeactivator can stop it by name.
    /// </summary>
    public void ActivateNitrus()
    {
        nitrusButton.enabled = false;
        isNitrusActivated = true;
        StartCoroutine("NitrusDeactivator", nitrusDuration);
    }


    /// <summary>
    /// Cancels the pending nitro timer and re-enables the button; isNitrusActivated is not changed
    /// here.
    /// </summary>
    public void DisableNitrusDeactivator()
    {
        StopCoroutine("NitrusDeactivator");
        nitrusButton.enabled = true;
    }


}
