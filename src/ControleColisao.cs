/*
 * Collects coins for the object it sits on: touching a trigger object named exactly "Moedas" plays
 * the coin clip, spawns the coin particle prefab at this object's pose, adds one point and
 * destroys the coin.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ControleColisao : MonoBehaviour
{
	public int Pontos;
	public GameObject Audio;
	public AudioClip som_Moeda;
	public GameObject Particula_Moeda;
    
    public void Start ()
    {
    }
    
    public void Update ()
    {
		Audio = GameObject.Find("Audio Moeda");
    }
    
    public void OnTriggerEnter (Collider colisao)
    {
		string nomeobjeto = colisao.gameObject.name;
        if( nomeobjeto == "Moedas")
        {
			audio.clip = som_Moeda;
			audio.Play ();
			Instantiate(Particula_Moeda,transform.position, transform.rotation);
            Pontos += 1;
            Destroy (colisao.gameObject);
        }
        
    }

	public void Main () {
		
	}
}
