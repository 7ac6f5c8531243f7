/*
 * Runs a level's wave cycle and its opening setup. init places the starting birds, lays one flag
 * per wave along the wave bar, stops time and shows the start panel. Once start is set, Update
 * loops through three phases: a running wave slides the wave handler along the bar; a rest waits
 * for currentMutantCount to reach zero and then fills free tree slots with the wave's birds; a
 * countdown of waveInterval then starts the next wave. Endless mode repeats one wave with no end
 * and draws no flags. Tree slots are claimed through treeBirdPos.isi, and each spawned bird gets
 * its slot in idTree.
 */
using UnityEngine;

public class Level : MonoBehaviour {
	
	public Transform[] initialBirds;

	/// <summary>
	/// Seconds, by Time.time, between the rest phase placing birds and the next wave starting.
	/// </summary>
	public int waveInterval;
	
	/// <summary>
	/// Must be zero before the rest phase may place birds and begin the countdown.
	/// </summary>
	public int currentMutantCount = 0;
	
	public GameObject[] waves;
	
	private GameObject waveBar;
	
	private GameObject waveHandler;
	
	public bool start;
	
	public Transform waveFlag;

	public bool finish;
	
	/// <summary>
	/// Index into waves. It is -1 before a normal level's first wave and stays at 0 in endless
	/// mode.
	/// </summary>
	private int currentWave;
	
	private float startTime;
	
	/// <summary>
	/// True while a wave runs and the wave handler is moving.
	/// </summary>
	private bool wave;
	
	/// <summary>
	/// True once the rest phase has placed its birds and the interval countdown has begun.
	/// </summary>
	private bool countStart;

	private AudioSource source;

	private TreeBirdPositionScript treeBirdPos;

	public AudioClip sound;
	
	private Transform parentForeground2;
	private Transform parentForeground;

	public AudioClip waveSfx;


	public int level;

	private GameObject dark;
	public GameObject incomingWaveNotif;
	public bool isEndless = false;
	
	// Use this for initialization
	void Start () {
		if (SoundMenuManager.Instance != null)
		{
			SoundMenuManager.Instance.Stop();
		}
		source = GetComponent<AudioSource>();
		source.clip = sound;
		if(PlayerPrefs.GetInt("bgm",1)==1)
			source.mute = false;
		else
			source.mute = true;
		source.Play();
		currentMutantCount = 0;
		startTime = 0;
		wave = false;
		countStart = false;
		currentWave = 0;
		waveBar = GameObject.Find("/Level/3 - Foreground 2/Wavebar");
		waveHandler = GameObject.Find("/Level/3 - Foreground 2/Wave Handler");
		treeBirdPos = GameObject.Find("/Scripts").GetComponent<TreeBirdPositionScript>();
		parentForeground2 = waveHandler.transform.parent;
		parentForeground = GameObject.Find("/Level/2 - Foreground").transform;
		finish = false;
		dark = GameObject.Find("/Level/3 - Foreground 2/Panel").transform.FindChild("dark").gameObject;
		GameObject levelText = GameObject.Find("/Level/3 - Foreground 2/pause_1/text");
		// Shows the level as a group of ten and a step. Level 13 gives (12/10)+1 = 2 and (12%10)+1
		// = 3, so "level 2-3". Level 10 gives "level 1-10".
		if(!isEndless)
			levelText.GetComponent<TextMesh>().text = "level "+(((level-1)/10)+1)+"-"+(((level-1)%10)+1);
	}
	
	// Update is called once per frame
	void Update () {
		if(!isEndless)
		{
			if(start) {
				if(wave) {
					Wave currWave = waves[currentWave].GetComponent<Wave>();
					float waveBarWidth = waveBar.renderer.bounds.size.x;
					// Moves the handler left by one wave's share of the bar over the wave's
					// length. With a bar 6 wide, 3 waves, 4 mini-waves and a 5-second interval, it
					// travels 2 units in 20 seconds, 0.1 per second.
					waveHandler.transform.Translate(-1*Time.deltaTime*(waveBarWidth/waves.Length)/(currWave.miniWaveSize.Length*currWave.miniWaveInterval),0,0);
					
					// The wave ends after its mini-wave count times its interval, measured from
					// the startTime set when it began.
					if(Time.time-startTime >= currWave.miniWaveSize.Length*currWave.miniWaveInterval) {
						wave = false;
					}
				} else if(!countStart) {
					Debug.Log("Point A : "+currentMutantCount);
					// The rest phase holds here until no mutants remain, and startTime is not
					// reset until then.
					if(currentMutantCount == 0) {
						// Skipped while currentWave is -1, so a normal level places no birds
						// before its first wave.
						if(currentWave >= 0) {
							Wave currWave = waves[currentWave].GetComponent<Wave>();
							for(int i=0;i<currWave.birds.Length;i++) {
								int idxTree = -1;
								// Takes the lowest free slot of the four. If all four are taken,
								// this bird is not spawned.
								for(int n=0;n<4;n++) {
									if(!treeBirdPos.isi[n]) {
										idxTree = n;
										break;
									}
								}
								if(idxTree != -1) {
									Transform birds = (Transform) Instantiate(currWave.birds[i]);
									TreeBirdSummonerScript script = birds.GetComponent<TreeBirdSummonerScript>();
									
									birds.parent = parentForeground2;
									// The position depends on bird type and slot. The slot is then
									// marked taken so later birds go elsewhere.
									birds.localPosition = treeBirdPos.birdPos[script.idBird][idxTree];
									script.idTree = idxTree;
									treeBirdPos.isi[idxTree] = true;
								}
							}
						}
						
						// The countdown is measured from the frame when the rest phase saw the
						// mutant count at zero.
						countStart = true;
						startTime = Time.time;
					}
				}
				else {
					Debug.Log("Point B : "+currentWave+" "+waves.Length);
					// After the final wave's rest, the level is marked finished instead of
					// starting another wave.
					if(currentWave == waves.Length-1) {
						start = false;
						finish = true;
					} else if(Time.time-startTime >= waveInterval) {
						wave = true;
						// Incrementing first means the start flag goes to the wave now beginning.
						// From -1 this starts wave 0.
						currentWave++;
						waves[currentWave].GetComponent<Wave>().start = true;
						countStart = false;
						startTime = Time.time;
						audio.PlayOneShot(waveSfx);

						incomingWaveNotif.SetActive(true);
					}
				}
			}
			else
			{
				Debug.Log("Hello");
			}
		}
		else
		{
			// Same phases as the normal branch, except that the countdown never finishes the level
			// and never advances currentWave, so waves[currentWave] runs again each cycle.
			if(start) {
				if(wave) {
					Wave currWave = waves[currentWave].GetComponent<Wave>();
					float waveBarWidth = waveBar.renderer.bounds.size.x;
					waveHandler.transform.Translate(-1*Time.deltaTime*(waveBarWidth/waves.Length)/(currWave.miniWaveSize.Length*currWave.miniWaveInterval),0,0);
					
					if(Time.time-startTime >= currWave.miniWaveSize.Length*currWave.miniWaveInterval) {
						wave = false;
					}
				} else if(!countStart) {
					Debug.Log("Point A : "+currentMutantCount);
					if(currentMutantCount == 0) {
						if(currentWave >= 0) {
							Wave currWave = waves[currentWave].GetComponent<Wave>();
							for(int i=0;i<currWave.birds.Length;i++) {
								int idxTree = -1;
								for(int n=0;n<4;n++) {
									if(!treeBirdPos.isi[n]) {
										idxTree = n;
										break;
									}
								}
								if(idxTree != -1) {
									Transform birds = (Transform) Instantiate(currWave.birds[i]);
									TreeBirdSummonerScript script = birds.GetComponent<TreeBirdSummonerScript>();
									
									birds.parent = parentForeground2;
									birds.localPosition = treeBirdPos.birdPos[script.idBird][idxTree];
									script.idTree = idxTree;
									treeBirdPos.isi[idxTree] = true;
								}
							}
						}
						
						countStart = true;
						startTime = Time.time;
					}
				}
				else {
					Debug.Log("Point B : "+currentWave+" "+waves.Length);
					
					if(Time.time-startTime >= waveInterval) {
						wave = true;
						waves[currentWave].GetComponent<Wave>().start = true;
						countStart = false;
						startTime = Time.time;
						audio.PlayOneShot(waveSfx);

						incomingWaveNotif.SetActive(true);
					}
				}
			}
			else
			{
				Debug.Log("Hello");
			}
		}

		// Read again every frame so a change to the bgm preference takes effect during play. A
		// missing key counts as on.
		if(PlayerPrefs.GetInt("bgm",1)==1)
			source.mute = false;
		else
			source.mute = true;
	}

	/// <summary>
	/// Uses the scene objects Start found, and leaves the game paused with the start panel showing.
	/// </summary>
	public void init()
	{
		// -1 lets the first countdown's increment land on wave 0.
		if(!isEndless)
			currentWave = -1;
		else
			currentWave = 0;
		for(int i=0;i<initialBirds.Length;i++)
		{
			// The first four starting birds take tree slots 0 to 3 in order. Any more are
			// scattered in the foreground at random within x -4 to 6 and y -5.9 to -0.6.
			if(i<4) 
			{
				Transform birds = (Transform) Instantiate(initialBirds[i]);
				TreeBirdSummonerScript script = birds.GetComponent<TreeBirdSummonerScript>();
				birds.parent = parentForeground2;
				Debug.Log(script.idBird+" "+i);
				birds.localPosition = treeBirdPos.birdPos[script.idBird][i];
				script.idTree = i;
				treeBirdPos.isi[i] = true;
			}
			else
			{
				Transform birds = (Transform) Instantiate(initialBirds[i]);
				birds.parent = parentForeground;
				birds.localPosition = new Vector3(Random.Range(-4f,6f),Random.Range(-5.9f,-0.6f),0);
			}
		}

		if(!isEndless)
		{
			float initialFlagPos = 7.7f;
			float width = waveBar.renderer.bounds.size.x;
			for(int i=0;i<waves.Length;i++)
			{
				// Flags step left from x 7.7 by one wave's share of the bar. With width 6 and 3
				// waves they sit at 5.7, 3.7 and 1.7.
				initialFlagPos -= width/waves.Length;
				Transform flag = (Transform)Instantiate(waveFlag);
				flag.parent = parentForeground2;
				flag.localPosition = new Vector3(initialFlagPos,4.28f,9.5f);
			}
		}

		PauseButtonScript.isPaused = true;
		// Time.time stands still while timeScale is 0, so no wave timing advances until time is
		// resumed.
		Time.timeScale = 0;
		DragScript.allowDrag = false;
		dark.SetActive(true);

		GameObject start = GameObject.Find("/Level/3 - Foreground 2").transform.FindChild("StartPanel").gameObject;
		start.SetActive(true);
	}
}
