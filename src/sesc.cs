/*
 * Plays a sound effect when one of the public narasu flags is set, spawning an audio object that
 * destroys itself. It then ignores the flags for a few ticks.
 */
using UnityEngine;

public class sesc : MonoBehaviour {
public int t;
public bool narasu;
public AudioClip oto_a;
public bool narasu_b;
public AudioClip oto_b;
public bool narasu_c;
public AudioClip oto_c;
public bool narasu_d;
public AudioClip oto_d;
public GameObject seobj;
meinsc meinsc;
public float pitti = 1.0f;

	void Start () {
meinsc = GameObject.Find("mein").GetComponent<meinsc>();
	}
	
	void Update () {
if (t == 0){
if (narasu == true){
otodasi(oto_a);
narasu = false;
t = 1;
}
if (narasu_b == true){
otodasi(oto_b);
narasu_b = false;
t = 1;
}
if (narasu_c == true){
otodasi(oto_c);
narasu_c = false;
t = 1;
}
if (narasu_d == true){
otodasi(oto_d);
narasu_d = false;
t = 1;
}
}
if (t >= 1){
t++;
// t reaches 2 on the tick that plays, so the flags are checked again four ticks later.
if (t > 4){
t = 0;
}}
	}
public void otodasi (AudioClip oto) {
if (meinsc.seyn == true){
GameObject go1 = Instantiate (seobj, transform.position, transform.rotation);
AudioSource a0 = go1.GetComponent<AudioSource>();
// Lifetime in ticks: a 1.5 s clip gives 1.5 × 24 + 5 = 41.
go1.GetComponent<kierusc>().kiet = (oto.length * 24.0f) + 5;
a0.pitch = pitti;
a0.clip = oto;
a0.Play();
}
}
}
