/*
 * Declares whether a playback runs a single time or repeats continuously.
 */
using UnityEngine;

public enum eWrapMode
{
	ONCE,
	LOOP
}
