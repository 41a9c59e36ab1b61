// The pass screen's fades, on the PassScreen of the started game.
using UnityEngine;
using Xunit;

public class TransitionPlaneTests {

	static TransitionPlane StartedPassScreen() {
		GameStateManager.currentPlayerNum = 1;
		Program.Open();
		Program.Do("click Start_Button");
		return GameObject.Find("PassScreen").GetComponent<TransitionPlane>();
	}

	static float Alpha() {
		return GameObject.Find("PassScreen").GetComponent<Renderer>().material.color.a;
	}

	[Fact]
	public void FadesGoLinearlyToOpaqueAndBackToClearThenStop() {
		TransitionPlane plane = StartedPassScreen();
		plane.setFadedIn();
		Assert.Equal(0f, Alpha());

		plane.StartFadeOutTransition();
		Engine.Run(0.5f);
		Assert.Equal(0.5, Alpha(), 2);
		Engine.Run(0.6f);
		float opaque = Alpha();
		Assert.InRange(opaque, 1f, 1.05f);
		Engine.Run(0.5f);
		Assert.Equal(opaque, Alpha());

		plane.StartFadeInTransition();
		Engine.Run(0.5f);
		Assert.Equal(opaque / 2, Alpha(), 2);
		Engine.Run(0.6f);
		float clear = Alpha();
		Assert.InRange(clear, -0.05f, 0f);
		Engine.Run(0.5f);
		Assert.Equal(clear, Alpha());
	}

	[Fact]
	public void TimedFadesScaleTheirDurationByTheWayLeft() {
		TransitionPlane plane = StartedPassScreen();
		plane.setAlpha(0.5f);
		Assert.Equal(0.5f, Alpha());
		// A 4-second fade out from half way takes 2 seconds.
		plane.StartFadeOutTransition(4f);
		Engine.Run(1f);
		Assert.Equal(0.75, Alpha(), 2);
		Engine.Run(1.1f);
		Assert.InRange(Alpha(), 1f, 1.05f);

		plane.setAlpha(0.5f);
		// A 2-second fade in from half way takes 1 second.
		plane.StartFadeInTransition(2f);
		Engine.Run(0.5f);
		Assert.Equal(0.25, Alpha(), 2);
		Engine.Run(0.6f);
		Assert.InRange(Alpha(), -0.05f, 0f);
	}
}
