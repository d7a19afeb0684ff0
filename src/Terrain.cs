/*
 * Logs, in debug builds only, the name and tag of each collider entering this trigger.
 */
using UnityEngine;

public class Terrain : MonoBehaviour
{
	void OnTriggerEnter(Collider other) {
		 if(UnityEngine.Debug.isDebugBuild){
			 Debug.Log("OK Terrain COllison Name:"+other.transform.name);
			 Debug.Log("OK Terrain COllison Tag:"+other.transform.tag);
		 }
		
	}
}
