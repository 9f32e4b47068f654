/*
 * Drives a physics-based player: Update only latches mouse and key presses into flags, and
 * FixedUpdate uses them to throw or spawn spheres and toggle the lantern, then clears them and
 * applies movement force and mouse yaw. Collision and trigger callbacks react by exact object
 * name: they pick up "Bola", score "Bonus", knock back on "Bomba", recolor the sun in "Sala" and
 * teleport at the portals. Pickup runs through carregando and carregando_obj, set on collision and
 * read each physics step.
 */
using System;
using UnityEngine;

[Serializable]
public class MoveFsica : MonoBehaviour
{
	public int pontos;
	public Vector3 forca;
	public float forca_basica = 50.0f;
	public float forca_rotacao = 90.0f;
	public float velocidade_atual;
	public Light sol;
	public Light lanterna;
	public Color cor_verde;
	public bool desligando = false;
	public Material mat_novo;
	public GameObject Obj_prefab;
	public GameObject obj_posaux;
	public bool carregando = false;
	public GameObject carregando_obj;
	public bool clique_esquerdo = false;
	public bool clique_direito = false;
	public bool tecla_lanterna = false;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// OR-latching keeps a press seen in any frame until the next FixedUpdate, which need not
		// run every frame; FixedUpdate clears the flags.
		clique_esquerdo = clique_esquerdo || Input.GetMouseButtonDown(0);
		clique_direito = clique_direito || Input.GetMouseButtonDown(1);
		tecla_lanterna = tecla_lanterna || Input.GetKeyDown("l");
	}

	public virtual void FixedUpdate()
	{
		if (carregando)
		{
			if (carregando_obj)
			{
				// Pins the carried ball to obj_posaux each physics step and zeroes its velocities
				// so gravity does not build up speed while it is carried.
				carregando_obj.transform.position = obj_posaux.transform.position;
				carregando_obj.transform.rotation = transform.rotation;
				carregando_obj.rigidbody.velocity = Vector3.zero;
				carregando_obj.rigidbody.angularVelocity = Vector3.zero;
				if (clique_esquerdo)
				{
					carregando = false;
					// Throws in the ball's local space, 400 up and 500 forward; the same click
					// also spawns a new ball below.
					carregando_obj.rigidbody.AddRelativeForce(new Vector3(0, 400, 500));
				}
			}
			else
			{
				// A destroyed carried object tests false, so carrying ends.
				carregando = false;
			}
		}
		GameObject obj_aux = null;
		if (clique_esquerdo)
		{
			obj_aux = (GameObject)Instantiate(Obj_prefab, obj_posaux.transform.position, transform.rotation);
			// The name "Bola" is what lets OnCollisionEnter pick this ball up later.
			obj_aux.name = "Bola";
			obj_aux.rigidbody.AddRelativeForce(new Vector3(0, 400, 500));
		}
		if (clique_direito)
		{
			obj_aux = GameObject.CreatePrimitive(PrimitiveType.Sphere);
			obj_aux.transform.position = transform.position;
			obj_aux.transform.rotation = transform.rotation;
			obj_aux.name = "Novo";
			Vector3 aux = obj_aux.transform.position;
			aux.y += 2;
			obj_aux.transform.position = aux;
			obj_aux.renderer.material = mat_novo;
			// CreatePrimitive adds no Rigidbody, so one must be added before the force call.
			obj_aux.AddComponent(typeof(Rigidbody));
			obj_aux.rigidbody.AddRelativeForce(new Vector3(0, 400, 500));
		}
		if (tecla_lanterna)
		{
			if (lanterna.enabled)
			{
				lanterna.enabled = false;
			}
			else
			{
				lanterna.enabled = true;
			}
		}
		clique_esquerdo = false;
		clique_direito = false;
		tecla_lanterna = false;
		velocidade_atual = rigidbody.velocity.magnitude;
		// Axis input in -1..1 times forca_basica gives up to 50 per axis, applied in local space;
		// forca.y is never set here.
		forca.x = Input.GetAxis("Horizontal") * forca_basica;
		forca.z = Input.GetAxis("Vertical") * forca_basica;
		Vector3 aux_rotacao = transform.eulerAngles;
		// Inside FixedUpdate, Time.deltaTime is the fixed step, so with 0.02 s and full mouse
		// input the yaw turns 1.8 degrees.
		aux_rotacao.y += Input.GetAxis("Mouse X") * forca_rotacao * Time.deltaTime;
		transform.eulerAngles = aux_rotacao;
		rigidbody.AddRelativeForce(forca);
	}

	public virtual void OnCollisionEnter(Collision colisao)
	{
		string nome = colisao.gameObject.name;
		Debug.Log("Bateu: " + nome);
		if (nome == "Bola")
		{
			carregando = true;
			carregando_obj = colisao.gameObject;
		}
		if (nome == "Bonus")
		{
			pontos += 10;
			Destroy(colisao.gameObject);
		}
		if (nome == "Bomba")
		{
			rigidbody.AddRelativeForce(new Vector3(0, 500, -400));
			Destroy(colisao.gameObject);
		}
	}

	public virtual void OnCollisionStay(Collision colisao)
	{
		string nome = colisao.gameObject.name;
	}

	public virtual void OnCollisionExit(Collision colisao)
	{
		string nome = colisao.gameObject.name;
		Debug.Log("Saiu de colisao:" + nome);
	}

	public virtual void OnTriggerEnter(Collider colisao)
	{
		string nome = colisao.gameObject.name;
		Debug.Log("Entrou em Trigger: " + nome);
		if (nome == "Sala")
		{
			sol.color = cor_verde;
			sol.intensity = 2;
		}
		if (nome == "Portal")
		{
			transform.position = new Vector3(-24, 3, 36);
			transform.eulerAngles = new Vector3(0, 90, 0);
			// Zeroing velocities stops the player's momentum from carrying through the teleport.
			rigidbody.velocity = new Vector3(0, 0, 0);
			rigidbody.angularVelocity = new Vector3(0, 0, 0);
		}
		if (nome == "Portal2")
		{
			transform.position = new Vector3(24, 3, -38);
			transform.eulerAngles = new Vector3(0, 270, 0);
			rigidbody.velocity = new Vector3(0, 0, 0);
			rigidbody.angularVelocity = new Vector3(0, 0, 0);
		}
	}

	public virtual void OnTriggerStay(Collider colisao)
	{
		string nome = colisao.gameObject.name;
		Debug.Log("ESTOU em Trigger: " + nome);
		if (nome == "Sala")
		{
			// Lifts by 50 each physics step only while upward speed is below 5.
			if (!(rigidbody.velocity.y >= 5))
			rigidbody.AddForce(new Vector3(0, 50, 0));
		}
	}
	public virtual void OnTriggerExit(Collider colisao)
	{
		string nome = colisao.gameObject.name;
		Debug.Log("SAIU do Trigger: " + nome);
		if (nome == "Sala")
		{
			sol.enabled = true;
			sol.intensity = 0.5f;
			sol.color = Color.white;
		}
	}
}
