/*
 * Declares callback signatures for end and destruction notifications; one passes a destroyed flag.
 */
using UnityEngine;

public delegate void OnEndCallback();
public delegate void OnEnemyEnded(bool Destroyed);
public delegate void OnDestroyed();
