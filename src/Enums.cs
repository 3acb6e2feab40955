/*
 * Declares the enumerations shared across the game: game state and mode, objective type, enemy
 * kind, view transitions, level step progress and easing curves.
 */
using UnityEngine;

public enum eGameState
{
	MENU,
	PLAYING,
	WIN,
	GAMEOVER,
	INTRO
}

public enum eGameMode
{
	CAMPAIGN,
	SINGLEMISSION,
	INFINITE
}

public enum eObjectiveMode
{
	OBJECTIVE,
	SURVIVOR
}

public enum eEnemyType
{
	AIRCRAFT,
	BOAT,
	FIXED
}

public enum eViewEffect
{
	FADE,
	SLIDE
}

public enum eViewState 
{
    VISIBLE,
    HIDDEN,
    FADEIN,
    FADEOUT
}

/// <summary>
/// A step moves from NEW to CREATED and then to DESTROYED or ENDED.
/// </summary>
public enum eLevelStepState
{	
	NEW,
	CREATED,
	DESTROYED,
	ENDED
}

public enum EasingType
{
    Step,
    Linear,
    Sine,
    Quadratic,
    Cubic,
    Quartic,
    Quintic
}
