/*
 * Gives its GameObject one public integer id, editable in the Inspector.
 */
using UnityEngine;

public class IDs : MonoBehaviour {

    public int id;

}
