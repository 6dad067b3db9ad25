/*
 * Builds small objects by hand and sends them collision or trigger messages, or calls them
 * directly. The tests cover civilian deaths and balloons, timed removal, the escalator flag, enemy
 * shoves, the Facebook invite, the friend and leaderboard lists, and the swinging bar enemy.
 * BuildCivilian must run before Hit, and BuildList before Rows, since those helpers fill the
 * shared fields the others read. Collisions are faked with a Collision2D wrapping the other
 * object, so no physics step is needed.
 */
using System.Collections.Generic;
using System.IO;
using Facebook;
using UnityEngine;
using Xunit;

public class SceneObjectTests : SceneTest
{
	Civilian civilian;
	GameObject body, head;

	/// <summary>
	/// Each call makes a new civilian with an arm and a head that both point back to it. The head's
	/// Rigidbody2D and DistanceJoint2D are the ones the mass and joint test inspects.
	/// </summary>
	void BuildCivilian ()
	{
		civilian = Make ("Civilian").AddComponent<Civilian> ();
		civilian.gameObject.AddComponent<Rigidbody2D> ();
		body = Make ("Arm");
		body.AddComponent<CivilianBodyPart> ().civilian = civilian;
		head = Make ("Head");
		head.AddComponent<CivilianHead> ().civilian = civilian;
		head.AddComponent<Rigidbody2D> ();
		head.AddComponent<DistanceJoint2D> ();
	}

	GameObject Hit (GameObject part, string tag, bool enemyAlive = true, string enemyPart = null)
	{
		// The other object carries the tag. With enemyPart set, it holds a limb or head part
		// linked to a separate Enemy with the given isAlive. With tag enemy alone, it is an Enemy
		// itself.
		GameObject other = Make ("Other", tag);
		Enemy enemy = Make ("Enemy").AddComponent<Enemy> ();
		enemy.isAlive = enemyAlive;
		if (enemyPart == "limb") {
			other.AddComponent<RagDollBodyPart> ().enemyObj = enemy;
		} else if (enemyPart == "head") {
			other.AddComponent<RagdollHead> ().enemyObj = enemy;
		} else if (tag == "enemy") {
			other.AddComponent<Enemy> ().isAlive = enemyAlive;
		}
		part.SendMessage ("OnCollisionEnter2D", new Collision2D (other));
		return other;
	}

	[Theory]
	[InlineData ("enemy", true, null, false)]
	[InlineData ("enemy", false, null, true)]
	[InlineData ("enemy", true, "limb", false)]
	[InlineData ("enemy", false, "head", true)]
	[InlineData ("Spikes", true, null, false)]
	[InlineData ("Bullet", true, null, false)]
	[InlineData ("Hero", true, null, true)]
	public void CivilianDiesOnLiveEnemiesSpikesAndBullets (string tag, bool enemyAlive, string enemyPart, bool survives)
	{
		// Traced cases: a live enemy kills, whether hit directly or through a limb, while a dead
		// one, direct or through a head, does not. Spikes and Bullet kill, Hero does not, and arm
		// and head must agree.
		BuildCivilian ();
		Hit (body, tag, enemyAlive, enemyPart);
		Assert.Equal (survives, civilian.isAlive);
		BuildCivilian ();
		Hit (head, tag, enemyAlive, enemyPart);
		Assert.Equal (survives, civilian.isAlive);
	}

	[Fact]
	public void CivilianHeadLosesItsJointToABulletAndGainsMassOnWalls ()
	{
		BuildCivilian ();
		// Two wall hits must leave the head's mass at 21 with the joint still on; only the bullet
		// turns the joint off.
		Hit (head, "ReflectingWall");
		Hit (head, "ReflectingWall");
		Assert.Equal (21f, head.GetComponent<Rigidbody2D> ().mass);
		Assert.True (head.GetComponent<DistanceJoint2D> ().enabled);
		Hit (head, "Bullet");
		Assert.False (head.GetComponent<DistanceJoint2D> ().enabled);
	}

	[Fact]
	public void BalloonShotAttachesItsBalloonToTheCivilian ()
	{
		BuildCivilian ();
		GameObject balloon = Make ("Balloon");
		balloon.AddComponent<Rigidbody2D> ();
		GameObject shot = Make ("Shot", "BaloonShot");
		shot.transform.localPosition = new Vector3 (3f, 4f, 0f);
		shot.AddComponent<Rigidbody2D> ();
		shot.AddComponent<BoxCollider2D> ();
		ABC abc = shot.AddComponent<ABC> ();
		abc.parent = balloon.transform;
		abc.baloonShot = Make ("BalloonSprite");
		abc.baloonShot.SetActive (false);
		// The hit must strip the shot's Rigidbody2D, disable its collider, show the sprite at the
		// shot's x and reparent the shot under the balloon. It must also give the civilian a joint
		// to the balloon's body, although BuildCivilian adds no joint to the civilian itself.
		body.SendMessage ("OnCollisionEnter2D", new Collision2D (shot));
		Assert.Null (shot.GetComponent<Rigidbody2D> ());
		Assert.False (shot.GetComponent<BoxCollider2D> ().enabled);
		Assert.True (abc.baloonShot.activeSelf);
		Assert.Equal (3f, abc.baloonShot.transform.localPosition.x);
		Assert.Same (balloon.transform, shot.transform.parent);
		Assert.Same (balloon.GetComponent<Rigidbody2D> (), civilian.GetComponent<DistanceJoint2D> ().connectedBody);
	}

	[Fact]
	public void TimedRemovalTakesTheObjectAfterItsLifetime ()
	{
		GameObject prefab = (GameObject)Resources.Load ("Smoke");
		// The game's Destroy component, not Object.Destroy, goes on the prefab so the clone
		// carries the one-second lifetime: still present at 0.9 s and gone by 1.02 s.
		prefab.AddComponent<Destroy> ().lifetime = 1f;
		GameObject smoke = (GameObject)Object.Instantiate (prefab);
		Engine.Run (0.9f);
		Assert.NotNull (GameObject.Find ("Smoke(Clone)"));
		Engine.Run (0.12f);
		Assert.Null (GameObject.Find ("Smoke(Clone)"));
	}

	[Fact]
	public void EscalatorClearsOnlyForTheHeroAndSwitchesItsWall ()
	{
		GameObject escalator = Make ("Escalator");
		BoxCollider2D wall = escalator.AddComponent<BoxCollider2D> ();
		escalator.AddComponent<DisableEscalator> ();
		Constant.UserOnEscalator = true;
		escalator.SendMessage ("OnCollisionEnter2D", new Collision2D (Make ("Car", "enemy")));
		Assert.True (Constant.UserOnEscalator);
		escalator.SendMessage ("OnCollisionEnter2D", new Collision2D (Make ("Hero", "Hero")));
		Assert.False (Constant.UserOnEscalator);
		escalator.SendMessage ("disableWall");
		Assert.False (wall.enabled);
		escalator.SendMessage ("enableWall");
		Assert.True (wall.enabled);
	}

	[Fact]
	public void EnemyIsShovedDown400 ()
	{
		GameObject shover = Make ("Shover");
		shover.AddComponent<EnemyMovementHandler> ();
		GameObject enemy = Make ("Enemy", "enemy");
		GameObject player = Make ("Player", "Player");
		foreach (GameObject other in new GameObject[] { enemy, player }) {
			other.transform.localPosition = new Vector3 (0f, 100f, 0f);
			shover.SendMessage ("OnTriggerEnter", other.AddComponent<Collider> ());
		}
		Engine.Run (0.1f);
		// The enemy is shoved 400 down from y 100: -100 at 0.1 s and -300 at 0.22 s, which fits a
		// linear move of about 0.2 s. The player, though sent the same trigger, stays put.
		Assert.Equal (-100f, enemy.transform.localPosition.y, 1);
		Engine.Run (0.12f);
		Assert.Equal (-300f, enemy.transform.localPosition.y, 1);
		Assert.Equal (100f, player.transform.localPosition.y);
	}

	[Fact]
	public void FacebookInviteReachesFacebookManager ()
	{
		// Console output goes to a StringWriter during the call and is restored before the
		// assertion, so the text written for the invite can be searched.
		TextWriter console = System.Console.Out;
		StringWriter log = new StringWriter ();
		System.Console.SetOut (log);
		Make ("Invite").AddComponent<FacebookInvitations> ().InvitePressed ();
		System.Console.SetOut (console);
		Assert.Contains ("Select friends to invite.", log.ToString ());
	}

	tk2dUIScrollableArea area;
	GameObject message;

	// A scrollable list as a scene holds it: a container with its spacer item, and a row prefab.
	T BuildList<T> () where T : MonoBehaviour
	{
		// The container starts with one spacer item, so after two friend rows ItemCount is 3.
		area = Make ("Area").AddComponent<tk2dUIScrollableArea> ();
		area.ContentLayoutContainer = Scenes.Make ("Content", area.gameObject).AddComponent<tk2dUILayoutContainer> ();
		area.ContentLayoutContainer.layoutItems.Add (new tk2dUILayoutItem ());
		message = Make ("NoItems");
		GameObject row = Scenes.Make ("Row", null, "Untagged", false);
		row.AddComponent<tk2dUILayout> ();
		T handler = row.AddComponent<T> ();
		// Only the text fields the handler type declares get a TextMesh child, which lets one
		// helper serve both row types.
		foreach (string field in new string[] { "friendName", "playerName", "score" }) {
			if (typeof(T).GetField (field) != null) {
				Set (handler, field, Scenes.Make (field, row).AddComponent<TextMesh> ());
			}
		}
		return handler;
	}

	List<string> Rows (string field)
	{
		List<string> rows = new List<string> ();
		foreach (Transform row in area.ContentLayoutContainer.transform) {
			// Index 1 is the row handler, because tk2dUILayout is added to the row before it.
			rows.Add (Get<TextMesh> (row.GetComponents<MonoBehaviour> () [1], field).text);
		}
		return rows;
	}

	[Fact]
	public void FriendsListAddsARowAFriendOneAfterAnother ()
	{
		FriendsInvitationHandler friends = Make ("Friends").AddComponent<FriendsInvitationHandler> ();
		friends.prefabForFriends = BuildList<InviteAbleFriend> ();
		friends.autoScrollableArea = area;
		friends.noItemsMessage = message;
		friends.Show (new List<Profile> { new Profile { name = "Ann" }, new Profile { name = "Bob" } });
		// Rows arrive over time: after 0.02 s only Ann exists, and 0.3 s later both, in the given
		// order.
		Engine.Run (0.02f);
		Assert.Equal (new List<string> { "Ann" }, Rows ("friendName"));
		Engine.Run (0.3f);
		Assert.Equal (new List<string> { "Ann", "Bob" }, Rows ("friendName"));
		Assert.Equal (3, area.ContentLayoutContainer.ItemCount);
		Assert.False (message.activeSelf);
		// An empty list and a null list both show the message and hide the area.
		foreach (List<Profile> none in new List<Profile>[] { new List<Profile> (), null }) {
			message.SetActive (false);
			friends.Show (none);
			Assert.True (message.activeSelf);
			Assert.False (area.gameObject.activeSelf);
		}
	}

	[Fact]
	public void LeaderboardReplacesEarlierRowsAndFreesItsButton ()
	{
		LeaderBoardHandler board = Make ("Board").AddComponent<LeaderBoardHandler> ();
		board.prefabForLeaderBoard = BuildList<LeaderBoardUIHandler> ();
		board.autoScrollableArea = area;
		board.noItemsMessage = message;
		GameObject button = Make ("Button");
		Collider buttonCollider = button.AddComponent<Collider> ();
		board.Show (new List<LeaderboardEntry> { new LeaderboardEntry { name = "Ann", score = 5 } }, button);
		Engine.Run (0.3f);
		// The button is disabled between loads, so the check shows Show turns it back on. The
		// second Show's rows replace the first.
		buttonCollider.enabled = false;
		board.Show (new List<LeaderboardEntry> { new LeaderboardEntry { name = "Bob", score = 9 } }, button);
		Engine.Run (0.3f);
		Assert.Equal (new List<string> { "Bob" }, Rows ("playerName"));
		Assert.Equal (new List<string> { "9" }, Rows ("score"));
		Assert.True (buttonCollider.enabled);
		foreach (List<LeaderboardEntry> none in new List<LeaderboardEntry>[] { new List<LeaderboardEntry> (), null }) {
			buttonCollider.enabled = false;
			board.Show (none, button);
			Assert.True (message.activeSelf);
			Assert.False (area.gameObject.activeSelf);
			Assert.True (buttonCollider.enabled);
		}
	}

	[Theory]
	[InlineData (200f, -230f, 800f)]
	[InlineData (-200f, 230f, -800f)]
	public void BarEnemySwingsTowardTheCentreAndBack (float x, float swungTo, float turn)
	{
		GameObject bar = Make ("Bar");
		bar.transform.localPosition = new Vector3 (x, 0f, 0f);
		MoveEnmy enemy = bar.AddComponent<MoveEnmy> ();
		// Starting at x 200, the bar reaches x -230 and z 800 by 1.72 s and is back at 200 after
		// 1.7 s more. Starting at -200 mirrors this.
		Engine.Run (1.72f);
		Assert.Equal (swungTo, bar.transform.localPosition.x, 0);
		Assert.Equal (turn, bar.transform.localEulerAngles.z, 0);
		Engine.Run (1.7f);
		Assert.Equal (x, bar.transform.localPosition.x, 0);
		// setBarEnemySpeed must give every iTween on the bar a time of 3, and
		// setBarEnemyVisibility with false deactivates the bar.
		enemy.setBarEnemySpeed (bar, 3f);
		Assert.All (enemy.GetComponents<iTween> (), tween => Assert.Equal (3f, tween.time));
		enemy.setBarEnemyVisibility (bar, false);
		Assert.False (bar.activeSelf);
	}
}
