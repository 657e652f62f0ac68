// What powerUps_ does, each on a fresh scene built by the example, run on the stand-in's clock.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PowerUpsTests {

	/// <summary>
	/// xUnit makes a new instance for each test, so every test gets a freshly built scene. The
	/// simulated world, clock and PlayerPrefs are static, which is why the assembly turns off
	/// parallel runs.
	/// </summary>
	powerUps_ p = Program.BuildScene();
	MainScript m { get { return p.m; } }

	static Vector3 V(float x, float y, float z){
		return new Vector3(x, y, z);
	}
	static void Near(Vector3 expected, Vector3 actual){
		// Close means a straight-line distance under 0.001.
		Assert.True(Vector3.Distance(expected, actual) < 0.001f, $"expected {expected}, got {actual}");
	}
	List<GameObject> Live(){
		// Destroyed pickups may stay in the list; the implicit bool drops them.
		return p.currentPowerUpList.FindAll(x => x);
	}
	static void Rests(GameObject car, bool resting){
		CarController2D c = car.GetComponent<CarController2D>();
		// The resting values are CarController2D's field defaults, so resting must match whether
		// all three still equal them.
		Assert.Equal(resting, c.jumpForce == 12500 && c.Acceleration == 160 && c.standardEngineSoundLevel == 0.125f);
	}
	static bool Shows(GameObject car, string marker){
		return car.transform.Find(marker).Find("fx").gameObject.activeSelf;
	}

	[Fact]
	public void StartCachesEachStockCarSizeWithBigAndSmall(){
		Near(V(1.5f, 1.5f, 1.5f), p.PlayernormalVector3[1]);
		Near(V(1.75f, 1.75f, 1.75f), p.PlayerbigVector3[1]);
		Near(V(0.75f, 0.75f, 0.75f), p.PlayersmallVector3[0]);
	}

	[Fact]
	public void LabelShowsLastHit(){
		p.lastHit = "Car_2";
		// A zero span runs one frame, which is enough for one Update.
		Engine.Run(0);
		Assert.Equal("LAST HIT ? Car_2", GameObject.Find("lastHitLogObj").GetComponent<UILabel>().text);
	}

	[Fact]
	public void SpawnPlacesOnePickupWithAPopThenStartsAgain(){
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		p.startpowerUpSpawn();
		// Expects no pickup by 3.9 seconds, exactly one by 12.1 and at least two by 34.1.
		Engine.Run(3.9f);
		Assert.Empty(Live());
		Engine.Run(8.2f);
		GameObject pickup = Assert.Single(Live());
		Assert.NotNull(typeof(powerUps_).GetField(pickup.name));
		Assert.Equal(90, pickup.transform.rotation.eulerAngles.z);
		Assert.True(pickup.activeSelf);
		Assert.Contains("sound: pop", output.ToString());
		Engine.Run(22f);
		Assert.True(Live().Count >= 2);
	}

	[Theory]
	[InlineData(0, -6f)]
	[InlineData(1, -4f)]
	[InlineData(2, -6f)]
	[InlineData(3, -6f)]
	[InlineData(4, -6f)]
	public void SpawnChainKeepsTheMapsBoundsAndNeverRepeatsAColour(int map, float lowestY){
		// Set before the chain starts. lowestY is the map's bottom bound: -4 for map 1 and -6 for
		// the rest.
		PlayerPrefs.SetInt("mapStatus_", map);
		p.startpowerUpSpawn();
		Engine.Run(3000);
		List<GameObject> pickups = Live();
		Assert.True(pickups.Count > 150);
		foreach(GameObject pickup in pickups){
			Assert.InRange(pickup.transform.position.x, -20.69f, 20.69f);
			Assert.InRange(pickup.transform.position.y, lowestY, 12.5f);
		}
		// Some pickup lands within 1 of the bottom, so the bound is actually reached and not
		// merely respected.
		Assert.Contains(pickups, x => x.transform.position.y < lowestY + 1);
		int sameColour = 0;
		for(int i = 1; i < pickups.Count; i++){
			// The first three letters of a name give its colour. More than 30 same-colour
			// neighbours make sure the check against an exact repeat really runs.
			if(pickups[i].name.Substring(0, 3) == pickups[i - 1].name.Substring(0, 3)){
				sameColour++;
				Assert.NotEqual(pickups[i - 1].name, pickups[i].name);
			}
		}
		Assert.True(sameColour > 30);
	}

	[Fact]
	public void MapOutsideZeroToFourSpawnsNothing(){
		PlayerPrefs.SetInt("mapStatus_", 5);
		p.startpowerUpSpawn();
		Engine.Run(60);
		Assert.Empty(p.currentPowerUpList);
	}

	[Fact]
	public void StopHaltsTheChainAndClearsPickupsAndLastPicks(){
		p.startpowerUpSpawn();
		Engine.Run(12.1f);
		p.stoppowerUpSpawn();
		Assert.Empty(Live());
		foreach(string last in new string[] { "randYellowLast", "randRedLast", "randGreenLast" }){
			Assert.Equal(-1, typeof(powerUps_).GetField(last, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p));
		}
		Engine.Run(60);
		Assert.Empty(Live());
	}

	[Fact]
	public void ClearingPickupsLeavesTheChainGoing(){
		p.startpowerUpSpawn();
		Engine.Run(12.1f);
		p.deleteCurrentPowerUps();
		Assert.Empty(Live());
		Engine.Run(22f);
		Assert.NotEmpty(Live());
	}

	[Fact]
	public void BallSizeLastsTenSecondsAndCancelSnapsBack(){
		p.ballBig();
		// The big ball reaches 16.35 by 0.31 seconds and is back by 10.41. The small ball reaches
		// 9.25, and cancel restores 11.61754 at once, without running a frame.
		Engine.Run(0.31f);
		Near(V(16.35f, 16.35f, 16.35f), m.activeTop.transform.localScale);
		Engine.Run(10.1f);
		Near(V(11.61754f, 11.61754f, 11.61754f), m.activeTop.transform.localScale);
		p.ballSmall();
		Engine.Run(0.31f);
		Near(V(9.25f, 9.25f, 9.25f), m.activeTop.transform.localScale);
		p.cancelBallMeasures();
		Near(V(11.61754f, 11.61754f, 11.61754f), m.activeTop.transform.localScale);
	}

	[Fact]
	public void CarSizeFollowsTeamAndPivotIndexThenReturns(){
		// With sira_bluepivot at 1, PlayerBig(1) sizes Car_1 from stock car 1: it grows to 1.75
		// and returns to 1.5, not to its built scale of 1.
		PlayerPrefs.SetInt("sira_bluepivot", 1);
		p.PlayerBig(1);
		Engine.Run(0.31f);
		Near(V(1.75f, 1.75f, 1.75f), m.Car_1.transform.localScale);
		Engine.Run(7f);
		Near(V(1.5f, 1.5f, 1.5f), m.Car_1.transform.localScale);
		p.PlayerSmall(0);
		Engine.Run(0.31f);
		// Car_2 keeps its mirrored sign, so x is -0.75.
		Near(V(-0.75f, 0.75f, 0.75f), m.Car_2.transform.localScale);
		p.cancelPlayerMeasures();
		// Unlike the ball's cancel, this one needs a frame to show.
		Engine.Run(0.02f);
		Near(V(-1f, 1f, 1f), m.Car_2.transform.localScale);
		p.PlayerBig(1);
		p.PlayerSmall(0);
		Engine.Run(7.31f);
		Near(V(1.5f, 1.5f, 1.5f), m.Car_1.transform.localScale);
	}

	[Fact]
	public void NewerPickupRestartsTheRunningEffect(){
		p.ballBig();
		p.PlayerBig(1);
		p.PlayerFreeze(0);
		// The second round at 3 seconds restarts each effect. The freeze still holds at 5 and ends
		// by 8, Car_1 is still small at 8, and the ball is still small at 11.
		Engine.Run(3f);
		p.ballSmall();
		p.PlayerSmall(1);
		p.PlayerFreeze(0);
		Engine.Run(2f);
		Assert.False(m.Car_2.GetComponent<CarController2D>().enabled);
		Engine.Run(3f);
		Assert.True(m.Car_2.GetComponent<CarController2D>().enabled);
		Near(V(0.75f, 0.75f, 0.75f), m.Car_1.transform.localScale);
		Engine.Run(3f);
		Near(V(9.25f, 9.25f, 9.25f), m.activeTop.transform.localScale);
	}

	[Fact]
	public void JumpBoostLastsTenSecondsAndCancelEndsWeaken(){
		p.PlayerJumpIncrease(1);
		CarController2D c = m.Car_1.GetComponent<CarController2D>();
		// Boosted values; the weakened ones checked below are 2500, 50 and 0.075.
		Assert.Equal((25000f, 550f, 0.325f), (c.jumpForce, c.Acceleration, c.standardEngineSoundLevel));
		Assert.True(Shows(m.Car_1, "carPowerUp"));
		Engine.Run(10.1f);
		Rests(m.Car_1, true);
		Assert.False(Shows(m.Car_1, "carPowerUp"));
		p.PlayerJumpDecrease(0);
		c = m.Car_2.GetComponent<CarController2D>();
		Assert.Equal((2500f, 50f, 0.075f), (c.jumpForce, c.Acceleration, c.standardEngineSoundLevel));
		Assert.True(Shows(m.Car_2, "carPowerDown"));
		// Index 0 hits Car_2, and this cancel undoes its weaken without running a frame.
		p.cancelPlayer_2JumpEffect();
		Rests(m.Car_2, true);
		Assert.False(Shows(m.Car_2, "carPowerDown"));
		p.PlayerJumpIncrease(1);
		p.PlayerJumpDecrease(0);
		Engine.Run(10.1f);
		Rests(m.Car_1, true);
	}

	[Fact]
	public void FreezeHoldsTheCarFourSecondsAndCancelReleasesBoth(){
		p.PlayerFreeze(1);
		Assert.False(m.Car_1.GetComponent<CarController2D>().enabled);
		Engine.Run(4.1f);
		Assert.True(m.Car_1.GetComponent<CarController2D>().enabled);
		p.PlayerFreeze(0);
		// Cancel releases the car at once, without running a frame.
		p.cancelPlayerFreeze();
		Assert.True(m.Car_2.GetComponent<CarController2D>().enabled);
		p.PlayerFreeze(1);
		p.PlayerFreeze(0);
		// Freezing Car_2 does not stop Car_1's own release.
		Engine.Run(4.1f);
		Assert.True(m.Car_1.GetComponent<CarController2D>().enabled);
	}

	[Fact]
	public void GoalSizeMovesToTheMapsSpotThenRestsAndCancelResetsBoth(){
		p.PlayerBasketIncrease(0);
		Engine.Run(0.2f);
		// At 0.2 seconds the blue goal has grown to 22 and moved to its spot for map 0; by 7.7
		// seconds it is back at rest.
		Near(V(22f, 22f, 22f), m.Kale_1.transform.localScale);
		Near(V(-24.18f, 3.9f, 10f), m.Kale_1.transform.localPosition);
		Engine.Run(7.5f);
		Near(V(17.30282f, 17.30282f, 17.30282f), m.Kale_1.transform.localScale);
		Near(V(-25.69f, 2.38f, 10f), m.Kale_1.transform.localPosition);
		p.PlayerBasketDecrease(1);
		Engine.Run(0.2f);
		// The red goal shrinks with its x scale kept negative.
		Near(V(-14.3205f, 14.3205f, 14.3205f), m.Kale_2.transform.localScale);
		Near(V(26.62f, 1.14f, 10f), m.Kale_2.transform.localPosition);
		// After a switch to map 2, cancel puts both goals on map 2's spots and resets the
		// RedonlyPota_ child, set here to 2, back to 1.
		PlayerPrefs.SetInt("mapStatus_", 2);
		GameObject.Find("RedonlyPota_").transform.localScale = V(2f, 2f, 2f);
		p.cancelBasketMeasures();
		Engine.Run(0.02f);
		Near(V(1f, 1f, 1f), GameObject.Find("RedonlyPota_").transform.localScale);
		Near(V(-17.30282f, 17.30282f, 17.30282f), m.Kale_2.transform.localScale);
		Near(V(20.9f, 1.5f, 10f), m.Kale_2.transform.localPosition);
		Near(V(-20.9f, 1.5f, 10f), m.Kale_1.transform.localPosition);
		p.PlayerBasketIncrease(0);
		p.PlayerBasketDecrease(1);
		Engine.Run(7.7f);
		Near(V(17.30282f, 17.30282f, 17.30282f), m.Kale_1.transform.localScale);
	}

	[Fact]
	public void FullResetRestoresBothCarsAndTheBall(){
		p.PlayerJumpIncrease(1);
		p.PlayerJumpDecrease(0);
		p.ballBig();
		Engine.Run(1f);
		Rests(m.Car_1, false);
		// fullReset takes effect without running a frame.
		p.fullReset();
		Rests(m.Car_1, true);
		Rests(m.Car_2, true);
		Assert.False(Shows(m.Car_1, "carPowerUp") || Shows(m.Car_2, "carPowerDown"));
		Near(V(11.61754f, 11.61754f, 11.61754f), m.activeTop.transform.localScale);
	}
}
