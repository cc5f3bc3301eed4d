/*
 * A UnityEvent whose listeners receive a GameObject.
 */
using UnityEngine;
using UnityEngine.Events;

public class MyEvent : UnityEvent<GameObject> { }
