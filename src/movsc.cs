/*
 * Holds up to seven frame objects and their display times in Update ticks for meinsc to read.
 * Start points the canvas at the object named "Camera".
 */
using UnityEngine;
using UnityEngine.UI;

public class movsc : MonoBehaviour {
public int kazu;
public GameObject m00;
public GameObject m01;
public GameObject m02;
public GameObject m03;
public GameObject m04;
public GameObject m05;
public GameObject m06;
public int at00 = 10;
public int at01 = 10;
public int at02 = 10;
public int at03 = 10;
public int at04 = 10;
public int at05 = 10;
public int at06 = 10;

void Start () {
GetComponent<Canvas>().worldCamera = GameObject.Find("Camera").GetComponent<Camera>();
}

	void Update () {
	}
}
