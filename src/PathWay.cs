/*
 * Collects this object's child transforms as path nodes and, every frame (also in edit mode),
 * draws magenta debug lines between consecutive nodes.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PathWay : MonoBehaviour
{
    public Transform[] nodes ;
    public bool isCircular;
    
    void Start() {
        Transform[] tempNodes = GetComponentsInChildren <Transform>();
        // The first entry returned is this object's own transform, so it is dropped by copying
        // from index 1 onward.
        nodes = new Transform[tempNodes.Length-1];
        for(int i =0;i < nodes.Length;i++){
            nodes[i] = tempNodes[i+1];
        }
    }

    void Update() {
        for(int i =0;i < nodes.Length-1;i++){
            // Subtracting Vector3.down raises each line endpoint one unit above its node.
            Debug.DrawLine(nodes[i].position-Vector3.down, nodes[i+1].position-Vector3.down, Color.magenta);
        }
    }
}
