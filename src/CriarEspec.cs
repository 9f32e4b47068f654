/*
 * Scatters power-ups ahead of the object it sits on. On its first Update it rolls separately for
 * an immortality item, an energy item and an extra-energy item, and picks a random lane and height
 * for each. It then converts those to world coordinates and keeps references for DestruirObjeto.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CriarEspec : MonoBehaviour
{
	public int Zrandom;
	public int Xrandom;
	public int Yrandom;
	
	public GameObject PrefabEnergia;
	public GameObject PrefabImortal;
	public GameObject PrefabEnergiaExtra;
	
	public GameObject AuxEnergia;
	public GameObject AuxImortal;
	public GameObject AuxEnergiaExtra;

	public float posInicial;
	public bool Primeira = true;

    public void Awake ()
    {
    }
    
	public void Start ()
	{
        
	}
    
    
	public void Update ()
	{
        if(Primeira == true)
        {
            // Random.Range with int arguments excludes the maximum, so this yields 1, 2 or 3: one
            // chance in three for immortality and for energy, and two in three for extra energy.
            var Ramdom = UnityEngine.Random.Range(1,4);
            if(Ramdom == 1)
            {
                Sortear();
                ConverterPosicao();
                AuxImortal = (GameObject)Instantiate(PrefabImortal,new Vector3(Xrandom,Yrandom,Zrandom), new Quaternion(0,0,0,0));
            }
            
            Ramdom = UnityEngine.Random.Range(1,4);
            if(Ramdom == 1)
            {
                Sortear();
                ConverterPosicao();
                AuxEnergia = (GameObject)Instantiate(PrefabEnergia,new Vector3(Xrandom,Yrandom,Zrandom), new Quaternion(0,0,0,0));
            }
            
            Ramdom = UnityEngine.Random.Range(1,4);
            if(Ramdom == 1 || Ramdom == 2)
            {
                Sortear();
                ConverterPosicao();
                AuxEnergiaExtra = (GameObject)Instantiate(PrefabEnergiaExtra,new Vector3(Xrandom,Yrandom,Zrandom), new Quaternion(0,0,0,0));
            }
            
    		Primeira = false;
        }
        
    }
    
    public virtual void ConverterPosicao ()
    {
		
		
        string player = null;
	   
		// The side is decided by the spawner's exact X: -100 selects Player1, and any other value
		// falls into the Player2 branches.
		if (transform.position.x == -100)
			player = "Player1";
		
		if (transform.position.x == 200)
			player = "Player2";
		
        // Lanes -1, 0 and 1 become offsets of -5, 0 and +5 around the side's centre. For example,
        // a spawner at X 200 with lane 1 gives 205, and height -1 gives Y 15.
        if (Xrandom == -1)
		{
			if (player == "Player1")
			{
				Debug.Log("Entrou aqui no p1");
				Xrandom = -105;
			}
            else
                Xrandom = 195;
		}
        else if (Xrandom == 0)
		{
			if (player == "Player1")
			{
				Debug.Log("Entrou aqui no p1");
				Xrandom = -100;
			}
            else
                Xrandom = 200;
		}
        else if (Xrandom == 1)
		{
			if (player == "Player1")
			{
				Debug.Log("Entrou aqui no p1");
				Xrandom = -95;
			}
            else
                Xrandom = 205;
			
		}       
        
        if (Yrandom == -1)
          Yrandom = 15;
        else if (Yrandom == 0)
          Yrandom = 10;
        else if (Yrandom == 1)
          Yrandom = 5;
    }
    
    public virtual void Sortear ()
    {
       // Sortear must run before ConverterPosicao, because ConverterPosicao overwrites Xrandom and
       // Yrandom in place. Z falls 5 to 50 units ahead and is truncated to an int.
       Zrandom = (int)UnityEngine.Random.Range(transform.position.z + 5, transform.position.z+50);
       
       Xrandom = UnityEngine.Random.Range(-1,2);
       Yrandom = UnityEngine.Random.Range(-1,2);    
        
    }
	
	public virtual void DestruirObjeto ()
	{
        
		if(AuxEnergia != null)
			Destroy(AuxEnergia);
        
		if(AuxImortal != null)
			Destroy(AuxImortal);
        
        if(AuxEnergiaExtra != null)
			Destroy(AuxEnergiaExtra);
	}

	public void Main () {
		
	}
}
