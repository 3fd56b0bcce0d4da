/*
 * Drives the game scripts through the Photon and Unity stubs, with parallel runs turned off
 * because PhotonNetwork, Loop and Input are static and shared. Most tests start from Game.Boot
 * through the helpers Join, Spawn and JoinAfterBob. Time moves only through Loop.Frame and
 * Loop.Run, and keys change only through Input.held, Hold and Game.Press, so each assertion sees
 * the state after a known number of frames. Ownership by another client is faked by swapping
 * PhotonNetwork.LocalPlayer around a call and then restoring it.
 */
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.Experimental.PlayerLoop;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs, through the scripts as example/ lays them out and the stand-ins run them.
public class GameTests
{
    /// <summary>
    /// ConnectJoinsTheRoomAndShowsTheStartButton checks that when Connect returns, this client is
    /// already named and inside "Room", with no frame run in between.
    /// </summary>
    static NetWorkmanager Join(string nickname = "Alice")
    {
        var lobby = Game.Boot();
        lobby.NicknameInput.text = nickname;
        lobby.Connect();
        return lobby;
    }

    // The master's game in "Main", just after the player (3 s) and the boss (4 s) are spawned.
    static GameObject Spawn()
    {
        Join().StartTogether();
        // At 0.02 s a frame, Run(4.1f) stops at end = 4.09 s, which takes 205 frames.
        Loop.Run(4.1f);
        // The "(Clone)" suffix comes from Assets.Instantiate, which names each copy after its
        // prefab.
        return GameObject.Find("blueguy(Clone)");
    }

    // Joins "Room" after another player, Bob, who holds it.
    static NetWorkmanager JoinAfterBob()
    {
        // Bob joins first with LocalPlayer swapped, so JoinOrCreateRoom creates "Room" with Bob as
        // MasterClient. Restoring the first player before Connect makes this client a second
        // member, so IsMasterClient is false and the count reads "2/4".
        var lobby = Game.Boot();
        var me = PhotonNetwork.LocalPlayer;
        PhotonNetwork.LocalPlayer = new Player { NickName = "Bob" };
        PhotonNetwork.JoinOrCreateRoom("Room", new RoomOptions { MaxPlayers = 4 }, null);
        PhotonNetwork.LocalPlayer = me;
        lobby.Connect();
        return lobby;
    }

    static GameObject Make(string tag)
    {
        // A bare object with a Collider2D, passed to Game.Touch as the thing touched; the tests
        // tag it "enemybullet", "Die" or "enemy".
        var thing = new GameObject(tag) { tag = tag };
        thing.AddComponent<Collider2D>();
        return thing;
    }

    static void Hold(params KeyCode[] keys)
    {
        // Replacing the whole set releases every key not listed, and Hold() releases them all. One
        // frame follows so Update sees the change.
        Input.held = new HashSet<KeyCode>(keys);
        Loop.Frame();
    }

    /// <summary>
    /// Reads only the turn about z, in degrees from 0 to 360.
    /// </summary>
    static float Angle(GameObject thing) => thing.transform.rotation.eulerAngles.z;

    [Fact]
    public void SlidersShowHealth()
    {
        var bar = new GameObject("bar");
        var slider = bar.AddComponent<Slider>();
        slider.maxValue = 4000;
        var healthBar = bar.AddComponent<HealthBar>();
        healthBar.slider = slider;
        // maxValue is raised first because the stub Slider clamps value into 0..maxValue. At the
        // default maxValue of 1, 3994 would read back as 1.
        healthBar.Sethealth(3994);
        Assert.Equal(3994, slider.value);
        var bossHealth = bar.AddComponent<bosshealth>();
        bossHealth.slider = slider;
        // SetmaxHealth must set both maxValue and value to 50, so the bar starts full. A later 20
        // lies inside that range.
        bossHealth.SetmaxHealth(50);
        Assert.Equal((50f, 50f), (slider.maxValue, slider.value));
        bossHealth.Sethealth(20);
        Assert.Equal(20, slider.value);
    }

    [Fact]
    public void ConnectJoinsTheRoomAndShowsTheStartButton()
    {
        var lobby = Join("Alice");
        Assert.Equal("Alice", PhotonNetwork.LocalPlayer.NickName);
        Assert.Equal(("Room", 4), (PhotonNetwork.CurrentRoom.Name, PhotonNetwork.CurrentRoom.MaxPlayers));
        Assert.False(lobby.DisconnectPanel.activeSelf);
        Assert.True(lobby.ConnectPanel.activeSelf);
        // Child 1 of the connect panel is active only for the master; LobbyBranches checks it is
        // hidden for a second player.
        Assert.True(lobby.ConnectPanel.transform.GetChild(1).gameObject.activeSelf);
        // howInRoom is filled during a frame, not by Connect.
        Loop.Frame();
        Assert.Equal("1/4", lobby.howInRoom.text);
        // Three players added straight to the list make 4 of 4. The next frame is expected to load
        // "Main" with no button press.
        PhotonNetwork.CurrentRoom.Players.AddRange(new[] { new Player(), new Player(), new Player() });
        Loop.Frame();
        Assert.NotNull(GameObject.Find("gamemanager"));
    }

    [Fact]
    public void LobbyBranches()
    {
        var lobby = JoinAfterBob();
        Assert.False(PhotonNetwork.IsMasterClient);
        Assert.False(lobby.ConnectPanel.transform.GetChild(1).gameObject.activeSelf);
        // A client that is not master must not load "Main" through StartTogether.
        lobby.StartTogether();
        Loop.Frame();
        Assert.Null(GameObject.Find("gamemanager"));
        Assert.Equal("2/4", lobby.howInRoom.text);

        // The first Escape disconnects and swaps the panels. The second must leave the disconnect
        // panel showing.
        Game.Press(KeyCode.Escape);
        Assert.False(PhotonNetwork.IsConnected);
        Assert.False(lobby.ConnectPanel.activeSelf);
        Assert.True(lobby.DisconnectPanel.activeSelf);
        Game.Press(KeyCode.Escape);
        Assert.True(lobby.DisconnectPanel.activeSelf);

        lobby.Connect();
        // This disconnect comes from outside the lobby's code. The stub calls OnDisconnected at
        // once, and the lobby must show its disconnect panel again.
        PhotonNetwork.Disconnect();
        Loop.Frame();
        Assert.True(lobby.DisconnectPanel.activeSelf);
    }

    [Fact]
    public void StartTogetherLoadsMain()
    {
        // No frame runs before the asserts, so StartTogether is expected to load the scene at
        // once. Assets.LoadScene kills every object and then lays out "Main", which is why
        // NetWorkmanager is gone.
        Join().StartTogether();
        Assert.NotNull(GameObject.Find("gamemanager"));
        Assert.NotNull(GameObject.Find("Main Camera").GetComponent<observing>());
        Assert.Null(GameObject.Find("NetWorkmanager"));
    }

    [Fact]
    public void GameManagerSpawnsAndQuits()
    {
        Join("Alice").StartTogether();
        // At 2.9 s the player is not yet spawned. At 3.1 s it stands at the origin, owned by this
        // client and showing its nickname.
        Loop.Run(2.9f);
        Assert.Null(GameObject.Find("blueguy(Clone)"));
        Loop.Run(0.2f);
        var player = GameObject.Find("blueguy(Clone)");
        Assert.Equal((0f, 0f), (player.transform.position.x, player.transform.position.y));
        Assert.True(player.GetComponent<PhotonView>().IsMine);
        Assert.Equal("Alice", player.GetComponent<bluegaycontroller>().Nickname.text);
        Assert.Null(GameObject.Find("dodung(Clone)"));
        // Time is now 4.1 s, past the boss spawn. The boss must be within 0.2 below y 5.
        Loop.Run(1f);
        Assert.InRange(GameObject.Find("dodung(Clone)").transform.position.y, 4.8f, 5f);

        // Quitting happens on release. Holding Escape for a frame keeps Loop.running, and the
        // empty Hold that releases it clears running.
        Hold(KeyCode.Escape);
        Assert.True(Loop.running);
        Hold();
        Assert.False(Loop.running);

        // A client that is not master gets the buffered startgame RPC. After 4.5 s it has its own
        // player but no boss.
        JoinAfterBob().photonView.RPC("startgame", RpcTarget.AllBuffered);
        Loop.Run(4.5f);
        Assert.NotNull(GameObject.Find("blueguy(Clone)"));
        Assert.Null(GameObject.Find("dodung(Clone)"));
    }

    [Fact]
    public void PlayerRunsAndFaces()
    {
        var player = Spawn();
        var blue = player.GetComponent<bluegaycontroller>();
        var camera = GameObject.Find("Main Camera");
        // One frame of RightArrow gives velocity 15 and an unflipped sprite. The bullet point sits
        // 1.005 to the right at 0°, and the camera has moved above y 0.
        Hold(KeyCode.RightArrow);
        Assert.Equal(15, player.GetComponent<Rigidbody2D>().velocity.x);
        Assert.False(player.GetComponent<SpriteRenderer>().flipX);
        Assert.True(player.GetComponent<Animator>().GetBool("running"));
        Assert.Equal(1.005f, blue.bulletposition.transform.position.x, 3);
        Assert.Equal(0, Angle(blue.bulletposition), 1);
        Assert.True(camera.transform.position.y > 0);
        // LeftArrow mirrors it: velocity -15, a flipped sprite, and the bullet point at -1.005
        // turned to 180°.
        Hold(KeyCode.LeftArrow);
        Assert.Equal(-15, player.GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(player.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(-1.005f, blue.bulletposition.transform.position.x, 3);
        Assert.Equal(180, Angle(blue.bulletposition), 1);

        var me = PhotonNetwork.LocalPlayer;
        // Instantiating while LocalPlayer is Bob makes Bob the owner of the copy's PhotonView, so
        // IsMine is false here. The copy shows Bob's name, hides its UI and ignores the held key.
        PhotonNetwork.LocalPlayer = new Player { NickName = "Bob" };
        var copy = PhotonNetwork.Instantiate("blueguy", new Vector3(3, 0, 0), Quaternion.identity);
        PhotonNetwork.LocalPlayer = me;
        Hold(KeyCode.RightArrow);
        Assert.Equal("Bob", copy.GetComponent<bluegaycontroller>().Nickname.text);
        Assert.False(copy.GetComponent<bluegaycontroller>().UI.activeSelf);
        Assert.Equal(0, copy.GetComponent<Rigidbody2D>().velocity.x);
        // The stub runs the RPC on this client as it is sent, so the copy is at (5, 1) before any
        // frame.
        copy.GetComponent<PhotonView>().RPC("ImAlive", RpcTarget.AllBuffered, new Vector3(5, 1, 0));
        Assert.Equal((5f, 1f), (copy.transform.position.x, copy.transform.position.y));
        // After clearing the room's log, 2 s of frames must record exactly two ImAlive calls, both
        // from the local player's view to RpcTarget.All. The copy, not owned here, sends none.
        PhotonNetwork.CurrentRoom.Rpcs.Clear();
        Loop.Run(2f);
        var alive = PhotonNetwork.CurrentRoom.Rpcs.Where(rpc => rpc.method == "ImAlive").ToList();
        Assert.Equal(2, alive.Count);
        Assert.All(alive, rpc => Assert.Equal((player, RpcTarget.All), (rpc.view.gameObject, rpc.target)));
    }

    // Two jumps, a third only after landing.
    static void AssertJumpsTwice(GameObject jumper)
    {
        var body = jumper.GetComponent<Rigidbody2D>();
        foreach (var pushed in new[] { true, true, false })
        {
            // Each press starts from a fall of -3. A jump shows as a y velocity of 16, and a
            // refused third jump leaves -3.
            body.velocity = new Vector2(0, -3);
            Game.Press(KeyCode.Space);
            Assert.Equal(pushed ? 16 : -3, body.velocity.y, 3);
        }
        // The collision message stands for landing and must give the jumps back.
        jumper.SendMessage("OnCollisionEnter2D", new Collision2D());
        Game.Press(KeyCode.Space);
        Assert.Equal(16, body.velocity.y, 3);
    }

    [Fact]
    public void PlayerJumpsTwice() => AssertJumpsTwice(Spawn());

    [Fact]
    public void PlayerDashes()
    {
        var player = Spawn();
        var body = player.GetComponent<Rigidbody2D>();
        var blue = player.GetComponent<bluegaycontroller>();
        // Shift with a direction dashes: x velocity 20, gravity 0, invincible, and the count shown
        // drops to 1.
        Hold(KeyCode.RightArrow, KeyCode.LeftShift);
        Assert.Equal((20f, 0f), (body.velocity.x, body.gravityScale));
        Assert.True(blue.invincibility);
        Assert.Equal("DASH Count: 1", blue.dash.text);
        Hold(KeyCode.RightArrow);
        // 0.35 s later the dash is over: velocity 15, gravityScale 2, and no longer invincible.
        Loop.Run(0.35f);
        Assert.Equal((15f, 2f), (body.velocity.x, body.gravityScale));
        Assert.False(blue.invincibility);
        Hold(KeyCode.LeftArrow, KeyCode.LeftShift);
        Assert.Equal(-20, body.velocity.x);
        Hold(KeyCode.LeftArrow);
        Loop.Run(0.35f);
        // The dash to the left used the last charge. This third Shift press gives a plain run at
        // -15 and a count of 0.
        Hold(KeyCode.LeftArrow, KeyCode.LeftShift);
        Assert.Equal((-15f, "DASH Count: 0"), (body.velocity.x, blue.dash.text));
        // 2.5 s later one charge has come back.
        Loop.Run(2.5f);
        Assert.Equal("DASH Count: 1", blue.dash.text);
    }

    [Fact]
    public void PlayerShootsAndAims()
    {
        var player = Spawn();
        // A frame facing right comes first, so the shot leaves the bullet point at (1.005, 1.51)
        // and plays the "shooting" clip.
        Hold(KeyCode.RightArrow);
        Hold(KeyCode.RightArrow, KeyCode.Mouse0);
        var audio = player.GetComponent<AudioSource>();
        Assert.True(audio.isPlaying);
        Assert.Equal("shooting", audio.clip.name);
        var bullet = GameObject.Find("bullet(Clone)");
        Assert.Equal((1.005f, 1.51f), (bullet.transform.position.x, bullet.transform.position.y));
        // W is held a frame before Mouse0. The newest bullet must be turned about 44° facing right
        // and about 133° facing left, within 1°.
        Hold(KeyCode.RightArrow, KeyCode.W);
        Hold(KeyCode.RightArrow, KeyCode.W, KeyCode.Mouse0);
        Assert.Equal(44, Angle(GameObject.FindGameObjectsWithTag("bullet").Last()), 1);
        Hold(KeyCode.LeftArrow, KeyCode.W);
        Hold(KeyCode.LeftArrow, KeyCode.W, KeyCode.Mouse0);
        Assert.Equal(133, Angle(GameObject.FindGameObjectsWithTag("bullet").Last()), 1);
    }

    [Fact]
    public void PlayerIsHurtHealsAndDies()
    {
        // cameramoving is cleared first, so the final asserts show that the player's death turns
        // it on.
        observing.cameramoving = false;
        var player = Spawn();
        var blue = player.GetComponent<bluegaycontroller>();
        var shot = Make("enemybullet");
        // One enemy shot leaves health 2 with two hearts shown, and makes the player invincible. A
        // second touch at once changes nothing.
        Game.Touch(player, shot);
        Assert.Equal((2, 2), (blue.health, blue.heart.Count(h => h.activeSelf)));
        Assert.True(blue.invincibility);
        Game.Touch(player, shot);
        Assert.Equal(2, blue.health);
        // 1.1 s ends the invincibility. After 20 s more, health is back to 3, and another 20 s
        // leaves it at 3.
        Loop.Run(1.1f);
        Assert.False(blue.invincibility);
        Loop.Run(20);
        Assert.Equal((3, 3), (blue.health, blue.heart.Count(h => h.activeSelf)));
        Loop.Run(20);
        Assert.Equal(3, blue.health);

        // Three hits, each followed by 1.1 s so invincibility has worn off, take health from 3 to
        // 0. The player object is then gone and the observer camera is on.
        for (int i = 0; i < 3; i++)
        {
            Game.Touch(player, shot);
            Loop.Run(1.1f);
        }
        Assert.Null(GameObject.Find("blueguy(Clone)"));
        Assert.True(observing.cameramoving);

        observing.cameramoving = false;
        player = Spawn();
        // A touch tagged "Die" removes the player within one frame, at full health.
        Game.Touch(player, Make("Die"));
        Loop.Frame();
        Assert.Null(GameObject.Find("blueguy(Clone)"));
        Assert.True(observing.cameramoving);
    }

    [Fact]
    public void ObserverCameraMovesOnlyWhenObserving()
    {
        Join().StartTogether();
        var camera = GameObject.Find("Main Camera").transform;
        observing.cameramoving = false;
        // With cameramoving off, the arrows leave the camera at the origin.
        Hold(KeyCode.RightArrow, KeyCode.UpArrow);
        Assert.Equal((0f, 0f), (camera.position.x, camera.position.y));
        observing.cameramoving = true;
        // With it on, one 0.02 s frame of Right and Down moves the camera 0.2 each way.
        Hold(KeyCode.RightArrow, KeyCode.DownArrow);
        Assert.Equal(0.2f, camera.position.x, 3);
        Assert.Equal(-0.2f, camera.position.y, 3);
    }

    [Fact]
    public void BossMovesFiresAndIsHurt()
    {
        // Seeding fixes the boss's random draws, so the volley counts below repeat on every run.
        UnityEngine.Random.InitState(1);
        var player = Spawn();
        var boss = GameObject.Find("dodung(Clone)");
        var ai = boss.GetComponent<bossAi>();
        var me = PhotonNetwork.LocalPlayer;
        // A second player owned by another client stands at x 30. ai.lowest must be the local
        // player at the origin and ai.biggest that far one.
        PhotonNetwork.LocalPlayer = new Player();
        var far = PhotonNetwork.Instantiate("blueguy", new Vector3(30, 0, 0), Quaternion.identity);
        PhotonNetwork.LocalPlayer = me;
        // One player bullet laid on the boss must leave its slider at 3994 after a frame.
        Game.Touch(PhotonNetwork.Instantiate("bullet", boss.transform.position, Quaternion.identity), boss);
        Loop.Frame();
        Assert.Equal(3994, ai.healthBar.slider.value);
        Assert.Equal((player, far), (ai.lowest, ai.biggest));

        var seen = new HashSet<GameObject>();
        var volleys = new List<GameObject[]>();
        float low = 5, high = 5;
        // 1000 frames are 20 s. Each frame collects the enemy bullets not seen before as one
        // volley and tracks the boss's lowest and highest y. From its start at 5, the boss must go
        // below 2.3 and above 7.7.
        for (int frame = 0; frame < 1000; frame++)
        {
            Loop.Frame();
            var fresh = GameObject.FindGameObjectsWithTag("enemybullet").Where(seen.Add).ToArray();
            if (fresh.Length > 0) volleys.Add(fresh);
            low = System.Math.Min(low, boss.transform.position.y);
            high = System.Math.Max(high, boss.transform.position.y);
        }
        Assert.True(low < 2.3f && high > 7.7f);
        var curves = volleys.Where(v => v[0].name == "CurveBullet(Clone)").ToList();
        Assert.All(curves, v => Assert.Equal(6, v.Length));
        // The k-th bullet of a six-bullet curve volley must differ from the first by 60k degrees.
        // The difference is folded into -180..180: for 350° then 50° with k = 1, (50 - 350 - 60) %
        // 360 is 0, and (0 + 540) % 360 - 180 is 0.
        Assert.All(curves, v => Assert.All(v, (b, k) => Assert.Equal(0, ((Angle(b) - Angle(v[0]) - 60 * k) % 360 + 540) % 360 - 180, 1)));
        Assert.InRange(Angle(curves[0][0]), 10, 359);
        // Every other volley is a single bullet, with at least one big and one guided. Curve
        // volleys come in fives, and counting each five as one gives 9 in all.
        var singles = volleys.Except(curves).Select(v => Assert.Single(v).name).ToList();
        Assert.Contains("bigBullet(Clone)", singles);
        Assert.Contains("guidebullet(Clone)", singles);
        Assert.Equal(0, curves.Count % 5);
        Assert.Equal(9, curves.Count / 5 + singles.Count);

        // With 6 health left, one more bullet must deactivate the boss.
        ai.currenthealth = 6;
        Game.Touch(PhotonNetwork.Instantiate("bullet", boss.transform.position, Quaternion.identity), boss);
        Loop.Frame();
        Assert.False(boss.activeSelf);

        // On a client that is not master, a boss instantiated there must fire nothing in 5 s.
        JoinAfterBob().photonView.RPC("startgame", RpcTarget.AllBuffered);
        PhotonNetwork.Instantiate("dodung", new Vector3(0, 5, 0), Quaternion.identity);
        Loop.Run(5);
        Assert.Empty(GameObject.FindGameObjectsWithTag("enemybullet"));
    }

    [Fact]
    public void BulletsFlyHomeAndExpire()
    {
        var player = Spawn();
        var origin = new Vector3(0, 0, 0);
        // Turned 90°, the bullet flies straight up at 8 units a second, reaching (0, 8) after 1 s.
        // By 5.1 s it has destroyed itself.
        var shot = PhotonNetwork.Instantiate("bullet", origin, Quaternion.Euler(0, 0, 90));
        Loop.Run(1);
        Assert.Equal((0, 8), (System.Math.Round(shot.transform.position.x, 1), System.Math.Round(shot.transform.position.y, 1)));
        Loop.Run(4.1f);
        Assert.True(shot == null);
        shot = PhotonNetwork.Instantiate("bullet", origin, Quaternion.identity);
        // Touching an "enemy" destroys the bullet within one frame.
        Game.Touch(shot, Make("enemy"));
        Loop.Frame();
        Assert.True(shot == null);

        // Starting at 0°, a CurveBullet has turned to 340° after 1 s while moving right past x 19
        // and down below y -1. It is gone by 2.1 s.
        var curve = PhotonNetwork.Instantiate("CurveBullet", origin, Quaternion.identity);
        Loop.Run(1);
        Assert.Equal(340, Angle(curve), 1);
        Assert.True(curve.transform.position.x > 19 && curve.transform.position.y < -1);
        Loop.Run(1.1f);
        Assert.True(curve == null);

        // From (10, 3), 10.44 from the player at the origin, it stays on the line y = 0.3x. After
        // 1 s it is 5.44 away, so it has covered 5 units.
        var big = PhotonNetwork.Instantiate("bigBullet", new Vector3(10, 3, 0), Quaternion.identity);
        Loop.Run(1);
        Assert.Equal(0.3f, big.transform.position.y / big.transform.position.x, 2);
        Assert.Equal(5.44f, Vector2.Distance(big.transform.position, origin), 1);
        Loop.Run(4.1f);
        Assert.True(big == null);

        // The guided bullet covers 3 toward the player in 0.5 s. Once the player is moved to (7,
        // -10), it steers below y -0.5, and it is gone 2.1 s later.
        var guide = PhotonNetwork.Instantiate("guidebullet", new Vector3(10, 0, 0), Quaternion.identity);
        Loop.Run(0.5f);
        Assert.Equal(7, guide.transform.position.x, 1);
        player.transform.position = new Vector3(7, -10, 0);
        Loop.Run(0.5f);
        Assert.True(guide.transform.position.y < -0.5f);
        Loop.Run(2.1f);
        Assert.True(guide == null);
        guide = PhotonNetwork.Instantiate("guidebullet", origin, Quaternion.identity);
        // Touching the player destroys it within one frame.
        Game.Touch(guide, player);
        Loop.Frame();
        Assert.True(guide == null);
    }

    [Fact]
    public void SinglePlayerCharacterRunsJumpsAttacksAndIsHurt()
    {
        // Loop.Reset clears the objects, timers and held keys, and the character is built by hand
        // with the components its asserts read.
        Loop.Reset();
        var jayme = new GameObject("jayme");
        jayme.AddComponent<Rigidbody2D>();
        jayme.AddComponent<SpriteRenderer>();
        var animator = jayme.AddComponent<Animator>();
        var controller = jayme.AddComponent<jaymecontroller>();
        // One frame of LeftArrow moves this character's position itself to -0.3 and flips the
        // sprite.
        Hold(KeyCode.LeftArrow);
        Assert.Equal(-0.3f, jayme.transform.position.x, 3);
        Assert.True(jayme.GetComponent<SpriteRenderer>().flipX);
        AssertJumpsTwice(jayme);
        Hold(KeyCode.Mouse0);
        Assert.True(animator.GetBool("Attack"));

        // Two touches in a row cost one point, leaving 2. After 2.1 s a touch costs another,
        // leaving 1.
        var shot = Make("enemybullet");
        Game.Touch(jayme, shot);
        Game.Touch(jayme, shot);
        Assert.Equal(2, controller.health);
        Loop.Run(2.1f);
        Game.Touch(jayme, shot);
        Assert.Equal(1, controller.health);
    }
}
