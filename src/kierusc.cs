/*
 * Counts Update ticks and destroys its object once past kiet; a kiet of zero keeps it.
 */
using UnityEngine;

public class kierusc : MonoBehaviour {
int t;
public float kiet;

	void Start () {
	}
	
	void Update () {
if (kiet != 0.0f){
t++;
if (t > kiet){
Destroy (gameObject);
}}
	}
}
