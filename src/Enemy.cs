/*
 * Drives one enemy through several behaviours: health and regeneration, patrolling between its
 * spawn point and PointToGo, chasing and striking the player once aggressive, and scripted death
 * scenes. Update is a per-frame state machine over flags such as activeEn, dead, onceActive and
 * onceNotActive, and it changes the legacy Animation clip only when the state changes. Aggression
 * comes from Activate, which works only when Agressive is set, or from any hit the player lands
 * through OnTriggerStay. Once aggressive, the Attack coroutine repeats until aggression ends or
 * the enemy dies. The layer of EnemyPlayer decides how death happens: on layer 20 it follows
 * health reaching zero, while on the other handled layers touching the player starts one of the
 * enemydead coroutines. Each of those coroutines schedules a matching Invoke five seconds later,
 * which restores the cameras and passes rewards to the LevelManager.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour
{
    /// <summary>
    /// Read only by Activate and DeActivate; a hit taken makes the enemy aggressive whatever this
    /// is set to.
    /// </summary>
    public bool Agressive = false;

    /// <summary>
    /// Current health. It is pulled back to MaxHeath every frame and regenerates toward it;
    /// reaching zero kills the enemy only while EnemyPlayer is on layer 20.
    /// </summary>
    public float Health = 0.0f;
    public float MaxHeath;
    public bool EnableRegeneration = false;
    /// <summary>
    /// Health gained per second while regenerating, scaled by frame time: at 0.15 it takes about 67
    /// seconds to regain 10 points.
    /// </summary>
    public float RegenerationPerSecond = 0.15f;
    /// <summary>
    /// Subtracted from the static LevelManager.playerH on each landed attack, and the same amount
    /// is passed to Updatehealth.
    /// </summary>
    public int Damage;

    /// <summary>
    /// Cooldown after each hit taken; while it runs, OnTriggerStay starts no new TakeDamage
    /// coroutine.
    /// </summary>
    public float TimeBetweenTakingDamage = 1.0f;
    /// <summary>
    /// Wait between runs of the Attack coroutine: Damage 10 with 1 second costs the player 10
    /// health per second while goodAttack holds.
    /// </summary>
    public float TimeBetweenAttacks = 1.0f;

    /// <summary>
    /// Position and rotation for the blood effect shown when this enemy is hit.
    /// </summary>
    public Transform target2;
    /// <summary>
    /// Starting true keeps the calm branch in Update from running until an aggressive phase has
    /// begun and then ended.
    /// </summary>
    private bool onceNotActive = true;
    public AnimationClip idleAnimation;
    public AnimationClip runAnimation;
    public AnimationClip attackAnimation;
    public AnimationClip dieAnimation;

    /// <summary>
    /// Hidden at the start of every death coroutine.
    /// </summary>
    public GameObject Objectwithanim;
    /// <summary>
    /// Its layer selects the death route in Update and OnTriggerEnter. Each death coroutine
    /// deactivates it at its end.
    /// </summary>
    public GameObject EnemyPlayer;


    /// <summary>
    /// MovingBetweenPoints makes the calm enemy patrol and use the run clip; any other value uses
    /// the idle clip and does not patrol.
    /// </summary>
    public movementType Movement;

    /// <summary>
    /// Far end of the patrol; the near end is the position captured in Start.
    /// </summary>
    public Vector3 PointToGo;
    /// <summary>
    /// Gates the death scenes: the camera switch and delayed reward run only while this is false,
    /// and each scene sets it true as it starts.
    /// </summary>
    public bool isbusy = false;
    public int ScoreForKilling=0;
    public int BonusesForKilling = 0;
    public int AddHealthForKilling = 0;
    public int RemoveHealthForKilling = 0;
    /// <summary>
    /// Units per second along the patrol route.
    /// </summary>
    public float MovementSpeed = 1.0f;
    public AudioClip sound_fail;
    public AudioClip soundScreeming;
    private bool soundPlayed;
    /// <summary>
    /// True from the start of a TakeDamage coroutine until its cooldown ends.
    /// </summary>
    private bool takingDamage = false;
    /// <summary>
    /// Set once when health runs out in Update and never cleared. It halts attacks, chasing,
    /// patrolling and the state-change animations.
    /// </summary>
    private bool dead = false;

    /// <summary>
    /// Aggressive state: set by Activate or by any hit taken, and cleared by DeActivate or when the
    /// player's health reaches zero.
    /// </summary>
    private bool activeEn = false;
    /// <summary>
    /// Guards the aggression entry block, so its clip and Attack coroutine start once per
    /// aggressive phase.
    /// </summary>
    private bool onceActive = false;
    private bool plNear = false;
    /// <summary>
    /// True while the player is inside this enemy's trigger or its EnemyField; Attack deals damage
    /// only then.
    /// </summary>
    public bool goodAttack = false;
    /// <summary>
    /// Patrol direction: false heads from startPoint to PointToGo, true heads back.
    /// </summary>
    private bool toPoint = false;
    private Vector3 startPoint;

    private bool move = false;
    /// <summary>
    /// Never reset, so Update starts the run clip only on the first patrolling frame.
    /// </summary>
    private bool firstMove = false;
    /// <summary>
    /// Time base for the patrol interpolation, reset at each turn.
    /// </summary>
    private float startTime;

    /// <summary>
    /// Filled only by the Inspector; the methods use their own local lookups instead.
    /// </summary>
    [HideInInspector]
    public LevelManager lvl;
    [HideInInspector]
    public PlayerController eat;
    /// <summary>
    /// Player transform cached in Start. dist is measured to it, while the chase step uses a fresh
    /// lookup by the same tag.
    /// </summary>
    private Transform target;

    /// <summary>
    /// Last distance to the player, refreshed only while chasing.
    /// </summary>
    public float dist;
    // Use this for initialization
    void Start()
    {
        // If no object has the Player tag at start, the lookup returns null and reading transform
        // throws.
        target = GameObject.FindGameObjectWithTag("Player").transform;
        // Fixes the patrol's near end at the spawn position.
        startPoint = transform.position;
        startTime = Time.time;
        soundPlayed=false;
    }

    void Play_FailSound()
    {
        // Stopping first lets the fail clip replace any looping scream.
        GetComponent<AudioSource>().Stop();

        if (!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().clip = sound_fail;
            GetComponent<AudioSource>().volume = 1.0f;
            GetComponent<AudioSource>().loop = false;
            GetComponent<AudioSource>().Play();

            StartCoroutine("waitSeconds");
        }
    }
    void Play_Screeming()
    {
        GetComponent<AudioSource>().Stop();

        if (!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().clip = soundScreeming;
            GetComponent<AudioSource>().volume = 1.0f;
            // Looping, so the scream plays until another clip or Stop replaces it. The chase
            // branch restarts it whenever the audio source falls silent.
            GetComponent<AudioSource>().loop = true;
            GetComponent<AudioSource>().Play();

            StartCoroutine("waitSeconds");
        }
    }
    IEnumerator waitSeconds()
    {
        soundPlayed = true;
        yield return new WaitForSeconds(5.0f);
        soundPlayed = false;
    }
    /// <summary>
    /// Death scene for layer 14 contact and for health death. The gated part plays Attack3 on the
    /// player, switches to Cam2, clears lvl.fish, shows blood at lvl.target, schedules
    /// EnemyDeadInvoke in five seconds and waits 0.1 seconds. In every case the coroutine then
    /// clears isbusy and deactivates EnemyPlayer.
    /// </summary>
    IEnumerator enemydead()//при ударе мечом
    {
        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;//для отображения текущего количества здоровья
        PlayerController player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
        Objectwithanim.SetActive(false);//отключает 3d объект-носитель анимаций, чтобы убрать оставшиеся ечанимации и для отключения всей иерархии в конце Ultimate carnage
        if (isbusy == false)
        {
            isbusy = true;
            player.GetComponent<Animation>().Play("Attack3");
            lvl.Cam1.enabled = false;
            lvl.Cam2.enabled = true;
            lvl.fish = false;
            GameObject bParticle = Instantiate(lvl.blodParticles, lvl.target.transform.position, lvl.target.transform.rotation);
            Destroy(bParticle, 2);
            
            // The reward step runs five seconds later through Invoke, while this coroutine
            // finishes after only 0.1 seconds.
            Invoke("EnemyDeadInvoke", 5f);
            yield return new WaitForSeconds(0.1f);
        }

        // Also reached at once when isbusy was already true: the enemy then vanishes with no
        // camera switch and no scheduled reward.
        isbusy = false;
        EnemyPlayer.SetActive(false);
    }
    /// <summary>
    /// Ends the scene: stops the player's animation, returns to Cam1, shows cfpp, and passes 20 to
    /// Updatehealths, 5 to Updatehealthrs and 25 to UpdateScr. After a health death this adds to
    /// the 25, 15 and 10 already passed in Update, for 50 score in total. Leaving isbusy true makes
    /// any later death coroutine on this component skip its gated block.
    /// </summary>
    void EnemyDeadInvoke()
    {
        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;//для отображения текущего количества здоровья
        PlayerController player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
        player.GetComponent<Animation>().Stop();
        lvl.Cam1.enabled = true;
        lvl.Cam2.enabled = false;

        lvl.cfpp.SetActive(true);
        lvl.Updatehealths(20f);
        lvl.Updatehealthrs(5);
        lvl.UpdateScr(25);
        isbusy = true;
    }
    /// <summary>
    /// Death scene for layer 15. Blood spawns at EnemyPlayer before the gate, so even a call made
    /// while busy shows it. The gated block shows WildAnimal[26] instead of switching cameras, and
    /// the wait is only 0.1 seconds.
    /// </summary>
    IEnumerator enemydead1()//при ударе magicfire
    {
        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;//для отображения текущего количества здоровья
        PlayerController player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
        Objectwithanim.SetActive(false);//отключает 3d объект-носитель анимаций, чтобы убрать оставшиеся ечанимации и для отключения всей иерархии в конце Ultimate carnage
        GameObject bParticle = Instantiate(lvl.BloodParticle, EnemyPlayer.transform.position, EnemyPlayer.transform.rotation);
        Destroy(bParticle, 2);
        if (isbusy == false)
        {
            isbusy = true;
            lvl.WildAnimal[26].gameObject.SetActive(true);
            player.GetComponent<Animation>().Play("Attack3");
            
            Invoke("EnemyDead1Invoke", 5f);
            yield return new WaitForSeconds(0.1f);
        }

        isbusy = false;
        EnemyPlayer.SetActive(false);
    }
    /// <summary>
    /// Same rewards as EnemyDeadInvoke. It also re-enables Cam1 even though enemydead1 never
    /// switched away, and hides WildAnimal[26] last.
    /// </summary>
    void EnemyDead1Invoke()
    {
        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;//для отображения текущего количества здоровья
        PlayerController player = FindObjectOfType(typeof(PlayerController)) as PlayerController;

        player.GetComponent<Animation>().Stop();
        lvl.Cam1.enabled = true;
        lvl.Cam2.enabled = false;

        lvl.cfpp.SetActive(true);
        lvl.Updatehealths(20f);
        lvl.Updatehealthrs(5);
        lvl.UpdateScr(25);
        isbusy = true;
        lvl.WildAnimal[26].gameObject.SetActive(false);
    }
    /// <summary>
    /// Death scene for layer 17, showing WildAnimal[25] and switching to Cam2. It waits five
    /// seconds, the same as the Invoke delay, so EnemyPlayer is deactivated about when the reward
    /// step runs.
    /// </summary>
    IEnumerator enemydead2()//при ударе meteor
    {
        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;//для отображения текущего количества здоровья
        PlayerController player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
        Objectwithanim.SetActive(false);//отключает 3d объект-носитель анимаций, чтобы убрать оставшиеся ечанимации и для отключения всей иерархии в конце Ultimate carnage
        GameObject bParticle = Instantiate(lvl.BloodParticle, EnemyPlayer.transform.position, EnemyPlayer.transform.rotation);
        Destroy(bParticle, 2);
        if (isbusy == false)
        {
            isbusy = true;
            lvl.WildAnimal[25].gameObject.SetActive(true);
            lvl.Cam1.enabled = false;
            lvl.Cam2.enabled = true;
            player.GetComponent<Animation>().Play("Attack3");
            Invoke("enemydead2Invoke", 5f);
            yield return new WaitForSeconds(5f);

        }

        isbusy = false;
        EnemyPlayer.SetActive(false);
    }
    /// <summary>
    /// Reward step for enemydead2; it also hides WildAnimal[25].
    /// </summary>
    void enemydead2Invoke()
    {
        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;//для отображения текущего количества здоровья
        PlayerController player = FindObjectOfType(typeof(PlayerController)) as PlayerController;

        player.GetComponent<Animation>().Stop();
        lvl.WildAnimal[25].gameObject.SetActive(false);
        lvl.Cam1.enabled = true;
        lvl.Cam2.enabled = false;

        lvl.cfpp.SetActive(true);
        lvl.Updatehealths(20f);
        lvl.Updatehealthrs(5);
        lvl.UpdateScr(25);
        isbusy = true;
    }
    /// <summary>
    /// Death scene for layer 18 with WildAnimal[24], shaped like enemydead2.
    /// </summary>
    IEnumerator enemydead3()//при ударе frost
    {
        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;//для отображения текущего количества здоровья
        PlayerController player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
        Objectwithanim.SetActive(false);//отключает 3d объект-носитель анимаций, чтобы убрать оставшиеся ечанимации и для отключения всей иерархии в конце Ultimate carnage
        GameObject bParticle = Instantiate(lvl.BloodParticle, EnemyPlayer.transform.position, EnemyPlayer.transform.rotation);
        Destroy(bParticle, 2);
        if (isbusy == false)
        {
            isbusy = true;
            lvl.WildAnimal[24].gameObject.SetActive(true);
            lvl.Cam1.enabled = false;
            lvl.Cam2.enabled = true;
            player.GetComponent<Animation>().Play("Attack3");

            Invoke("EnemyDead3Invoke", 5f);
            yield return new WaitForSeconds(5f);

        }

        isbusy = false;
        EnemyPlayer.SetActive(false);
    }
    /// <summary>
    /// Reward step for enemydead3; it also hides WildAnimal[24].
    /// </summary>
    void EnemyDead3Invoke()
    {
        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;//для отображения текущего количества здоровья
        PlayerController player = FindObjectOfType(typeof(PlayerController)) as PlayerController;

        player.GetComponent<Animation>().Stop();
        lvl.WildAnimal[24].gameObject.SetActive(false);
        lvl.Cam1.enabled = true;
        lvl.Cam2.enabled = false;

        lvl.cfpp.SetActive(true);
        lvl.Updatehealths(20f);
        lvl.Updatehealthrs(5);
        lvl.UpdateScr(25);
        isbusy = true;
    }
    /// <summary>
    /// Death scene for layer 19 with WildAnimal[23], shaped like enemydead2.
    /// </summary>
    IEnumerator enemydead4()//при ударе freeze
    {
        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;//для отображения текущего количества здоровья
        PlayerController player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
        Objectwithanim.SetActive(false);//отключает 3d объект-носитель анимаций, чтобы убрать оставшиеся ечанимации и для отключения всей иерархии в конце Ultimate carnage
        GameObject bParticle = Instantiate(lvl.BloodParticle, EnemyPlayer.transform.position, EnemyPlayer.transform.rotation);
        Destroy(bParticle, 2);
        if (isbusy == false)
        {
            isbusy = true;
            lvl.WildAnimal[23].gameObject.SetActive(true);
            lvl.Cam1.enabled = false;
            lvl.Cam2.enabled = true;
            player.GetComponent<Animation>().Play("Attack3");
            
           
            Invoke("EnemyDead4Invoke", 5f);
            yield return new WaitForSeconds(5f);
            
        }

        isbusy = false;
        EnemyPlayer.SetActive(false);
    }
    /// <summary>
    /// Reward step for enemydead4; it also hides WildAnimal[23].
    /// </summary>
    void EnemyDead4Invoke()
    {
        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;//для отображения текущего количества здоровья
        PlayerController player = FindObjectOfType(typeof(PlayerController)) as PlayerController;

        player.GetComponent<Animation>().Stop();
        lvl.WildAnimal[23].gameObject.SetActive(false);
        lvl.Cam1.enabled = true;
        lvl.Cam2.enabled = false;

        lvl.cfpp.SetActive(true);
        lvl.Updatehealths(20f);
        lvl.Updatehealthrs(5);
        lvl.UpdateScr(25);
        isbusy = true;
    }
    /// <summary>
    /// Death scene for layer 21 with WildAnimal[22], shaped like enemydead2.
    /// </summary>
    IEnumerator enemydead5()//при ударе thunder
    {
        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;//для отображения текущего количества здоровья
        PlayerController player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
        Objectwithanim.SetActive(false);//отключает 3d объект-носитель анимаций, чтобы убрать оставшиеся ечанимации и для отключения всей иерархии в конце Ultimate carnage
        GameObject bParticle = Instantiate(lvl.BloodParticle, EnemyPlayer.transform.position, EnemyPlayer.transform.rotation);
        Destroy(bParticle, 2);
        if (isbusy == false)
        {
            isbusy = true;
            lvl.WildAnimal[22].gameObject.SetActive(true);
            lvl.Cam1.enabled = false;
            lvl.Cam2.enabled = true;
            player.GetComponent<Animation>().Play("Attack3");
            Invoke("EnemyDead5Invoke", 5f);
            yield return new WaitForSeconds(5f);
            
        }

        isbusy = false;
        EnemyPlayer.SetActive(false);
    }
    /// <summary>
    /// Reward step for enemydead5; it also hides WildAnimal[22].
    /// </summary>
    void EnemyDead5Invoke()
    {
        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;//для отображения текущего количества здоровья
        PlayerController player = FindObjectOfType(typeof(PlayerController)) as PlayerController;

        player.GetComponent<Animation>().Stop();
        lvl.WildAnimal[22].gameObject.SetActive(false);
        lvl.Cam1.enabled = true;
        lvl.Cam2.enabled = false;

        lvl.cfpp.SetActive(true);
        lvl.Updatehealths(20f);
        lvl.Updatehealthrs(5);
        lvl.UpdateScr(25);
        isbusy = true;
    }
    /// <summary>
    /// Death scene for layer 16 with WildAnimal[27], shaped like enemydead2.
    /// </summary>
    IEnumerator enemydead6()//при ударе teleport
    {
        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;//для отображения текущего количества здоровья
        PlayerController player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
        Objectwithanim.SetActive(false);//отключает 3d объект-носитель анимаций, чтобы убрать оставшиеся ечанимации и для отключения всей иерархии в конце Ultimate carnage
        GameObject bParticle = Instantiate(lvl.BloodParticle, EnemyPlayer.transform.position, EnemyPlayer.transform.rotation);
        Destroy(bParticle, 2);
        if (isbusy == false)
        {
            isbusy = true;
            lvl.WildAnimal[27].gameObject.SetActive(true);
            lvl.Cam1.enabled = false;
            lvl.Cam2.enabled = true;
            player.GetComponent<Animation>().Play("Attack3");
            Invoke("EnemyDead6Invoke", 5f);
            yield return new WaitForSeconds(5f);

        }

        isbusy = false;
        EnemyPlayer.SetActive(false);
    }
    /// <summary>
    /// Reward step for enemydead6; it also hides WildAnimal[27].
    /// </summary>
    void EnemyDead6Invoke()
    {
        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;//для отображения текущего количества здоровья
        PlayerController player = FindObjectOfType(typeof(PlayerController)) as PlayerController;

        player.GetComponent<Animation>().Stop();
        lvl.WildAnimal[27].gameObject.SetActive(false);
        lvl.Cam1.enabled = true;
        lvl.Cam2.enabled = false;

        lvl.cfpp.SetActive(true);
        lvl.Updatehealths(20f);
        lvl.Updatehealthrs(5);
        lvl.UpdateScr(25);
        isbusy = true;
    }
	
	// Update is called once per frame
	void Update () 
    {
        // The clamp runs before regeneration, so health can pass MaxHeath by one frame's gain and
        // is pulled back on the next frame.
        if (Health > MaxHeath)
		{
            Health = MaxHeath;
		}
		if (EnableRegeneration && Health < MaxHeath)
		{
			Health += RegenerationPerSecond * Time.deltaTime;
		}
        // Health death happens only on layer 20. On other layers health can fall below zero with
        // no effect here, because their deaths come from OnTriggerEnter.
        if (Health <= 0.0f && !dead && EnemyPlayer.gameObject.layer==20)
        {
            dead = true;
            GetComponent<Animation>().clip = dieAnimation;
            GetComponent<Animation>().wrapMode = WrapMode.Once;
            GetComponent<Animation>().Play();

            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;//для отображения текущего количества здоровья
            // Immediate rewards, paid before the death coroutine schedules its own five seconds
            // later.
            lvl.UpdateScr(25);
            lvl.Updatehealths(15f);
            lvl.Updatehealthrs(10);

            StartCoroutine(enemydead());

            Play_FailSound();
            // The static LevelManager totals change by this enemy's fields: AddHealthForKilling 10
            // and RemoveHealthForKilling 4 leave playerH 6 higher.
            LevelManager.bonuses +=BonusesForKilling;
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH -= RemoveHealthForKilling;

        }
        if (move && !firstMove)
        {
            firstMove = true;
            GetComponent<Animation>().clip = runAnimation;
            GetComponent<Animation>().wrapMode = WrapMode.Loop;
            GetComponent<Animation>().Play();
        }
        // Calm branch. It runs once after an aggressive phase ends and picks the run or idle clip
        // by Movement; onceNotActive stops it from repeating every frame.
        if (!activeEn && !onceNotActive && !dead)//режим неагрессивного 
        {
            onceNotActive = true;
            onceActive = false;
            if (Movement == movementType.MovingBetweenPoints)
            {
                GetComponent<Animation>().clip = runAnimation;
                GetComponent<Animation>().wrapMode = WrapMode.Loop;                
            }
            else
            {
                GetComponent<Animation>().clip = idleAnimation;
                GetComponent<Animation>().wrapMode = WrapMode.Loop;
            }
            GetComponent<Animation>().Play();
        }
        // When the player's health is gone, the enemy drops aggression itself and returns to its
        // calm clip. The Attack chain then stops at its next check.
        if (activeEn && LevelManager.playerH <= 0 && !dead)
        {
            activeEn = false;
            onceNotActive = true;
            onceActive = false;
            if (Movement == movementType.MovingBetweenPoints)
            {
                GetComponent<Animation>().clip = runAnimation;
                GetComponent<Animation>().wrapMode = WrapMode.Loop;
            }
            else
            {
                GetComponent<Animation>().clip = idleAnimation;
                GetComponent<Animation>().wrapMode = WrapMode.Loop;
            }
            GetComponent<Animation>().Play();
        }

        // On entering aggression, start the looping attack clip and the self-repeating Attack
        // coroutine only once, in place of any chain left waiting from earlier aggression.
        if (activeEn && !onceActive && !dead)
        {
            onceNotActive = false;
            onceActive = true;
            GetComponent<Animation>().clip = attackAnimation;
            GetComponent<Animation>().wrapMode = WrapMode.Loop;
            GetComponent<Animation>().Play();
            StopCoroutine("Attack");
            StartCoroutine("Attack");
            Play_Screeming();
        }

        // Chase: the enemy faces the player every frame and closes in only while at least 10 units
        // away.
        if (activeEn && !dead && LevelManager.playerH > 0)//противник с самоприближением
        {
            transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform);
            Transform referenceObj = GameObject.FindGameObjectWithTag("Player").transform;
            // The step is the world offset to the player on x and z, so its size grows with
            // distance.
            Vector3 v3 = new Vector3(referenceObj.position.x - transform.position.x, 0.0f, referenceObj.position.z - transform.position.z);
            dist = Vector3.Distance(target.position, this.transform.position);
            if (dist >= 10)
            {

                // With an offset of 20 units and a frame time of 0.02 seconds, the enemy moves 0.4
                // units this frame and slows as it gets closer.
                transform.position += v3 * Time.deltaTime;
            }
            if (!GetComponent<AudioSource>().isPlaying)
            {
                Play_Screeming();
            }
        }

        // Turn points: within one unit on each axis of PointToGo the direction flips to the return
        // leg, and near startPoint it flips back. Resetting startTime restarts the interpolation
        // from zero.
        if (CheckPoints(transform.position,PointToGo) && !toPoint)
        {
            toPoint = true;
            startTime = Time.time;
        }

        if (CheckPoints(transform.position, startPoint) && toPoint)
        {
            toPoint = false;
            startTime = Time.time;
        }

        // Patrol runs only while the enemy is calm and alive; chasing or death stops it.
        if (!activeEn && !dead && Movement == movementType.MovingBetweenPoints)
        {
            move = true;
            if (!toPoint)
            {

                // The fraction grows with patrol time since the last turn: at speed 1 on a 10-unit
                // route it reaches 1 after 10 seconds. Lerp clamps it, so the enemy waits at the end
                // until CheckPoints flips the direction.
                float distCovered = (Time.time - startTime) * MovementSpeed;
                float fracJourney = distCovered / Vector3.Distance(startPoint, PointToGo);
                transform.position = Vector3.Lerp(startPoint, PointToGo, fracJourney);
                transform.LookAt(PointToGo);
               
            }
            else
            {
                // The return leg uses the same fraction, running from PointToGo back to
                // startPoint.
                float distCovered = (Time.time - startTime) * MovementSpeed;
                float fracJourney = distCovered / Vector3.Distance(startPoint, PointToGo);
                transform.position = Vector3.Lerp(PointToGo, startPoint, fracJourney);
                transform.LookAt(startPoint);
            }
        }
        else
        {
            // Pushing startTime forward by each skipped frame freezes the elapsed patrol time.
            // When patrol resumes, Lerp places the enemy at the route point where it stopped, even
            // if it chased elsewhere in between.
            move = false;
            startTime += Time.deltaTime;
        }
	}

    /// <summary>
    /// A box test, not a distance: true when every axis differs by at most 1, so (0,0,0) and
    /// (1,1,1) match although they are about 1.73 apart.
    /// </summary>
    bool CheckPoints(Vector3 first, Vector3 second)
    {
        if ((Mathf.Abs(first.x - second.x) <= 1))
        {
            if ((Mathf.Abs(first.y - second.y) <= 1))
            {
                if ((Mathf.Abs(first.z - second.z) <= 1))
                {
                    return true;
                }
                else return false;
            }
            else return false;
        }
        else return false;
    }

    /// <summary>
    /// The three player attack flags are checked on every physics step while the player stays
    /// inside. A started TakeDamage sets takingDamage before its first yield, so at most one of the
    /// three starts per cooldown.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {

            if (PlayerController.attack == true && !takingDamage)//проверка атаки вблизи
            {
                StartCoroutine(TakeDamage());//после начала coroutine происходит отсчет секунд
            }
            if (PlayerController.attack2 == true && !takingDamage)//проверка атаки вблизи
            {
                StartCoroutine(TakeDamage2());//после начала coroutine происходит отсчет секунд
            }
            if (PlayerController.attack3 == true && !takingDamage)//проверка атаки вблизи
            {
                StartCoroutine(TakeDamage3());//после начала coroutine происходит отсчет секунд
            }
            
        }
    }

    /// <summary>
    /// Contact with the player picks a response by EnemyPlayer's layer: layer 20 only enables
    /// attacks, and layers 14 to 19 and 21 each start their own death coroutine. Any other layer
    /// does nothing.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && EnemyPlayer.gameObject.layer==14)
        {
            StartCoroutine(enemydead());
        }
        else if (other.gameObject.tag == "Player" && EnemyPlayer.gameObject.layer == 20)
        {
            goodAttack = true;
        }
        else if (other.gameObject.tag == "Player" && EnemyPlayer.gameObject.layer == 15)
        {
            StartCoroutine(enemydead1());
        }
        else if (other.gameObject.tag == "Player" && EnemyPlayer.gameObject.layer == 16)
        {
            StartCoroutine(enemydead6());
        }
        else if (other.gameObject.tag == "Player" && EnemyPlayer.gameObject.layer == 17)
        {
            StartCoroutine(enemydead2());
        }
        else if (other.gameObject.tag == "Player" && EnemyPlayer.gameObject.layer == 18)
        {
            StartCoroutine(enemydead3());
        }
        else if (other.gameObject.tag == "Player" && EnemyPlayer.gameObject.layer == 19)
        {
            StartCoroutine(enemydead4());
        }
        else if (other.gameObject.tag == "Player" && EnemyPlayer.gameObject.layer == 21)
        {
            StartCoroutine(enemydead5());
        }
    }

    /// <summary>
    /// Clears goodAttack only when the player leaves this trigger; EnemyField's exit leaves it as
    /// it is.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            goodAttack = false;
        }
    }
   
    /// <summary>
    /// Reached through SendMessage from EnemyField; a non-aggressive enemy ignores it.
    /// </summary>
    public void Activate()
    {
        if (Agressive)
        {
            activeEn = true;
        }
    }

    public void DeActivate()
    {
        if (Agressive)
        {
            activeEn = false;
        }
    }

    /// <summary>
    /// Strikes at once if the player is in range, then waits and restarts itself by name while the
    /// enemy is still aggressive and alive.
    /// </summary>
    IEnumerator Attack()
    {
        if (activeEn && !dead && goodAttack==true)
        {
            LevelManager.playerH -= Damage;
            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;//для отображения текущего количества здоровья
            GameObject bParticle = Instantiate(lvl.blodParticles, lvl.target.transform.position, lvl.target.transform.rotation);
            Destroy(bParticle, 2);
            lvl.Updatehealth(Damage);
        }
        yield return new WaitForSeconds(TimeBetweenAttacks);
        if (activeEn && !dead)
        {
            StartCoroutine("Attack");
        }
    }

    /// <summary>
    /// One hit: makes the enemy aggressive even when Agressive is false, subtracts
    /// PlayerController.damage1 and shows blood at target2 for two seconds. With damage1 25 and
    /// Health 100, four hits spaced a cooldown apart bring health to zero.
    /// </summary>
    IEnumerator TakeDamage()
    {
        activeEn = true;
        takingDamage = true;

        Health -= PlayerController.damage1;
        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;//для отображения текущего количества здоровья
        Destroy(Instantiate(lvl.BloodParticle, target2.transform.position, target2.transform.rotation), 2);

        yield return new WaitForSeconds(TimeBetweenTakingDamage);

        takingDamage = false;
    }

    /// <summary>
    /// Same as TakeDamage but with damage2; the blood appears before the subtraction.
    /// </summary>
    IEnumerator TakeDamage2()
    {
        activeEn = true;
        takingDamage = true;

        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;//для отображения текущего количества здоровья
        Destroy(Instantiate(lvl.BloodParticle, target2.transform.position, target2.transform.rotation), 2);


        Health -= PlayerController.damage2;
        
        yield return new WaitForSeconds(TimeBetweenTakingDamage);

        takingDamage = false;
    }

    /// <summary>
    /// Same as TakeDamage but with damage3.
    /// </summary>
    IEnumerator TakeDamage3()
    {
        activeEn = true;
        takingDamage = true;

        Health -= PlayerController.damage3;
        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;//для отображения текущего количества здоровья
        Destroy(Instantiate(lvl.BloodParticle, target2.transform.position, target2.transform.rotation), 2);

        yield return new WaitForSeconds(TimeBetweenTakingDamage);

        takingDamage = false;
    }
}
