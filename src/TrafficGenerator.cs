using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class PathsSetting
{
	public int pathIndex;//Path index for number of vehical gameobject array
	public int[] vehicalIndexes;// vehical Index for number of vehical gameobject array
	public int number_Of_vhecals_For_this_Path;// number of vehical for specific path
	public float timeIntervalForSpawning;// time interval for multiple vehical for spawning
}
[System.Serializable]
public class TrafficSettingPerLevel
{
	public PathsSetting[] settingForDiffrentPath;	
	public float vehicalSpeed = 10f;
}
public class TrafficGenerator : MonoBehaviour
{
	public GameObject[] path; //Different path for diffrent vehical
    public GameObject[] vehiclePrefab;  // hold vehical for traffic in you level
    public TrafficSettingPerLevel[] trafficSettingPerLevel; // setting for per level

	/// <summary>
	/// Levels listed here always use the last traffic setting.
	/// </summary>
	public List<int> reverseDirectionIndex;//Jo indexs ko ko reverse traffic chaiya hy


	
	public void Awake()
	{
	
		if (path.Length > 0 && vehiclePrefab.Length > 0) { // Agar vehical and path exist
						int settingIndex = GetTrafficSettingIndex ();// Get trafic setting index as per level
				if (settingIndex >= 0 && trafficSettingPerLevel.Length > settingIndex) {  //check wheather setting exist
						GenerateTraffic (settingIndex);
				}

				}
		}

    int GetTrafficSettingIndex()  
    {
     	if (reverseDirectionIndex.Contains (GetLEvelNumber ())) {
	    return trafficSettingPerLevel.Length-1;
	    }else{
		// The int Range excludes its top value, so the last setting is never picked at random,
		// e.g. with 4 settings the index is 0 to 2.
		return Random.Range(0,trafficSettingPerLevel.Length-1);
	  }
   }

    void GenerateTraffic(int index)
    {
        TrafficSettingPerLevel setting = trafficSettingPerLevel[index];

        for (int i = 0; i < setting.settingForDiffrentPath.Length; i++)
        {
		// Settings that point to a missing path are logged and skipped, and the other paths still
		// spawn.
		if(setting.settingForDiffrentPath[i].pathIndex < path.Length)
           		 StartCoroutine(SpawnTrafficForPath(setting.settingForDiffrentPath[i],setting.vehicalSpeed));
		else
		{
			Debug.LogError("Path Not Exist level= "+index+", setting index ="+i);
			continue;

		}

        }
    }

    /// <summary>
    /// Turns mode and level into one zero-based number, e.g. mode 2, level 3 gives 12. Other modes
    /// give -1.
    /// </summary>
    int GetLEvelNumber()
    {
        int lno = 0;
        if (UIController.SelectedMissionMode == 1)
        {
            lno = UIController.SelectedLevel;
        }
        else if (UIController.SelectedMissionMode == 2)
        {
            lno = 10 + UIController.SelectedLevel;
        }
        else if (UIController.SelectedMissionMode == 3)
        {
            lno = 20 + UIController.SelectedLevel;
        }

        return lno - 1;
    }

    IEnumerator SpawnTrafficForPath(PathsSetting pathSetting,float vehicalSpeed)
    {

		Transform StartPosition = path[pathSetting.pathIndex].GetComponent<PathManager>().waypoints[0];

       
       

        for (int i=1; i<= pathSetting.number_Of_vhecals_For_this_Path; i++)
        {
            
            // The first vehicle also waits one interval before it appears.
            yield return new WaitForSeconds(pathSetting.timeIntervalForSpawning);

		// An empty vehicalIndexes array makes the lookup below throw.
		int vehicalIndex = Random.Range(0,pathSetting.vehicalIndexes.Length);
		vehicalIndex = pathSetting.vehicalIndexes[vehicalIndex];

		if (vehiclePrefab.Length > vehicalIndex) {

					GameObject v = Instantiate (vehiclePrefab [vehicalIndex], StartPosition.position, StartPosition.rotation);
					v.transform.parent = this.transform;
					// The hoMove path and speed are set right after Instantiate, before hoMove is
					// likely to start moving.
					v.GetComponent<hoMove> ().pathContainer = path [pathSetting.pathIndex].GetComponent<PathManager> (); // Init path
					v.GetComponent<hoMove> ().speed = vehicalSpeed; // speed Of vehical
				} else {
			Debug.LogError("Vehical index out of bounds ");
		}
        }
    }

}
