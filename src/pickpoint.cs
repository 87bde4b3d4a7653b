/*
 * Marks an objective point that the player's car drives into. On entry it shows objective text,
 * activates the next point, may complete the level, then reconfigures the listed taxi cars,
 * passenger scripts and object sets. Start can show the text early when textstart is set, and
 * Update keeps the scene's direction arrow aimed at this point.
 */
using UnityEngine;

public class pickpoint : MonoBehaviour 
{
    public GameObject next = null;
	
	public GameObject[] enableobject;
	public GameObject[] passenger;
	public GameObject[] taxicars;
	public GameObject[] controls;
	public bool control = true;
	public bool carstatus = false;
	public GameObject[] disableobject;
	public bool disablecar = true;
	public GameObject objectivebar;
	
	public bool enablecar = false;
	
	public bool lastobjective = false;
	
	public bool Ispassenger = false;
	public bool IspassengerDrop = false;
	
	public UnityEngine.UI.Text UItext;
	public string uistring = string.Empty;
	public string returnChar = string.Empty;
	
	public GameObject arrow;
	
	public bool textstart;
	
	public activatevechle Vechiles;
	
	void Start () 
	{
		// Requires a scene object named VehicleManager with an activatevechle component; without
		// it, Start throws.
		Vechiles = GameObject.Find("VehicleManager").GetComponent<activatevechle>();
		
		 if(textstart == true)
				 {
					 
					 
					 if(objectivebar != null && UItext != null)
						{
						UItext.text = returnChar == string.Empty ? uistring : uistring.Replace(returnChar, "\n");
						
						objectivebar.GetComponent<destroyAfter>().destroyTime = 10;
						
						objectivebar.SetActive(true);
						}	
				 }
		
		
	}
	
	void Update () 
	{
		// The arrow is looked up by name every frame and must exist, or Update throws.
		arrow = GameObject.Find("arrowD");
		arrow.GetComponent<Arrow>().target = gameObject.transform;
	}
	
	
	
	void OnTriggerEnter(Collider other)
    {
    if (other.gameObject.tag == "PlayerCar")
	{
			
			 if(objectivebar != null && UItext != null)
			{
			UItext.text = returnChar == string.Empty ? uistring : uistring.Replace(returnChar, "\n");
			
			objectivebar.GetComponent<destroyAfter>().destroyTime = 10;
			
			objectivebar.SetActive(true);
			}
			
			
			if(next != null)
			{
			next.SetActive(true);
		    }
			
			if (lastobjective == true)
				{
					//GETTING OUT OF THE LEVEL
					Debug.Log("LevelManager--> Completed"); 
					
					PlayerPrefs.SetString("levelState", "completed");
					
					if(GameManager.instance.LevelNumber==GameConstants.levelUnlockedNo)
					{
						GameConstants.levelUnlockedNo = GameConstants.levelUnlockedNo + 1;
						PlayerPrefs.SetInt("levelUnlockedNo",GameConstants.levelUnlockedNo);  
						PlayerPrefs.Save(); 
					}
						
					Application.LoadLevel(4); 
				} 
			
			// With its BoxCollider off, this point gets no further trigger entries through that
			// collider.
			gameObject.GetComponent<BoxCollider>().enabled=false;
			Vechiles.active_control(control);
			for(int a=0;a<taxicars.Length; a++)
			{
				  // When carstatus is true, each car is woken with physics, control and audio on.
				  // When false, it is frozen kinematic with control and audio off. Speed is zeroed
				  // either way.
				  taxicars[a].GetComponent<Rigidbody>().isKinematic = !carstatus;
				  taxicars[a].GetComponent<VehicleControl>().active = carstatus;
				  taxicars[a].GetComponent<VehicleControl>().speed = 0;
				  taxicars[a].GetComponent<VehicleControl>().enabled = carstatus;
				  taxicars[a].GetComponent<AudioSource>().enabled = carstatus;
			}
			
			if (Ispassenger == true)
			{
				for(int a=0;a<passenger.Length; a++)
				{
					passenger[a].GetComponent<pickpassenger>().enabled = true;
				}
			} 
			
			// If both passenger flags are set, this later loop wins and the scripts end up
			// disabled.
			if (IspassengerDrop == true)
			{
				for(int a=0;a<passenger.Length; a++)
				{
					passenger[a].GetComponent<pickpassenger>().enabled = false;
				}
			} 
			
			for(int a=0;a<enableobject.Length; a++)
			{
				  enableobject[a].SetActive (true);
			}   
			
			// Disabling runs after enabling, so an object in both lists ends inactive.
			for(int a=0;a<disableobject.Length; a++)
			{
				  disableobject[a].SetActive (false);
			}  
		
		}
	}
}
