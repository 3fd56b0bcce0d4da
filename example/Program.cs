// Plays one short session as a user would, through the scripts' own handlers, and prints what the screen would show.
// Usage: dotnet run --project example -- NICKNAME   (the scripts' own logs go to standard error)
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Experimental.PlayerLoop;

// Boot resets all objects, timers and input first, so the session always starts from an empty
// world.
var lobby = Game.Boot();
Console.WriteLine($"lobby: DisconnectPanel {lobby.DisconnectPanel.activeSelf}, ConnectPanel {lobby.ConnectPanel.activeSelf}");
// With no argument the nickname is empty.
lobby.NicknameInput.text = args.Length > 0 ? args[0] : "";
lobby.Connect();
// One frame lets Start, Update and any timers that Connect queued run before the panels are read.
Loop.Frame();
// Child 1 of ConnectPanel is StartButton, by the order Game.Lobby adds the children.
Console.WriteLine($"connect: room {lobby.howInRoom.text}, DisconnectPanel {lobby.DisconnectPanel.activeSelf}, " +
    $"ConnectPanel {lobby.ConnectPanel.activeSelf}, start button {lobby.ConnectPanel.transform.GetChild(1).gameObject.activeSelf}");
lobby.StartTogether();
// At 0.02 s per frame this runs about 205 frames before the spawned clones are looked up by name.
Loop.Run(4.1f);
var player = GameObject.Find("blueguy(Clone)");
var boss = GameObject.Find("dodung(Clone)");
Show("spawned");
// RightArrow stays held through the jumps, the dash and the shot until the Clear below; each Press
// adds and removes only its own key.
Input.held.Add(KeyCode.RightArrow);
Loop.Run(0.2f);
Show("run right");
Game.Press(KeyCode.Space);
Game.Press(KeyCode.Space);
Show("jump twice");
Game.Press(KeyCode.LeftShift);
Show("dash");
Loop.Run(0.4f);
Game.Press(KeyCode.Mouse0);
Show("shoot");
Game.Touch(GameObject.Find("bullet(Clone)"), boss);
Loop.Frame();
Show("hit boss");
Input.held.Clear();
Loop.Run(2.5f);
Show("boss fires");
// This takes the first enemy bullet found, so the 2.5 s wait must have let the boss fire, or
// indexing the empty array throws.
Game.Touch(player, GameObject.FindGameObjectsWithTag("enemybullet")[0]);
Loop.Frame();
Show("player hit");
// Landing is delivered by hand, since no physics runs to report the collision.
player.SendMessage("OnCollisionEnter2D", new Collision2D());
Show("land");
Game.Press(KeyCode.Escape);
Console.WriteLine($"escape: quit, frame loop running {Loop.running}");

// Show captures player and boss, so it can only be called after both have been found.
void Show(string stage)
{
    var blue = player.GetComponent<bluegaycontroller>();
    var body = player.GetComponent<Rigidbody2D>();
    var bullets = GameObject.FindGameObjectsWithTag("bullet").Concat(GameObject.FindGameObjectsWithTag("enemybullet"))
        .GroupBy(b => b.name).Select(g => $"{g.Key} x{g.Count()}");
    Console.WriteLine($"{stage}: \"{blue.Nickname.text}\" at {player.transform.position} velocity {body.velocity} " +
        $"facing {(player.GetComponent<SpriteRenderer>().flipX ? "left" : "right")}, {blue.dash.text}, " +
        $"hearts {blue.heart.Count(h => h.activeSelf)}, boss health {boss.GetComponent<bossAi>().healthBar.slider.value}, bullets [{string.Join(", ", bullets)}]");
}
