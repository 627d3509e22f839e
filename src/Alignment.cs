/*
 * Serializable alignments: None is 0, and the four corners are 1 to 4.
 */
using UnityEngine;
using System;

[Serializable]
public enum Alignment
{	
	None		= 0,
	LeftTop		= 1,
	RightTop	= 2,
	LeftBot		= 3,
	RightBot	= 4
}
