/*
 * Switches groups of scene objects on or off: Enable_Object activates every entry of Enable, and
 * Disable_Object logs the last index of Disable and then deactivates every entry.
 */
using UnityEngine;

public class EnableDisable : MonoBehaviour {
    public GameObject[] Enable;
    public GameObject[] Disable;
    public int carno = 3;
    void Start()
    {

    }
    void Update()
    {
    }
    public void Enable_Object()
    {
        for (int i = 0; i <Enable.Length; i++)
        {
            Enable[i].SetActive(true);
        }
    }
    public void Disable_Object()
    {
        Debug.Log(Disable.Length-1);
        for (int i = 0; i <= Disable.Length-1; i++)
        {
            Disable[i].SetActive(false);
        }
    }

    void active()
	{
	    
	}
	
}
