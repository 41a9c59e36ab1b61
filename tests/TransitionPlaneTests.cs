// The pass screen's fades, on the PassScreen of the started game.
using UnityEngine;
using Xunit;
using static GameTests;

public class TransitionPlaneTests {

	static TransitionPlane StartedPassScreen() {
		StartGame(0);
		return GameObject.Find("PassScreen").GetComponent<TransitionPlane>();
	}

	[Fact]
	public void FadesGoLinearlyToOpaqueAndBackToClearThenStop() {
		TransitionPlane plane = StartedPassScreen();
		plane.setFadedIn();
		Assert.Equal(0f, PassScreenAlpha());

		plane.StartFadeOutTransition();
		Engine.Run(0.5f);
		Assert.Equal(0.5, PassScreenAlpha(), 2);
		Engine.Run(0.6f);
		float opaque = PassScreenAlpha();
		Assert.InRange(opaque, 1f, 1.05f);
		Engine.Run(0.5f);
		Assert.Equal(opaque, PassScreenAlpha());

		plane.StartFadeInTransition();
		Engine.Run(0.5f);
		Assert.Equal(opaque / 2, PassScreenAlpha(), 2);
		Engine.Run(0.6f);
		float clear = PassScreenAlpha();
		Assert.InRange(clear, -0.05f, 0f);
		Engine.Run(0.5f);
		Assert.Equal(clear, PassScreenAlpha());
	}

	[Fact]
	public void TimedFadesScaleTheirDurationByTheWayLeft() {
		TransitionPlane plane = StartedPassScreen();
		plane.setAlpha(0.5f);
		Assert.Equal(0.5f, PassScreenAlpha());
		// A 4-second fade out from half way takes 2 seconds.
		plane.StartFadeOutTransition(4f);
		Engine.Run(1f);
		Assert.Equal(0.75, PassScreenAlpha(), 2);
		Engine.Run(1.1f);
		Assert.InRange(PassScreenAlpha(), 1f, 1.05f);

		plane.setAlpha(0.5f);
		// A 2-second fade in from half way takes 1 second.
		plane.StartFadeInTransition(2f);
		Engine.Run(0.5f);
		Assert.Equal(0.25, PassScreenAlpha(), 2);
		Engine.Run(0.6f);
		Assert.InRange(PassScreenAlpha(), -0.05f, 0f);

		// With no way left to go, a timed fade leaves the alpha where it is.
		plane.setFadedIn();
		plane.StartFadeInTransition(2f);
		Engine.Run(0.5f);
		Assert.Equal(0f, PassScreenAlpha());
		plane.setAlpha(1f);
		plane.StartFadeOutTransition(4f);
		Engine.Run(0.5f);
		Assert.Equal(1f, PassScreenAlpha());
	}
}
