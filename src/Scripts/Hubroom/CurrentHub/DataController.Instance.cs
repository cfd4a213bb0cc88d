/*
 * Adds to DataController a static instance reference and a starting level number that other
 * scripts can read.
 */
using UnityEngine;

public partial class DataController : MonoBehaviour
{
    public static DataController instance;

    public int startLvl;
}
