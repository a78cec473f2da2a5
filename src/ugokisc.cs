/*
 * Moves a UI element from iti0 to iti1, either at a fixed step of soku per tick or, with gensoku,
 * easing out.
 */
using UnityEngine;

public class ugokisc : MonoBehaviour
{
public bool saisyo = true;
public Vector2 iti0;
public Vector2 iti1;
public bool gensoku;
public float soku;
RectTransform retra;

 void Start()
 {
retra = GetComponent<RectTransform>();
retra.localPosition = iti0;
  }
	
	void Update () {
if (saisyo == true){
Vector2 iti = GetComponent<RectTransform>().anchoredPosition;
float sa = Mathf.Sqrt( (Mathf.Pow((iti1.x - iti.x),2) + Mathf.Pow((iti1.y - iti.y),2)) );

if (gensoku == false){
// Atan2 takes x first, so the angle is measured from the +y axis and the sine gives the x step.
float kake = Mathf.Atan2((iti1.x - iti.x),(iti1.y - iti.y)) * (180 / Mathf.PI);
float hikiy = Mathf.Cos(kake * Mathf.PI / 180) * soku;
float hikix = Mathf.Sin(kake * Mathf.PI / 180) * soku;
retra.localPosition += new Vector3(hikix, hikiy, 0);
if (sa <= (soku +1)){
retra.localPosition = iti1;
saisyo = false;
}}
else {
// Each tick covers 1/soku of the remaining gap: with soku 4, a gap of 100 becomes 75.
retra.localPosition += new Vector3(((iti1.x - iti.x) / soku), ((iti1.y - iti.y) / soku), 0);
if (sa <= 1.0f){
retra.localPosition = iti1;
saisyo = false;
}}}}
}
