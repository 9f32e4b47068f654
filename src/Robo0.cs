/*
 * Moves the object back and forth along x between 10 and -10 at 2 units per second.
 */
using System;
using UnityEngine;

[Serializable]
public class Robo0 : MonoBehaviour
{
	public int estado = 1;

	public virtual void Update()
	{
		if (estado == 1)
		{
			Vector3 aux = transform.position;
			aux.x += 2 * Time.deltaTime;
			transform.position = aux;

			if (transform.position.x >= 10)
			{
				estado = 2;
			}
		}
		// This is not an else-if, so after a switch the object moves back in the same frame.
		if (estado == 2)
		{
			Vector3 aux = transform.position;
			aux.x -= 2 * Time.deltaTime;
			transform.position = aux;

			if (transform.position.x <= -10)
			{
				estado = 1;
			}
		}
	}
}
