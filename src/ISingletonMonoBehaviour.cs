/*
 * Lets a MonoBehaviour report whether it is the singleton object.
 */
using UnityEngine;

internal interface ISingletonMonoBehaviour
{
    bool isSingletonObject { get; }
}
