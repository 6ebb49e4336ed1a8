/*
 * Holds a static integer, arInfoNumber, starting at zero and readable without an instance.
 */
using UnityEngine;

public class global : MonoBehaviour {

    public static int arInfoNumber = 0;

}
