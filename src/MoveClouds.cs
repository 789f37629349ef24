/*
 * Keeps a cloud drifting forever: each leg is a straight, constant-speed move to a random point
 * with x from -30 to 29 and y from 4 to 11.
 */
using UnityEngine;

public class MoveClouds : MonoBehaviour 
{
	private Vector3 movePoint;
	private Vector3 startPoint;
	private float startTime;
	private float journeyLength;
	private float fracJourney;
	public float speed;	


	void Start()
	{
		movePoint = transform.position;
		startPoint = transform.position;
	}

	void Update()
	{
		// movePoint starts at the current position, so the first frame plans a leg. Lerp clamps at
		// 1 and lands exactly on movePoint, which ends the leg.
		if(transform.position != movePoint)
		{
			// Distance travelled divided by the leg length gives the fraction done. For example,
			// at speed 5 a 40-unit leg takes 8 seconds.
			float DistCovered = (Time.time - startTime) * speed;
			fracJourney = DistCovered / journeyLength;
			transform.position = Vector3.Lerp(startPoint, movePoint, fracJourney);
			
		}
		else
		{
			startPoint = transform.position;
			movePoint = new Vector3(Random.Range(-30, 30), Random.Range(4, 12), transform.position.z);
			startTime = Time.time;
			journeyLength = Vector3.Distance(startPoint, movePoint);
		}	
	}
}
