/*
 * Static defaults for the level count and how many levels start unlocked.
 */
using UnityEngine;

public class GameConfigurations 
{
	public static int TotalLevels = 10;
	public static int UnlockedLevelsAtStart = 1;

}
