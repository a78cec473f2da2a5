// A stand-in for the Unity engine that draws and plays nothing: it keeps one scene of objects and
// runs their scripts a frame at a time, with only the members that src/ and example/ call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

/// <summary>
/// The host's side: the loaded scene and the frame loop.
/// </summary>
public static class Engine {
public static List<GameObject> scene = new List<GameObject>();
internal static bool mouse;

static List<MonoBehaviour> scripts () {
var all = new List<MonoBehaviour>();
foreach (var g in scene) foreach (var c in g.components) if (c is MonoBehaviour m) all.Add(m);
return all;
}

static bool live (MonoBehaviour m) => m.gameObject.activeInHierarchy && scene.Contains(m.gameObject);

/// <summary>
/// One frame: Awake and Start for the shown scripts not yet started, then the host's input, then
/// Update; what is created or shown during the frame starts on the next one.
/// </summary>
public static void Frame (bool click, Action input) {
var fresh = scripts().FindAll(m => !m.started && live(m));
foreach (var m in fresh) m.call("Awake");
foreach (var m in fresh){
m.started = true;
m.call("Start");
}
mouse = click;
input?.Invoke();
foreach (var m in scripts()) if (m.started && live(m)) m.call("Update");
mouse = false;
}
}

public class Object {
public string name;

/// <summary>
/// Copies the object, its children and their components' fields; a field that points into the
/// copied tree points at its copy. The copy is a new root and its scripts start afresh.
/// </summary>
public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
var map = new Dictionary<object, object>();
var copy = clone(original as GameObject, map);
copy.transform.position = position;
copy.transform.rotation = rotation;
foreach (var c in map.Values) if (c is Component){
for (var t = c.GetType(); t != typeof(Object); t = t.BaseType){
foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)){
if (f.GetValue(c) is object v && map.TryGetValue(v, out var n)) f.SetValue(c, n);
}}}
return (T)(Object)copy;
}

static GameObject clone (GameObject o, Dictionary<object, object> map) {
var g = new GameObject(o.name);
g.SetActive(o.activeSelf);
g.transform.localPosition = o.transform.localPosition;
map[o] = g;
map[o.transform] = g.transform;
foreach (var c in o.components) if (c != o.transform){
var k = (Component)c.MemberwiseClone();
if (k is MonoBehaviour m) m.started = false;
g.components.Add(k);
map[c] = k;
}
foreach (var t in o.transform) clone(t.gameObject, map).transform.SetParent(g.transform);
return g;
}

/// <summary>
/// The object and its children leave the scene.
/// </summary>
public static void Destroy (Object obj) {
var g = (GameObject)obj;
g.transform.SetParent(null);
leave(g);
}

static void leave (GameObject g) {
Engine.scene.Remove(g);
foreach (var t in g.transform) leave(t.gameObject);
}
}

public class GameObject : Object {
public Transform transform;
internal List<Component> components = new List<Component>();
public bool activeSelf { get; private set; } = true;

public GameObject (string name) {
this.name = name;
Engine.scene.Add(this);
transform = AddComponent<RectTransform>();
}

public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

public void SetActive (bool value) {
activeSelf = value;
}

public T AddComponent<T> () where T : Component, new() {
var c = new T();
c.gameObject = this;
components.Add(c);
return c;
}

public T GetComponent<T> () {
foreach (var c in components) if (c is T t) return t;
return default;
}

/// <summary>
/// Finds only an active object.
/// </summary>
public static GameObject Find (string name) => Engine.scene.Find(g => g.name == name && g.activeInHierarchy);
}

public class Component : Object {
public GameObject gameObject;
public Transform transform => gameObject.transform;
public T GetComponent<T> () => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component {
internal bool started;

// Awake, Start and Update are private in the scripts, so they are found by name.
internal void call (string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class Transform : Component {
public Vector3 localPosition;
public Quaternion rotation;
public Transform parent { get; private set; }
List<Transform> children = new List<Transform>();

// No parent's offset is added: only roots are placed by position.
public Vector3 position { get => localPosition; set => localPosition = value; }

public void SetParent (Transform p) {
parent?.children.Remove(this);
parent = p;
p?.children.Add(this);
}

public List<Transform>.Enumerator GetEnumerator () => children.GetEnumerator();
}

public class RectTransform : Transform {
public Vector2 anchoredPosition => localPosition;
}

public struct Vector2 {
public float x, y;
public Vector2 (float x, float y) { this.x = x; this.y = y; }
public static implicit operator Vector3 (Vector2 v) => new Vector3(v.x, v.y, 0);
public static implicit operator Vector2 (Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3 {
public float x, y, z;
public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
}

public struct Quaternion {
}

public struct Color {
public float r, g, b, a;
public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public static class Mathf {
public const float PI = (float)Math.PI;
public static float Sqrt (float f) => (float)Math.Sqrt(f);
public static float Pow (float f, float p) => (float)Math.Pow(f, p);
public static float Atan2 (float y, float x) => (float)Math.Atan2(y, x);
public static float Sin (float f) => (float)Math.Sin(f);
public static float Cos (float f) => (float)Math.Cos(f);
}

public static class Application {
public static int targetFrameRate;
}

public static class Input {
public static bool GetMouseButtonDown (int button) => button == 0 && Engine.mouse;
}

public class AudioClip : Object {
public float length;
}

public class AudioSource : Component {
public AudioClip clip;
public float volume = 1.0f;
public float pitch = 1.0f;
public bool isPlaying { get; private set; }
public void Play () { isPlaying = true; }
public void Stop () { isPlaying = false; }
}

public class Camera : Component {
}

public class Canvas : Component {
public Camera worldCamera;
}
}

namespace UnityEngine.UI {

public class Image : Component {
public Color color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
float fill = 1.0f;
// Kept within 0 to 1, as the engine clamps it.
public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0.0f, 1.0f); }
}

public class Button : Component {
public bool interactable = true;
}
}
