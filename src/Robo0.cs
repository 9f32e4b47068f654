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
			float posi_aux = transform.position.x + 2 * Time.deltaTime;
			Vector3 aux = transform.position;
			aux.x = posi_aux;
			transform.position = aux;

			if (transform.position.x >= 10)
			{
				estado = 2;
			}
		}
		if (estado == 2)
		{
			float posi_aux = transform.position.x - 2 * Time.deltaTime;
			Vector3 aux = transform.position;
			aux.x = posi_aux;
			transform.position = aux;

			if (transform.position.x <= -10)
			{
				estado = 1;
			}
		}
	}
}
