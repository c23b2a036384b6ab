using UnityEngine;
using Xunit;

/// AI opponents, on the race level that RaceScene builds.
public class AITests : Host
{
	[Fact]
	public void AIOpponentStartsAtGoRidesTheCurvesAtThePlayersPaceSteersRoundObstaclesAndCrashes()
	{
		RaceScene.Load(null, 1);
		// a second obstacle after the fixture's one at 2 s of the path: the AI steers round the first
		Object.Instantiate(GameObject.Find("Barrier"), RaceScene.At(4) + Vector3.up * 3, Quaternion.identity);
		RaceScene.Touch();
		CurveHolder track = RaceScene.Track;
		Assert.Equal(2, track.cnumber);
		AIOponents ai = RaceScene.Get<AIOponents>("AIOponent0");
		Transform ghost = GameObject.Find("NetworkGhost(Clone)").transform;
		TextMesh starter = RaceScene.Get<TextMesh>("RaceStarter");
		// At the countdown's "1" the AI has neither moved nor gained speed.
		RaceScene.Until(() => starter.text == "1");
		Assert.Equal(0, ai.AIPosition);
		Assert.Equal(0, ai.Speed);

		RaceScene.Until(() => starter.text == "GO");
		float roll = 0;   // the ghost's roll on the last frame before it passes the first obstacle
		RaceScene.Until(() =>
		{
			if (ai.ObstacleNumber == 1) roll = ghost.localEulerAngles.z;
			return ai.ObstacleNumber == 2;
		});
		// DeltaAngle handles wrap-around: rolls of 358 and 2 differ by 4.
		Assert.True(Mathf.Abs(Mathf.DeltaAngle(roll, track.CollisionMemory[1].y)) < 5);

		FrontDetector fd = RaceScene.FD;
		RaceScene.Until(() => fd.CurrentPosition > 3);
		Vector3 onCurve = new Vector3(track.TransformX.Evaluate(ai.AIPosition), track.TransformY.Evaluate(ai.AIPosition), track.TransformZ.Evaluate(ai.AIPosition));
		// The AI rides on the track curves, evaluated at its own AIPosition.
		Assert.True(Vector3.Distance(onCurve, ai.transform.position) < 0.01f);
		Assert.True(Mathf.Abs(ai.Speed - fd.Speed) < 0.1f && Mathf.Abs(ai.AIPosition - fd.CurrentPosition) < 0.2f);

		// a wall in the ghost's way: a crash pulse and the speed cut
		GameObject wall = new GameObject("Wall");
		wall.AddComponent<BoxCollider>().size = Vector3.one * 12;
		// A 12-unit box centred 6 ahead has its near face at the ghost, so the ghost cannot miss
		// it.
		wall.transform.position = ghost.position + ghost.forward * 6;
		float speed = ai.Speed;
		Scene.Run(3);
		Assert.True(ai.Speed < speed - 0.4f);
		Assert.NotNull(GameObject.Find("CollisionPulse(Clone)"));
		Assert.Empty(Scene.Errors);
	}
}
