/*
 * Routes UI button presses to the state machine on the object named "mein". The button's patan
 * value picks a new main state, a volume step or a sound-effect toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class botansc : MonoBehaviour {
public int patan;
public GameObject ga00;
meinsc meinsc;

	void Start () {
meinsc = GameObject.Find("mein").GetComponent<meinsc>();
	}
	
	void Update () {
	
	}
public void botanosu () {
// Presses do nothing while the main state is below 6, or at 100 and above.
if ((meinsc.patan >= 6)&&(meinsc.patan <= 99)){
switch (patan){
case 0:
break;

case 5:
if (meinsc.patan == 7){
meinsc.patan = 10;
}
break;

case 6:
if (meinsc.patan == 7){
meinsc.patan = 8;
}
break;

case 10:
meinsc.patan = 21;
break;

case 11:
meinsc.patan = 22;
break;

case 15:
meinsc.patan = 30;
break;

case 16:
meinsc.patan = 35;
break;

case 20:
meinsc.patan = 100;
break;

case 30:
// Example: 0.4 steps to 0.2; then 0.2 is at most 0.25, so it becomes 0.
if (meinsc.vol <= 0.25f){
meinsc.vol = 0.0f;
}
else if(meinsc.vol > 0.0f){
meinsc.vol -= 0.2f;
}
meinsc.aus.volume = meinsc.vol;
ga00.GetComponent<Image> ().fillAmount = meinsc.vol;
break;

case 34:
if (meinsc.vol < 1.0f){
meinsc.vol += 0.2f;
}
meinsc.aus.volume = meinsc.vol;
ga00.GetComponent<Image> ().fillAmount = meinsc.vol;
break;

case 38:
// seyn gates sesc.otodasi, and the half-transparent tint marks effects as off.
if (meinsc.seyn == true){
meinsc.seyn = false;
GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
}
else {
meinsc.seyn = true;
GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
}
break;
}}
}
}
