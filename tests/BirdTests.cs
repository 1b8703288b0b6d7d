/*
 * Checks each scene's bird spawning and flight by stepping the engine frame by frame and watching
 * Engine.objects. Launches records each clone in the order it first appears, together with the
 * origin marker at its spawn point, and Repeat builds the expected cyclic sequences to compare
 * against. The path and shot tests use Game's WaitFor to get a flying bird and Host.Shoot to hit
 * it, then read the console output that Game captures through Do.
 */
using UnityEngine;
using Xunit;

public class BirdTests : Game {
	/// Plays a scene for that long and names each bird launched, in order, with the origin that it appeared at.
	static List<string> Launches(string scene, float seconds) {
		Host.Start(scene);
		var seen = new HashSet<GameObject>();
		var launches = new List<string>();
		// Runs ceil(seconds / Engine.frame) frames, because the integer counter stops at the first
		// value not below the bound: a bound of 7000.5 gives 7001 steps.
		for (int frame = 0; frame < seconds / Engine.frame; frame++) {
			Engine.Step();
			// HashSet.Add returns true only the first time, so each clone is reported once, on the
			// frame it appears. Its origin is the first collider-less object within 0.01 of it on
			// that frame, and First throws if none is there. A clone named "crow(Clone)" sitting
			// on g1 gives "crow@g1".
			foreach (var bird in Engine.objects.Where(o => o.name.EndsWith("(Clone)") && seen.Add(o)))
				launches.Add(bird.name.Replace("(Clone)", "@") + Engine.objects.First(o => o.collider == null && (o.transform.position - bird.transform.position).magnitude < 0.01f).name);
		}
		return launches;
	}

	/// <summary>
	/// Concatenates the cycle the given number of times: Repeat(2, "a", "b") gives a, b, a, b.
	/// </summary>
	static string[] Repeat(int times, params string[] cycle) {
		return Enumerable.Repeat(cycle, times).SelectMany(c => c).ToArray();
	}

	[Fact]
	public void BirdRunnerLaunchesSixCrowsFromG1G2G3InTurnAndTenFromCrowOrigin() {
		var launches = Launches("birdRunner", 140);
		// Filtering out the CrowOrigin launches checks the order of the six g1 to g3 launches
		// alone, not how they interleave with the ten from CrowOrigin.
		Assert.Equal(Repeat(2, "crow@g1", "crow@g2", "crow@g3"), launches.Where(l => l != "crow@CrowOrigin"));
		Assert.Equal(10, launches.Count(l => l == "crow@CrowOrigin"));
	}

	[Fact]
	public void Level2LaunchesTenEaglesFromOrigins3To1InTurnAndTenCrowsFromEachGroundedOrigin() {
		var launches = Launches("level2", 280);
		// Four cycles of three origins make twelve entries; Take(10) keeps three full cycles and a
		// tenth eagle from EagleOrigin3.
		Assert.Equal(Repeat(4, "eagle@EagleOrigin3", "eagle@EagleOrigin2", "eagle@EagleOrigin").Take(10), launches.Where(l => l.StartsWith("eagle")));
		Assert.Equal(Repeat(10, "groundedCrow1@crowGroundedOrigin1"), launches.Where(l => l.StartsWith("groundedCrow1")));
		Assert.Equal(Repeat(10, "groundedCrow2@crowGroundedOrigin2"), launches.Where(l => l.StartsWith("groundedCrow2")));
	}

	[Fact]
	public void Level3LaunchesTenDucksTenPigeonsAndFortyOwlsFromOwlOrigins1To4InTurn() {
		var launches = Launches("level3", 400);
		Assert.Equal(Repeat(10, "duck@DuckOrigin1"), launches.Where(l => l.StartsWith("duck")));
		Assert.Equal(Repeat(10, "pigeon@gPigeonOrigin11"), launches.Where(l => l.StartsWith("pigeon")));
		// Substring(4) leaves "@" and the origin only when the owl's name before "@" is four
		// characters long, so owls are matched by origin alone: owlOrigin1 to owlOrigin4, ten
		// times over.
		Assert.Equal(Repeat(10, "@owlOrigin1", "@owlOrigin2", "@owlOrigin3", "@owlOrigin4"), launches.Where(l => l.StartsWith("owl")).Select(l => l.Substring(4)));
	}

	[Theory]
	[InlineData("birdRunner", "crow", "CrowTarget1")]
	[InlineData("level2", "eagle", "EagleTarget1")]
	[InlineData("level2", "groundedCrow1", "CrowGroundTarget1 CrowTarget2")]
	[InlineData("level2", "groundedCrow2", "CrowGroundTarget2 CrowTarget2")]
	[InlineData("level3", "duck", "DuckTarget1 DuckTarget2 DuckTarget3")]
	[InlineData("level3", "owl", "OwlTarget1")]
	[InlineData("level3", "pigeon", "GPigeonTarget1 GPigeonTarget2 GPigeonTarget3 PigeonEnd")]
	public void BirdFliesItsPathAndIsGoneAtItsEnd(string scene, string name, string path) {
		Host.Start(scene);
		var bird = WaitFor(name);
		var reached = new List<string>();
		// Stops after 40 seconds of frames or once the bird is removed; a bird still present at
		// that point fails the last assert.
		for (int frame = 0; frame < 40 / Engine.frame && Engine.objects.Contains(bird); frame++) {
			// A trigger counts as reached within 1.5 units, measured before each step; when two
			// are that close, FirstOrDefault takes the earlier one in Engine.objects.
			var target = Engine.objects.FirstOrDefault(o => o.collider != null && o.collider.isTrigger && (o.transform.position - bird.transform.position).magnitude < 1.5f);
			// Consecutive frames near the same trigger add it only once, so the frames A, A, B
			// record the path as "A B".
			if (target != null && reached.LastOrDefault() != target.name) reached.Add(target.name);
			Engine.Step();
		}
		Assert.Equal(path, string.Join(" ", reached));
		Assert.DoesNotContain(bird, Engine.objects);
	}

	[Theory]
	[InlineData("birdRunner", "crow", "inAirDeathGoToFall", "DeadBird2", true)]
	[InlineData("level2", "eagle", "deathGoToFallPrey", "DeadBird2", true)]
	[InlineData("level2", "groundedCrow2", "groundedDeath", "DeadBird2", true)]
	[InlineData("level3", "duck", "groundedDeath", "DeadBird3", false)]
	[InlineData("level3", "owl", "inAirDeathGoToFall", "DeadBird3", true)]
	[InlineData("level3", "pigeon", "inAirDeathGoToFall", "DeadBird3", true)]
	public void ShotBirdPlaysHitAndDeathStopsAndTakesNoSecondHit(string scene, string name, string death, string tag, bool falls) {
		Host.Start(scene);
		var bird = WaitFor(name);
		// Discards everything written so far, so the next Do returns only what the shot wrote.
		Do();
		Host.Shoot(bird);
		var shot = Do();
		// The hit sound must be written directly before the death animation line.
		Assert.Contains("sound hit" + Environment.NewLine + "animation " + death, shot);
		Assert.Equal(tag, bird.tag);
		// A falling bird gets gravity and a non-kinematic body; the grounded duck is made
		// kinematic without gravity.
		Assert.Equal(falls, bird.GetComponent<Rigidbody>().useGravity);
		Assert.Equal(!falls, bird.GetComponent<Rigidbody>().isKinematic);
		var position = bird.transform.position;
		Host.Shoot(bird);
		Assert.DoesNotContain("sound hit", Do("wait 1"));
		// Positions are compared through Vector3.ToString, which formats each axis to one decimal,
		// so an x of 1.23 and one of 1.24 both read 1.2.
		Assert.Equal(position.ToString(), bird.transform.position.ToString());
	}
}
