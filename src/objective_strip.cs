/*
 * Fills the objective banner when gameplay starts. It hides the ad banner, logs the gameplay
 * screen, then writes the objective for the current level number into the UI text.
 */
using UnityEngine;

public class objective_strip : MonoBehaviour {
    public UnityEngine.UI.Text objectiveText;
	/// <summary>
	/// This copy is taken when the component is created; the switch below reads GameManager's value
	/// again instead.
	/// </summary>
	int level = GameManager.instance.LevelNumber;
    void Start()
    {
    	MoPubAds.hideBanner();
    	GoogleAnalyticsV4.getInstance().LogScreen("In GamePlay");
        ObjectiveTextUpdateAccordingToLevel();
    }

    void Update()
    {

    }

    /// <summary>
    /// Levels 1 to 10 each have fixed text, and several levels share the same wording. Any other
    /// number falls to default and leaves the text unchanged.
    /// </summary>
    public void ObjectiveTextUpdateAccordingToLevel()
    {
        switch (GameManager.instance.LevelNumber)
        {
            case 1:
                objectiveText.text = "Drive the taxi to the destination\nspot within the limited time.";
                break;
            case 2:
                objectiveText.text = "Drive to the airport and\n pick passengers from there ";
                break;
            case 3:
                objectiveText.text = "Drive to the fuel station \n& refuel the car. ";
                break;
            case 4:
                objectiveText.text = "Drive to the airport, pick passengers ";
                break;
            case 5:
                objectiveText.text = "Drive to the airport,\npick passengers from there";
                break;
            case 6:
                objectiveText.text = "Drive to the airport and\n pick passengers from there";
                break;
            case 7:
                objectiveText.text = "Drive to the fuel station \n& refuel the car";
                break;
            case 8:
                objectiveText.text = "Drive to the airport and\n pick passengers from there";
                break;
            case 9:
                objectiveText.text = "Drive to the airport and\n pick passengers from there";
                break;
            case 10:
                objectiveText.text = "Drive to the city and\n pick passengers from there";
                break;




            default:
                break;
        }
    }

}
