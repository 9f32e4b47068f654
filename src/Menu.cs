/*
 * Enumerates three menu states, backed by int as 0, 1 and 2.
 */
using System;
using UnityEngine;

[Serializable]
public enum Menu : int
{
	PrimeiraTela,
	MultiPlayerTela,
	Idle
}
