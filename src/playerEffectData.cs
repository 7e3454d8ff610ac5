/*
 * Holds a Redfilter transform reference in a field for other components to read.
 */
using UnityEngine;

public class playerEffectData : MonoBehaviour
{

    public Transform Redfilter;
}
