/*
 * Moves a flying target along one of three paths chosen by way, plays its sprite animation each
 * frame, and mutes its audio while the game is paused. Legs in cases 1 and 2 are time-based lerps
 * between startPoint and movePoint. Case 3 uses MoveTowards toward a target. The Timer invoke
 * counts time down once a second. While time is above 0, case 3 wanders between random points.
 * Once it reaches 0, case 3 heads for a point on the far left or right.
 */
using UnityEngine;



public class Mover : MonoBehaviour 
{
	public float speed;

	public int way;

	private Vector3 movePoint;
	public Vector3 spawnValues;
	public Vector3 startPoint;
	private float startTime;
	private float journeyLength;
	private float fracJourney;

	public bool left;


    tk2dSpriteAnimator Anim;

    private Vector3 target;

    private bool set;

    /// <summary>
    /// Seconds of wandering in case 3. Timer counts it down and SetToZeroTime ends it at once.
    /// </summary>
    public float time = 3;

    private bool isTimer = true;

    

    private AudioSource audioSource;

    /// <summary>
    /// Exit points at x = -41 and x = 41, both at y = 2.
    /// </summary>
    Vector3[] destinationPoint = new Vector3[2];

	
	void Start () 
	{
        audioSource = GetComponent<AudioSource>();
        destinationPoint[0] = new Vector3(-41, 2, transform.position.z);
        destinationPoint[1] = new Vector3(41, 2, transform.position.z);
		// The integer Random.Range excludes its upper bound, so Start sets way to 2 or 3.
		way = Random.Range(2, 4);

		Anim = GetComponent<tk2dSpriteAnimator>();

		spawnValues = new Vector3(35, 8, transform.position.z);
        target = transform.position;
        movePoint = transform.position;
		startPoint = transform.position;

		// Objects that start at x > 20 fly right to left, and their sprite is mirrored by negating
		// its x scale.
		if(startPoint.x > 20)
		{
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
			left = true;

		}
		else
		{
			left = false;
		}

        // Volume follows the saved sound setting: 1 gives full volume and any other value gives
        // silence.
        if (StartGame.dataLevels.sound == 1)
        {
            audio.volume = 1;
        }
        else
        { 
            audio.volume = 0 ;
        }
        audio.Play();
	
	}
	
	void Update () 
	{
        if (PauseGame._paused && !audioSource.mute)
        {
            SoundOff();
        }
        else if (!PauseGame._paused && audioSource.mute)
        {
            audioSource.mute = false;
        }

        // Keeps exactly one Timer call pending while time is positive, so time drops by 1 about
        // once a second.
        if (!IsInvoking("Timer") && time > 0)
        {

            Invoke("Timer", 1);
            
        }

        Anim.Play();
	    switch(way)
		{
		case 1:	//горизонтальный полет вдоль сторон
			if(!left)
			{
				// Same lerp as in MoveClouds. When a leg ends, the next one is planned 50 units
				// further right on the same height.
				if(transform.position != movePoint)
				{
					float DistCovered = (Time.time - startTime) * speed;
					fracJourney = DistCovered / journeyLength;
					transform.position = Vector3.Lerp(startPoint, movePoint, fracJourney);
					
				}
				else
				{
					startPoint = transform.position;
					movePoint = new Vector3(transform.position.x + 50, transform.position.y, spawnValues.z);
					startTime = Time.time;
					journeyLength = Vector3.Distance(startPoint, movePoint);
				}
			}
			else if(transform.position != movePoint)//из права в лево
			{
				float DistCovered = (Time.time - startTime) * speed;
				fracJourney = DistCovered / journeyLength;
				transform.position = Vector3.Lerp(startPoint, movePoint, fracJourney);
				
			}
			else
			{
				startPoint = transform.position;
				movePoint = new Vector3(transform.position.x - 50, transform.position.y, spawnValues.z);
				startTime = Time.time;
				journeyLength = Vector3.Distance(startPoint, movePoint);
			}
			break;

		case 2:
			if(!left)
			{
				if(transform.position != movePoint)
				{
					float DistCovered = (Time.time - startTime) * speed;
					fracJourney = DistCovered / journeyLength;
					transform.position = Vector3.Lerp(startPoint, movePoint, fracJourney);
					
				}
				else
				{
					startPoint = transform.position;
					// Random next point at least 5 units further right, up to x = 35, with y
					// between -8 and 8.
					movePoint = new Vector3(Random.Range(transform.position.x + 5, spawnValues.x), Random.Range(-spawnValues.y, spawnValues.y), spawnValues.z);
					startTime = Time.time;
					journeyLength = Vector3.Distance(startPoint, movePoint);
				}
			}
			else if(transform.position != movePoint)//из права в лево
			{
				float DistCovered = (Time.time - startTime) * speed;
				fracJourney = DistCovered / journeyLength;
				transform.position = Vector3.Lerp(startPoint, movePoint, fracJourney);
				
			}
			else
			{
				startPoint = transform.position;
				// Random next point at least 5 units further left, down to x = -35.
				movePoint = new Vector3(Random.Range(transform.position.x - 5, -spawnValues.x), Random.Range(-spawnValues.y, spawnValues.y), spawnValues.z);
				startTime = Time.time;
				journeyLength = Vector3.Distance(startPoint, movePoint);
			}
			break;
		case 3:
            float step = speed * Time.deltaTime;

            if (time > 0)
            {
                // A new target is picked only after the last one is reached. A target closer than
                // 10 units is rerolled once, which makes short hops less likely but does not rule
                // them out.
                if (transform.position == target)
                {
                    target = RandomPoint();
                    if (Vector3.Distance(transform.position, target) < 10)
                    {
                        target = RandomPoint();
                    }

                    set = false;


                }
            }
            else
            {
                
                if (transform.position == target)
                {
                    // After the countdown, the next target is one of the two exit points, picked
                    // at random.
                    target = destinationPoint[Random.Range(0, destinationPoint.Length)];
                    set = false;
                }
            }
    

            // set makes the facing flip happen once per new target: scale x becomes positive when
            // moving right and negative when moving left.
            if (target.x > transform.position.x && !set)
            {
                transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
                set = true;
            }
            else if (target.x < transform.position.x && !set)
            {
                transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
                set = true;
            }
            

            

            // step is speed times frame time, so the speed is in units per second. MoveTowards
            // never overshoots and stops exactly on target.
            transform.position = Vector3.MoveTowards(transform.position, target, step);

			break;

		}
	}

    public void SetToZeroTime()
    {
        time = 0;
    }

    Vector3 RandomPoint()
    {
        float x;
        float y;
        x = Random.Range(-20f, 20f);
        y = Random.Range(-8f, 8f);
        return new Vector3(x, y, transform.position.z);
    }

    void Timer()
    {
        // Decrements, clamps at 0, and then stops counting. For example, with time = 3 it goes 2,
        // 1, 0 over three calls.
        if (isTimer)
        {
            time--;
            if (time < 0)
            { 
                time = 0;
            }
            if (time == 0)
            {
                isTimer = false;

            }
        }
    }

    void SoundOff()
    {
        audioSource.mute = true;
    }
}
