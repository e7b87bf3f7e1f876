/*
 * Two static strings hold values shared across scenes; nothing here sets them.
 */
using UnityEngine;

public class GlobalVar : MonoBehaviour
{
    public static string gameType;
    public static string camMode;

	void Start () {
	
	}

	void Update () {
	
	}
}
