/*
 * Shows uistring in a UI text, replacing returnChar with line breaks, refreshed every frame.
 */
using UnityEngine;

public class setstring : MonoBehaviour {
    public UnityEngine.UI.Text UItext;
	public string uistring = string.Empty;
	public string returnChar = string.Empty;
	void Start () {
	UItext.text = uistring;
	}
	
	void Update () {
	UItext.text = returnChar == string.Empty ? uistring : uistring.Replace(returnChar, "\n");
	}
}
