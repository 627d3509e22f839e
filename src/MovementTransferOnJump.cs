using System;
using UnityEngine;

//This enum decide how the player keep moving while jumping.
[Serializable]
public enum MovementTransferOnJump{
	//No transfer speed of moving object.
	None = 0,
	
	//Initial speed of moving object transfers to player while player starts jumping.
	InitTransfer = 1,
	
	//Speed of moving object transfers to player while player is jumping.	
	PermaTransfer = 2,
	
	//Cannot move until next jump.
	PermaLocked = 3,
}
