/*
 * Runs the viewer as a per-frame state machine at a 20 fps target. patan walks from the title
 * through an idle menu to playback of an instantiated frame sequence and back, while patanc
 * separately drives a fade on the "kuro" image. botansc moves patan by writing to it directly. sai
 * shows the frame at index kazu_n, and hyouji sets each navigation button's visibility and
 * interactivity. Setting patanc to 10 fades the overlay out; setting it to 20 fades it in and
 * holds it opaque.
 */
using UnityEngine;
using UnityEngine.UI;

public class meinsc : MonoBehaviour {
public bool bgmyn = true;
public bool seyn = true;
public float vol = 0.4f;
int t;
int ta;
public int patan;
int patanc;
Image ime_kuro;
float f_kuro;
public GameObject t_gamen;
public GameObject c_gamen;
public GameObject b_next;
public GameObject b_prev;
public GameObject b_auto;
public GameObject b_back;
public GameObject b_modoru;
public GameObject can_m00;
public GameObject can_m;
public int kazu;
public int kazu_n;
GameObject[] frames;
int[] durations;
public AudioSource aus;

void Awake(){
Application.targetFrameRate = 20;
aus = GetComponent <AudioSource> ();
}

	void Start () {
can_m.SetActive(true);
// The canvas set in the inspector is switched on, and the field is then reused to hold the
// instantiated playback canvas.
can_m = null;
ime_kuro = GameObject.Find("kuro").GetComponent<Image>();
hyouji(b_next, false, false);
hyouji(b_prev, false, false);
hyouji(b_auto, false, false);
hyouji(b_back, false, false);
hyouji(b_modoru, false, false);
	}
	
	void Update () {
switch (patan){
case 0:
patan = 5;
break;

case 5:
t++;
if (t > 30 && Input.GetMouseButtonDown(0)){
t = 0;
Destroy (GameObject.Find("title_r"));
patan = 6;
}
break;

case 6:
t++;
if (t > 15){
t = 0;
patan = 7;
}
break;

case 7:
break;

case 8:
patanc = 10;
t_gamen.SetActive(false);
c_gamen.SetActive(true);
t = 0;
patan = 9;
break;

case 9:
t++;
if (t > 15 && Input.GetMouseButtonDown(0)){
t_gamen.SetActive(true);
c_gamen.SetActive(false);
t = 0;
patan = 6;
}
break;

case 10:
t = 0;
patanc = 10;
can_m = Instantiate (can_m00, transform.position, transform.rotation);
movsc ms = can_m.GetComponent<movsc>();
// Copies the seven frame slots and their durations from movsc. kazu is the last frame index used,
// so it must stay within 0 to 6 for these arrays.
frames = new GameObject[] {ms.m00, ms.m01, ms.m02, ms.m03, ms.m04, ms.m05, ms.m06};
durations = new int[] {ms.at00, ms.at01, ms.at02, ms.at03, ms.at04, ms.at05, ms.at06};
kazu = ms.kazu;
kazu_n = 0;
sai();
t_gamen.SetActive(false);
patan = 12;
break;

case 12:
t++;
if (t > 40){
t = 0;
aus.Play ();
// Prev is shown but disabled at frame 0, and auto is offered only at frame 0.
hyouji(b_next, true, true);
hyouji(b_prev, true, false);
hyouji(b_auto, true, true);
hyouji(b_back, false, false);
hyouji(b_modoru, true, true);
patan = 20;
}
break;

case 20:
break;

case 21:
hyouji(b_next, true, true);
kazu_n -= 1;
if (kazu_n <= 0){
kazu_n = 0;
hyouji(b_prev, true, false);
hyouji(b_auto, true, true);
}
sai();
patan = 20;
break;

case 22:
hyouji(b_prev, true, true);
hyouji(b_auto, false, false);
kazu_n += 1;
if (kazu_n >= kazu){
kazu_n = kazu;
hyouji(b_next, true, false);
}
sai();
patan = 20;
break;

case 30:
hyouji(b_back, true, true);
hyouji(b_auto, false, false);
hyouji(b_next, false, false);
hyouji(b_prev, false, false);
t = 0;
kazu_n = 0;
ta = durations[kazu_n];
patan = 31;
break;

case 31:
t++;
// ta accumulates durations while t keeps counting. With durations of 10 and kazu 2, the frame
// advances at t 11 and t 21. At t 31 the sequence restarts at frame 0 with a fade.
if (t > ta){
if (kazu_n < kazu){
kazu_n += 1;
ta += durations[kazu_n];
}
else {
t = 0;
patanc = 10;
kazu_n = 0;
ta = durations[kazu_n];
}
sai();
}
break;

case 35:
hyouji(b_back, false, false);
t = 0;
kazu_n = 0;
sai();
patanc = 10;
patan = 36;
break;

case 36:
t++;
if (t > 15){
t = 0;
hyouji(b_next, true, true);
hyouji(b_prev, true, false);
hyouji(b_auto, true, true);
hyouji(b_back, false, false);
hyouji(b_modoru, true, true);
patan = 20;
}
break;

case 100:
patanc = 20;
t = 0;
aus.Stop ();
patan = 101;
break;

case 101:
t++;
if (t > 30){
t = 0;
hyouji(b_next, false, false);
hyouji(b_prev, false, false);
hyouji(b_auto, false, false);
hyouji(b_back, false, false);
hyouji(b_modoru, false, false);
Destroy (can_m);
t_gamen.SetActive(true);
patan = 6;
}
break;
}

switch (patanc){
case 0:
break;

case 10:
ime_kuro.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
f_kuro = 1.0f;
patanc = 11;
break;

case 11:
// Alpha drops by 0.05 per tick, so the fade-out takes about 20 ticks. Fading in at state 21 takes
// about as long and ends before state 101 tears down after 30 ticks.
f_kuro -= 0.05f;
if (f_kuro >= 0.0f){
ime_kuro.color = new Color(1.0f, 1.0f, 1.0f, f_kuro);
}
else {
ime_kuro.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
patanc = 100;
}
break;

case 20:
ime_kuro.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
f_kuro = 0.0f;
patanc = 21;
break;

case 21:
f_kuro += 0.05f;
if (f_kuro <= 1.0f){
ime_kuro.color = new Color(1.0f, 1.0f, 1.0f, f_kuro);
}
else {
ime_kuro.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
patanc = 22;
}
break;

case 22:
break;

case 100:
ime_kuro.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
patanc = 0;
break;
}
	}


void sai () {
// Hides every child of the canvas, then shows only the frame at kazu_n.
foreach (Transform child in can_m.transform){
     child.gameObject.SetActive(false);
}
frames[kazu_n].SetActive(true);
}


void hyouji(GameObject idobj, bool act, bool inta){
idobj.SetActive(act);
idobj.GetComponent<Button>().interactable = inta;
}
}
