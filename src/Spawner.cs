/*
 * Spawns enemies here on a self-repeating coroutine chain and sometimes drops a pickup. Spawn
 * waits, starts spawnWithTimeout one second later, opens the Lift animator if there is one, then
 * schedules itself again after spawnTime. Each spawn draws a type from the per-type quotas in
 * limits and may shorten spawnTime.
 */
using UnityEngine;
using System.Collections;

public class Spawner : MonoBehaviour {

	InGameMenu holder;

	int[] limits;
	public GameObject[] enemies;		// Array of enemy prefabs.
	private Animator animLift;

	private float pickupDeliveryTime = 30;
	private float waitingDelivery = 25;
	
	private int spawnNext=0;
	private int spawnMax;
	private int spawnCnt=0;
	public bool rotated;

	private float spawnTime = 8f;		// How long between each spawn.
	private float spawnTimeReal = 6.2f;		// How long between each spawn.

	private float spawnTimeHard = 3f;		// How long between each spawn.
	
	private float spawnDelay = 1f;		// How long between each spawn.
	
	private int nextBoostLimit=1;

	public void setSpawnTime(float t){
		spawnTime = t;
	}
	
	public void setSpawnDelay(float t){
		spawnDelay = t;
	}

	void Start ()
	{

		limits = new int[7]; 
		limits[0]=5;
		limits[1]=4;
		limits[2]=3;
		limits[3]=2;
		limits[4]=1;
		limits[5]=1;
		limits[6]=2;

		// A random delay of 0–5 seconds replaces any value set earlier through setSpawnDelay.
		spawnDelay=Random.Range (0, 5f);
		// Start calling the Spawn function repeatedly after a delay .
		StartCoroutine(Spawn(spawnDelay));
		if (transform.Find ("Lift")!=null) {
			animLift=transform.Find ("Lift").GetComponent<Animator>();
		}

		// spawnMax is the last index into enemies, and the quota loops in spawnWithTimeout stop at
		// it.
		spawnMax=enemies.Length-1;

		holder = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<InGameMenu> ();
	}
	
	/// <summary>
	/// Reruns Start, which refills limits, picks a new delay and starts another Spawn chain.
	/// </summary>
	public void restart(){
		Start ();
	}

	public void Update(){
		waitingDelivery += Time.deltaTime;
	}
	
	IEnumerator Spawn (float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		StartCoroutine (spawnWithTimeout (1));
		if (animLift!=null) {
			animLift.SetTrigger("Open");
		}
		// Call the function again after a set amount of time.
		StartCoroutine(Spawn (spawnTime));
	}
	
	public void SpawnSingle(int index){
		StartCoroutine (spawnWithTimeoutSingle (index,1));
		if (animLift!=null) {
			animLift.SetTrigger("Open");
		}
	}
	
	IEnumerator spawnWithTimeoutSingle (int index,float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		
		Instantiate(enemies[index], transform.position, transform.rotation);
	}

	IEnumerator spawnWithTimeout (float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		// Instantiate a random enemy.

		int needToSpawn=0;
		for (int i = 0; i <= spawnMax; i++) {
			needToSpawn+=limits[i];
		}
		// Tries a random type among all seven; if its quota is spent, the first type with quota
		// left is used instead. Example: limits[0]=0 and roll 0 give index 1, and limits[1] drops
		// from 4 to 3. If every quota is 0, the random index is kept.
		int enemyIndex = Random.Range(0, limits.Length);
		if (limits[enemyIndex]>0){
			limits[enemyIndex]-=1;
		} else if (needToSpawn!=0) {
			for (int i = 0; i <= spawnMax; i++) {
				if (limits[i]>0){
					enemyIndex=i;
					limits[enemyIndex]-=1;
					break;
				}
			}
		}
		
		if (transform.Find ("Lift")!=null) {
			Instantiate (enemies [enemyIndex], transform.position, transform.rotation);
		} else {
			Vector3 pos=transform.position;
			// Without a Lift child, the enemy appears 1 unit higher, or 1.5 units lower when
			// rotated, and is told its orientation.
			if (!rotated){
				 pos.y+=1; 
			} 
			else
			{
				pos.y-=1.5f; 
			}
			
			GameObject e=(GameObject)Instantiate(enemies[enemyIndex], pos, transform.rotation);
			e.GetComponent<Enemy>().rotated=rotated;
			e.GetComponent<Enemy>().rotatedInited=true;
		}

		// waitingDelivery starts at 25 and grows every frame, so the first pickup can come after
		// about 5 s and later ones about 30 s apart, and only together with a spawn.
		if (waitingDelivery>pickupDeliveryTime) {
			waitingDelivery=0;
			Vector3 bpos=transform.position;
			if (!rotated){
				bpos.y+=3.5f; 
			} 
			else
			{
				bpos.y-=3.5f; 
			}
			int pickupIndex = Random.Range(0, holder.pickups.Length);
			Instantiate (holder.pickups [pickupIndex], bpos, Quaternion.identity);
		}

		spawnNext++;
		if (spawnNext>spawnMax){
			spawnNext=0;
		}

		// After more than nextBoostLimit spawns, spawnTime drops by 1 s down to a floor of 3, e.g.
		// 8 to 7 to 6. Once it is 6.2 or less, five spawns are needed between drops.
		spawnCnt ++;
		if (spawnCnt>nextBoostLimit) {
			if (spawnTime>spawnTimeHard) {
				spawnTime-=1;
				spawnCnt=0;
			} else {
				spawnTime=spawnTimeHard;
			}
			if (spawnTime<=spawnTimeReal){
				nextBoostLimit=4;
			}
		}
	}
}
