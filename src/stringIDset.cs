/*
 * Holds a string ID and an integer set ID on an object.
 */
using UnityEngine;

public class stringIDset : MonoBehaviour
{
	public string valueID;
	public int IntSetID;
}
