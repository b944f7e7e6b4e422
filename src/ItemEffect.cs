/*
 * Names three item effect choices, numbered zero to two in order.
 */
using UnityEngine;

public enum ItemEffect
{
	Pulsing,
	Fade,
	None
}
