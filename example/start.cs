// The start: it does the engine's part. It builds the scene that the engine would load, then reads
// commands from standard input, runs the frames they ask for and prints the screen after each.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class start {

static void Main () {
build();
Console.Write(screen());
for (string line; (line = Console.ReadLine()) != null;){
Console.Write(run(line) ? screen() : "commands: wait N, click, press NAME\n");
}
}

/// <summary>
/// Builds the scene, first emptying the old one; empty objects stand for the art.
/// </summary>
public static void build () {
Engine.scene.Clear();
new GameObject("Camera").AddComponent<Camera>();
var mein = new GameObject("mein");
var bgm = mein.AddComponent<AudioSource>();
bgm.clip = new AudioClip { name = "bgm" };
bgm.volume = 0.4f;
var m = mein.AddComponent<meinsc>();
image("kuro", null).color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
image("title_r", null);
m.t_gamen = child("title", null);
var t = m.t_gamen.transform;
button("start", t, 5);
button("credits", t, 6);
var bar = image("volume", t);
bar.fillAmount = 0.4f;
button("vol_down", t, 30).ga00 = bar.gameObject;
button("vol_up", t, 34).ga00 = bar.gameObject;
button("se", t, 38);
m.c_gamen = child("credit_screen", null);
m.c_gamen.SetActive(false);
m.can_m = child("menu", null);
m.can_m.SetActive(false);
t = m.can_m.transform;
m.b_next = button("next", t, 11).gameObject;
m.b_prev = button("prev", t, 10).gameObject;
m.b_auto = button("auto", t, 15).gameObject;
m.b_back = button("back", t, 16).gameObject;
m.b_modoru = button("home", t, 20).gameObject;

// The prefabs sit under a hidden object, so that they are neither found nor run.
var assets = child("assets", null);
assets.SetActive(false);
m.can_m00 = child("story", assets.transform);
m.can_m00.AddComponent<Canvas>();
var ms = m.can_m00.AddComponent<movsc>();
ms.kazu = 3;
t = m.can_m00.transform;
ms.m00 = child("page0", t);
ms.m01 = child("page1", t);
ms.m02 = child("page2", t);
ms.m03 = child("page3", t);
var u = child("picture", ms.m01.transform).AddComponent<ugokisc>();
u.iti0 = new Vector2(-200.0f, 0.0f);
u.soku = 25.0f;
u = child("picture", ms.m02.transform).AddComponent<ugokisc>();
u.iti0 = new Vector2(0.0f, 300.0f);
u.gensoku = true;
u.soku = 4.0f;
var se = child("sound", null).AddComponent<sesc>();
se.oto_a = new AudioClip { name = "click", length = 0.5f };
se.seobj = child("effect", assets.transform);
se.seobj.AddComponent<AudioSource>();
se.seobj.AddComponent<kierusc>();
}

static GameObject child (string name, Transform parent) {
var g = new GameObject(name);
g.transform.SetParent(parent);
return g;
}

static Image image (string name, Transform parent) => child(name, parent).AddComponent<Image>();

static botansc button (string name, Transform parent, int patan) {
var g = image(name, parent).gameObject;
g.AddComponent<Button>();
var b = g.AddComponent<botansc>();
b.patan = patan;
return b;
}

/// <summary>
/// Runs one command; false when the line cannot be read.
/// </summary>
public static bool run (string line) {
var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
if (w.Length == 2 && w[0] == "wait" && int.TryParse(w[1], out int n)){
for (int i = 0; i < n; i++) Engine.Frame(false, null);
}
else if (w.Length == 1 && w[0] == "click"){
Engine.Frame(true, null);
}
else if (w.Length == 2 && w[0] == "press"){
Engine.Frame(false, () => press(w[1]));
}
else {
return false;
}
return true;
}

/// <summary>
/// The event system's click: a shown and enabled button runs botanosu and asks for the click sound.
/// </summary>
static void press (string name) {
var b = GameObject.Find(name)?.GetComponent<Button>();
if (b != null && b.interactable){
b.GetComponent<botansc>().botanosu();
GameObject.Find("sound").GetComponent<sesc>().narasu = true;
}
}

/// <summary>
/// The shown objects, one a line, indented under their parent.
/// </summary>
public static string screen () {
var s = new StringBuilder();
foreach (var g in Engine.scene) if (g.transform.parent == null) show(g, "", s);
return s.AppendLine().ToString();
}

static void show (GameObject g, string indent, StringBuilder s) {
if (!g.activeSelf) return;
s.Append(indent + g.name);
var i = g.GetComponent<Image>();
if (i != null) s.Append(" alpha " + f(i.color.a) + (i.fillAmount < 1.0f ? " fill " + f(i.fillAmount) : ""));
if (g.GetComponent<Button>()?.interactable == false) s.Append(" greyed");
var p = g.transform.localPosition;
if (p.x != 0.0f || p.y != 0.0f) s.Append(" at (" + f(p.x) + ", " + f(p.y) + ")");
var a = g.GetComponent<AudioSource>();
if (a != null && a.isPlaying) s.Append(" playing " + a.clip.name + " at " + f(a.volume));
s.AppendLine();
foreach (var c in g.transform) show(c.gameObject, indent + "  ", s);
}

static string f (float v) => v.ToString("0.##;-0.##;0", CultureInfo.InvariantCulture);
}
