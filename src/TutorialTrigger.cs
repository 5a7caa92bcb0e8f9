/*
 * Tutorial checkpoint that reacts to the player entering it once, then destroys itself.
 */
using UnityEngine;

public class TutorialTrigger : MonoBehaviour 
{
	
	public bool isFinish;
	public int index;
	

	void OnTriggerEnter( Collider target)
	{
		if (target.tag == "Player")
		{
			// With dialogs on, the parent shows the tutorial; otherwise a finishing trigger
			// completes the mission and others pass their index on.
			if(GameManager.AA.DialogOnOff)
				transform.parent.SendMessage("ShowTutorial",SendMessageOptions.DontRequireReceiver);
			else
			{
				if(isFinish)
				{
					TutorialManager.isDialog=false;
					MissionAccomplished.assassinationAccomplished = true;
				}	
				else
					transform.parent.SendMessage("SetIndex",index,SendMessageOptions.DontRequireReceiver);
			}
			Destroy(this.gameObject);
		}
	}
}
