using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public enum Menu : int
{
	PrimeiraTela,
	MultiPlayerTela,
	Idle
}
