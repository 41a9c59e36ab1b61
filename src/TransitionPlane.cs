using UnityEngine;

//Everything is set public for easier editing in Unity.
public class TransitionPlane : MonoBehaviour {

	//Durations in which the shader fades to the end, which depends on how far it is
	public float fadeOutDuration;
	public float fadeInDuration;

	//Bool to determine if the script should fade the plane in the scene first
	public bool startTransparent;

	//bool (if this works??) that allows the transition to return to a player script for
	//player to figure out when it's been pressed. In this case, the player script means
	//all scripts that follow the player object.
	public bool reportBackToPlayer;

	//internal variables used to calculate a few things
	private float currentFODuration;
	private float currentFIDuration;
	private float targetPercent;

	//booleans used to internally check u ifthe script is still running or not
	private bool transitioning;
	private bool FadeIn;
	private bool FadeOut;
	private bool DoneFadeIn;
	private bool DoneFadeOut;
	private bool returnToPlayer;
	private bool endScene;

	//starttime is an internally used float variable for two times. one is for getting the proper percent
	//the other is for calculating the next frame position of the shader
	float startTime;

	// Use this for initialization
	void Start () { 
		//resets the values
		reset ();
	

		//for the start transparent script
		//makes the alpha of the script 0 right off the bat
		if (startTransparent) {
			// Setting alpha 0 only takes effect if the material's shader supports transparency.
			Color c = renderer.material.color;
			c.a = 0f;
			renderer.material.color = c;
		}
	}
	
	// Update is called once per frame
	void Update () {

		//changes settings once in a while, whenever someone requests it
		if (FadeIn) {
			FadeInTransition ();
		}

		if (FadeOut) {
			FadeOutTransition ();		
		}
	}

	/* This function fades the image perfectly into transparency from any percentage at 
	 * constant speed.
	 */
	void FadeInTransition () {
		//incase things are in error :)
		float endpoint = 0f;

		//makes no sense. can not be zero
		float nextStep = 0f;
				
		//Calculates next step based on the equation, (ending spot - beginning spot * 
		//time elapsed / animation's duration)
		nextStep = targetPercent - targetPercent * (Time.time - startTime) / currentFIDuration;

		//makes the proper shader becomes prettier as nextstep becomes lower
		Color c = renderer.material.color;
		c.a = nextStep;
		renderer.material.color = c;


		//The qualification, if the Alpha bit is 0 or becomes 0 (< 0), then we know that
		//it has cleared
		if (nextStep < endpoint || renderer.material.color.a < 0f) {
			transitioning = false;
			FadeIn = false;
			DoneFadeIn = true;
		}
	}

	/* Same as fade in, except it's to opaqueness AND OVER 100%. base case, can only be 1 though */
	void FadeOutTransition () {

		float endpoint = 1f;

		float nextStep = 0f;
				
		// Alpha goes linearly from the starting alpha to 1; from 0.5 over 2 seconds, it is 0.75
		// after 1 second.
		nextStep = targetPercent + (1 - targetPercent) * (Time.time - startTime) / currentFODuration;

		Color c = renderer.material.color;
		c.a = nextStep;
		renderer.material.color = c;

		if (nextStep > endpoint) {
			transitioning = false;
			FadeOut = false;
			DoneFadeOut = true;

			//resets the values so we can do other shit :)
			reset ();
		}
	}
	

	/* From here to the rest are just public functions for those who want to use this script
	 * and not compile an entirely different scene for it. I really don't like the idea of fading
	 * to a bunch of different scenes.
	 * Example: fade in scene for start of the game, fade out scene for when you load menu, and fade in for second scene,
	 * ect. That's a huge waste of work. It's much easier to send a signal to the "Play/transition" shader
	 */

	//the following function calls are predetermined to work, whatever the times they have are. These are for the defaults of the scrit
	public void StartFadeOutTransition () {
		targetPercent = renderer.material.color.a;

		//goofy looking, but it's the process that we are using to set the fade out animation to a proper time.
		currentFODuration = fadeOutDuration;

		//SHIT IS GO
		FadeOut = true;
		transitioning = true;
		startTime = Time.time;
	}
	
	public void StartFadeInTransition () {

		//Don't launch the transition if it's done or it's still running.
		if (!DoneFadeIn && !FadeIn) {

			targetPercent = renderer.material.color.a;
			currentFIDuration = fadeInDuration;

			//SHIT IS GO
			FadeIn = true;
			transitioning = true;
			startTime = Time.time;
			endScene = true;
		}
	}
	
	//These two functions are public free ways to call the fading whenever you want. First one is fade
	//change over time, the seconds serve a pretty predictable repetition of the fade in function thats
	//anywhere between 0 and 1 for the duration.
	//some stupid code that works for different percentages :)
	//the following function calls are predetermined to work, whatever the times they have are. These are for the defaults of the scrit
	public void StartFadeOutTransition (float duration) {

		reset ();
		targetPercent = renderer.material.color.a;

		// The duration is scaled by the remaining distance, so a full 4-second fade starting at
		// alpha 0.5 takes 2 seconds.
		currentFODuration = duration * (1 - targetPercent);

		//SHIT IS GO, unless it's already opaque and there is nothing left to fade
		FadeOut = targetPercent < 1f;
		transitioning = true;
		startTime = Time.time;
		returnToPlayer = reportBackToPlayer;
	}

	//same as above
	public void StartFadeInTransition (float duration) {

		//Don't launch the transition if it's done or it's still running.
		if (!DoneFadeIn && !FadeIn) {

			reset ();
			targetPercent = renderer.material.color.a;
			// The duration is scaled by the current alpha, so a 2-second fade in from alpha 0.5 takes 1 second.
			currentFIDuration = duration * targetPercent;
			
			//SHIT IS GO, unless it's already clear and there is nothing left to fade
			FadeIn = targetPercent > 0f;
			transitioning = true;
			startTime = Time.time;
			//prolly not gonna use this
			endScene = false;
		}
	}

	/* resets values, so nothing gets screwed up. need to maintain internal integrety error checks
	 * Not like I need this, but it's just a set of resets anyways 
	 */
	public void reset () {
		transitioning = false;
		FadeOut = false;
		FadeIn = false;
		DoneFadeIn = false;
		DoneFadeOut = false;
	}

	//set new things here, not using the reset function since I can't guarantee that all inputs are the same.
	public void setFadedIn () {

		//Good old method that we should be able to trust by now
		reset ();
		Color c = renderer.material.color;
		c.a = 0f;
		renderer.material.color = c;
	}

	public void setAlpha(float alpha) {
		Color c = renderer.material.color;				
		c.a = alpha;
		renderer.material.color = c;
	}
}
