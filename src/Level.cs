/*
 * Steps through a level's task objects one at a time: each AssignNextTask hides all tasks and
 * shows the next one.
 */
using UnityEngine;

public class Level : MonoBehaviour {
	public int TotalNoTask;
	public GameObject[] TaskList;
	public GameObject FinalDestinationPanel;

	public ParticleSystem SmokeParticleObj;
	public TweenRotation PaintDoorObj;
	public GameObject washingPanel;
	public TweenPosition tweenLifter;

	public Transform carPos_Paint, carPos_wash, carPos_Lifter, carPos_Oil, carPos_Engine, carFinalPos_Deliver;

	/// <summary>
	/// Starts at -1 so the first AssignNextTask call shows TaskList[0]; once the counter reaches
	/// TotalNoTask, further calls change nothing.
	/// </summary>
	int localActiveTaskNo = -1;


	public void AssignNextTask(){
		localActiveTaskNo++;
		if(localActiveTaskNo < TotalNoTask){
			DisableAllTask();
			TaskList[localActiveTaskNo].SetActive(true);
		}

	}
	public void DisableAllTask(){
		for(int i=0; i<TaskList.Length; i++){
			TaskList[i].SetActive(false);
		}
	}
}
