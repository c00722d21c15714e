using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class blockScript : MonoBehaviour {
	
	//use for initialization
	void Start(){
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
