// What Unity would load from the project's assets, laid out in code with only what the scripts use:
// the lobby, the scene "Main" and the prefabs. Art and sound are blank placeholders.
using Photon.Pun;
using UnityEngine;
using UnityEngine.Experimental.PlayerLoop;
using UnityEngine.Serialization;
using UnityEngine.UI;

public static class Game
{
    // A new start: registers the scenes and prefabs, loads the lobby and returns its manager.
    public static NetWorkmanager Boot()
    {
        // Loop.Reset empties GameObject.all, the timers and the held keys, so a second Boot in the
        // same process starts with no objects from an earlier session.
        Loop.Reset();
        PhotonNetwork.Reset();
        // Each scene and prefab is registered as a method that builds its objects, keyed by the
        // name passed to load or instantiate it.
        Assets.scenes["Lobby"] = Lobby;
        Assets.scenes["Main"] = MainScene;
        Assets.prefabs["blueguy"] = Blueguy;
        Assets.prefabs["dodung"] = Dodung;
        // The four bullet prefabs differ only in name, tag and behaviour component: the player's
        // shot is tagged "bullet" and the boss's three kinds "enemybullet", the two tags Program's
        // Show counts.
        Assets.prefabs["bullet"] = () => Bullet<gun>("bullet", "bullet");
        Assets.prefabs["CurveBullet"] = () => Bullet<curvegun>("CurveBullet", "enemybullet");
        Assets.prefabs["bigBullet"] = () => Bullet<bigbullet>("bigBullet", "enemybullet");
        Assets.prefabs["guidebullet"] = () => Bullet<GUIDEBULLET>("guidebullet", "enemybullet");
        Assets.LoadScene("Lobby");
        // Lobby builds exactly one NetWorkmanager, so index 0 is that one; this needs the lobby to
        // be laid out by the time LoadScene returns, or the empty array throws.
        return Object.FindObjectsOfType<NetWorkmanager>()[0];
    }

    // A key or mouse button pressed for one frame, then released for one.
    public static void Press(KeyCode key)
    {
        // The key is held for one frame, so GetKeyDown is true in that frame only. The release
        // frame lets a second Press of the same key register as a new press: without it, the
        // previous state would still contain the key and GetKeyDown would stay false.
        Input.held.Add(key);
        Loop.Frame();
        Input.held.Remove(key);
        Loop.Frame();
    }

    // Two colliders meet: each side gets its trigger, as Unity's physics would call it.
    public static void Touch(GameObject a, GameObject b)
    {
        // Each side receives the other's Collider2D. Every prefab built through Body has one, but
        // an object without it would hand over null. Components with no OnTriggerEnter2D method
        // are skipped.
        a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
        b.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
    }

    /// <summary>
    /// Parenting makes the child follow its parent's position, since the Transform position setter
    /// moves children. It also makes the child count as inactive whenever its parent is inactive.
    /// </summary>
    static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    static void Lobby()
    {
        var manager = new GameObject("NetWorkmanager");
        manager.AddComponent<PhotonView>();
        var lobby = manager.AddComponent<NetWorkmanager>();
        lobby.DisconnectPanel = new GameObject("DisconnectPanel");
        lobby.NicknameInput = Child("NicknameInput", lobby.DisconnectPanel).AddComponent<InputField>();
        Child("ConnectButton", lobby.DisconnectPanel);
        lobby.ConnectPanel = new GameObject("ConnectPanel");
        lobby.howInRoom = Child("howInRoom", lobby.ConnectPanel).AddComponent<Text>();
        // Children are kept in the order they are added, so howInRoom is child 0 and StartButton
        // child 1; Program reads the start button by that index.
        Child("StartButton", lobby.ConnectPanel);
        // Hiding ConnectPanel also hides howInRoom and StartButton in the hierarchy, so the lobby
        // opens with only the nickname panel showing.
        lobby.ConnectPanel.SetActive(false);
    }

    static void MainScene()
    {
        // The camera's observing component moves it only while observing.cameramoving is set.
        new GameObject("Main Camera").AddComponent<observing>().transform.position = new Vector3(0, 0, -10);
        new GameObject("gamemanager").AddComponent<gamemanager>();
    }

    static GameObject Body(string name, string tag)
    {
        // Every prefab gets a Collider2D and a PhotonView here, so Touch and
        // Physics2D.OverlapBoxAll can find every body.
        var body = new GameObject(name) { tag = tag };
        body.AddComponent<Collider2D>();
        body.AddComponent<PhotonView>();
        return body;
    }

    static GameObject Blueguy()
    {
        var body = Body("blueguy", "Player");
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<Animator>();
        // The controller's fields are filled after AddComponent returns, so an Awake run inside
        // AddComponent would see them unset; this holds only when Awake is not deferred by
        // GameObject.loading.
        var player = body.AddComponent<bluegaycontroller>();
        player.playerimage = body.AddComponent<SpriteRenderer>();
        player.UI = Child("UI", body);
        player.dash = Child("dash", player.UI).AddComponent<Text>();
        // Three heart children under UI; Program's Show counts the active ones as remaining
        // hearts.
        for (int i = 0; i < 3; i++) player.heart.Add(Child("heart", player.UI));
        player.bulletposition = Child("bulletposition", body);
        player.Nickname = Child("Nickname", body).AddComponent<Text>();
        player.shooting = new AudioClip { name = "shooting" };
        return body;
    }

    static GameObject Dodung()
    {
        var body = Body("dodung", "enemy");
        var boss = body.AddComponent<bossAi>();
        var bar = Child("HealthBar", body);
        boss.healthBar = bar.AddComponent<HealthBar>();
        // Show reads this slider's value as the boss's health.
        boss.healthBar.slider = bar.AddComponent<Slider>();
        boss.healthBar.slider.maxValue = 4000;
        boss.position1 = new Vector3(0, 8, 0);
        boss.position2 = new Vector3(0, 2, 0);
        return body;
    }

    /// <summary>
    /// The new() constraint is needed because AddComponent&lt;T&gt; creates the component itself.
    /// </summary>
    static GameObject Bullet<T>(string name, string tag) where T : Component, new()
    {
        var body = Body(name, tag);
        body.AddComponent<T>();
        return body;
    }
}
