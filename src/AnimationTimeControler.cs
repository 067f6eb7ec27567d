/*
 * Starts a legacy Animation clip startDelay seconds after Start, at the set speed. It disables the
 * clip once startDelay + fadeIn + cycleLength * cycleCount + fadeOut has passed. Awake disables it
 * so nothing plays early, and Update plays it once, guarded by first. For cycleCount above 1, the
 * clip is rewound to fadeIn whenever it reaches fadeIn + cycleLength, and currCycleCount counts
 * those passes.
 */
using UnityEngine;

public class AnimationTimeControler : MonoBehaviour {
	public float speed;
	public float startDelay;
	public float fadeIn;
	public float cycleLength;
	public float firstCycleOffset;
	public float firstCycleOffsetDelta;
	public int   cycleCount;
	public float fadeOut;
	private   float startTime;
	private   int currCycleCount = 1;
	private   bool first = true;
	// Use this for initialization
	void Awake () {
		if(animation != null) {
			animation[animation.clip.name].speed = speed;
			animation.enabled = false;
		}
	}
	
	// Use this for initialization
	void Start () {
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if( (Time.time - startTime) < startDelay) return;
		if( (animation != null) && (first == true)) {
			animation.enabled = true;
			animation.Play();
			first = false;
		}
		if(cycleCount == 0) {
			if( (Time.time - startTime) < (startDelay + fadeIn + cycleLength * cycleCount + fadeOut) ) return;
			if(animation != null) animation.enabled = false;
		}
		else if(cycleCount == 1) {
			// Example: startDelay 1, fadeIn 0.5, cycleLength 2, cycleCount 1 and fadeOut 0.5
			// disable the animation 4 seconds after Start.
			if( (Time.time - startTime) < (startDelay + fadeIn + cycleLength * cycleCount + fadeOut) ) return;
			if(animation != null) animation.enabled = false;
		}
		else {
			if( (Time.time - startTime) < (fadeIn + cycleLength) ) return;
			if( currCycleCount < cycleCount) {
				if(animation[animation.clip.name].time >= fadeIn + cycleLength) {
					animation[animation.clip.name].time = fadeIn;
					currCycleCount++;
					print(animation[animation.clip.name].time);
				}
				return;
			}
			else {
				if( (Time.time - startTime) < (startDelay + fadeIn + cycleLength * cycleCount + fadeOut) ) return;
				if(animation != null) animation.enabled = false;
			}
		}
	}
}
