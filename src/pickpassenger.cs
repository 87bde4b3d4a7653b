/*
 * Drives a passenger or thief character. At start it enables waypoint following and a walk or
 * sprint animation unless sim is set. When an object tagged Driver hits it, it activates the next
 * object, shows objective text, and may finish the level.
 */
using UnityEngine;

public class pickpassenger : MonoBehaviour 
{
	public bool thief = false; 
	
	public bool lastobjective = false; 
	
	public GameObject next = null;
	
	public bool sim = false;
	
	public UnityEngine.UI.Text UItext;
	
	public GameObject objectivebar;
	public string uistring = string.Empty;
	public string returnChar = string.Empty;
	
	void Start () 
	{
		pick_passenger();	
	}
	
	void Update () 
	{
	}
	
	void pick_passenger()
	{
		
		if(sim == false)
		{
			 GetComponent<Way_Points>().enabled = true;
			  // A thief then switches to the sprint clip.
			  gameObject.GetComponent<Animation>().Play("Move_Walk225");
			   if(thief == true)
			   {
			   	 gameObject.GetComponent<Animation>().Play("Move_Sprint450");
			   }
		}
		print("worked"); 
		
	} 
	
	
	void OnCollisionEnter(Collision other)
    {
    if (other.gameObject.tag == "Driver")
	{
		if(next != null)
		{
			next.SetActive(true);
		}
		
		
		
		if(objectivebar != null && UItext != null)
			{
			// returnChar marks line breaks in the inspector string; left empty, the text stays as written.
			UItext.text = returnChar == string.Empty ? uistring : uistring.Replace(returnChar, "\n");
			
			objectivebar.SetActive(true);
			objectivebar.GetComponent<destroyAfter>().destroyTime = 10;
			}
			
			if (thief == true)
			{ 
				
				if (lastobjective == true)
				{
					//GETTING OUT OF THE LEVEL
					Debug.Log("LevelManager--> Completed"); 
					
					PlayerPrefs.SetString("levelState", "completed");
					
					// The unlock count rises only when the current level is the highest unlocked:
					// level 3 with 3 unlocked saves 4, while level 2 with 3 unlocked leaves it at
					// 3.
					if(GameManager.instance.LevelNumber==GameConstants.levelUnlockedNo)
					{
						GameConstants.levelUnlockedNo = GameConstants.levelUnlockedNo + 1;
						PlayerPrefs.SetInt("levelUnlockedNo",GameConstants.levelUnlockedNo);  
						PlayerPrefs.Save(); 
					}
						
					Application.LoadLevel(4); 
				}
				
				// A thief stops following its path once it is hit.
				GetComponent<Way_Points>().enabled = false;
			}
			
			
			
			 // Sim passengers are deactivated on contact.
			 if (sim == true)
			 {
			 	 this.gameObject.SetActive(false);
			 }  
	}
	
	} 
}
