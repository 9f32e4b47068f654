/*
 * Holds a player character's life, energy, movement flags and spawn position. ResetPlayer returns
 * the character to its start position after a death. Colisor answers a hit from one of four
 * directions: it stops motion on that axis, snaps the character back to its stored position and
 * takes life away. ControleMultiPlayer reads Life every frame to rank the players and to detect
 * the end of the match.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ControlePersonagem : MonoBehaviour
{
    public 
    float ForcaDirecoes = 2000;
    
    public 
    int AltMaxima = 15;
    
    public
    bool MoveDireita;
    public
    bool MoveEsqrd;
    public 
    bool MoveCima;
    public 
    bool MoveBaixo;
    
    public 
    float PosAtualX;
    public 
    float PosAtualY;
    public 
    float VelocidadeFrente;
    public 
    float ControleDeFrame;
    public 
    float Distancia;
    public 
    bool EsperarInput = true;
	
    public 
    int Life = 100;
    public 
    bool Colisao;
    public 
    object SColisor;
    
    public 
    int Energia = 100;
    
    /// <summary>
    /// Static, so one counter is shared by every character instance, and NonSerialized, so the
    /// inspector never stores it.
    /// </summary>
    [System.NonSerialized]
    public static 
    int Pontos;
    
    public 
    bool Caindo;
    public 
    bool Imortal;
    public 
    float TempoImortal;
    
    public 
    float Deslocamento = 5;
    
    public 
    char Key;
    
    public
    float ControleEnergia;
    
    public
    bool Play;
    
    public
    float posxInicial;
    public
    float posyInicial;
    
    public
    bool Morreu;
    public
    bool Resetou;
    
    // Use this for initialization
    public void Start ()
    {
        // PosAtualX and PosAtualY are the positions Colisor snaps back to after a hit.
        PosAtualX = transform.position.x;
        PosAtualY = transform.position.y;
        
        // These assignments override whatever the inspector set for force, distance and forward
        // speed.
        ForcaDirecoes = 2000;
        Distancia = 20;
        
        VelocidadeFrente = 15f;
        
        // pego a posição do objeto para retornar todos eles
        posxInicial = transform.position.x;
        posyInicial = transform.position.y;

    }
    
    public void ResetPlayer ()
    {
        // Resetando as variaveis
		Life = 100;
        Energia = 100;
        Caindo = false;
        
        // Fazendo o matrix de retorno
	    rigidbody.useGravity = false;
        // This replaces every existing constraint with a single Y freeze, so any rotation or other
        // axis locks set earlier are cleared.
        rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
        
        // Leva o Z 100 unidades para frente e volta no X e Y para a posição inicial
        var AuxiliarTransform = transform.position;
       
        // transform.position returns a Vector3 copy, so each change is made on AuxiliarTransform
        // and written back. Z is advanced from the current position, so each reset moves the
        // player a further 100 units along Z.
        AuxiliarTransform.z += 100;
        transform.position = AuxiliarTransform;
		Play = true;
		Imortal = false;
        
        AuxiliarTransform = transform.position;
        AuxiliarTransform.x = posxInicial;
        transform.position = AuxiliarTransform;
            
        AuxiliarTransform = transform.position;
        AuxiliarTransform.y = posyInicial;
        transform.position = AuxiliarTransform;
            
        EsperarInput = true;
        Resetou = true;        
    }
    
    /// <summary>
    /// Equals here is object.Equals, which compares string content, so only the exact texts "Dir",
    /// "Esq", "Cima" and "Baixo" stop motion.
    /// </summary>
    public void Colisor(System.Object TipoDeColisao)
    {
        if(Equals(TipoDeColisao, "Dir"))
        {
                // Only the axis of the hit is zeroed, X for side hits and Y for top and bottom, so
                // forward speed is kept.
                var AuxiliarTransform = transform.rigidbody.velocity;
                AuxiliarTransform.x = 0;
				transform.rigidbody.velocity = AuxiliarTransform;

                AuxiliarTransform = transform.position;
				AuxiliarTransform.x = PosAtualX;
				transform.position = AuxiliarTransform;
                
                MoveDireita = false;
                EsperarInput = true;
        }
        
        if(Equals(TipoDeColisao, "Esq"))
        {
                var AuxiliarTransform = transform.rigidbody.velocity;
                AuxiliarTransform.x = 0;
				transform.rigidbody.velocity = AuxiliarTransform;

                AuxiliarTransform = transform.position;
				AuxiliarTransform.x = PosAtualX;
				transform.position = AuxiliarTransform;

                MoveEsqrd = false;
                EsperarInput = true;
        }
        
        
        if(Equals(TipoDeColisao, "Cima"))
        {
                var AuxiliarTransform = transform.rigidbody.velocity;
                AuxiliarTransform.y = 0;
				transform.rigidbody.velocity = AuxiliarTransform;

                AuxiliarTransform = transform.position;
				AuxiliarTransform.y = PosAtualY;
				transform.position = AuxiliarTransform;

                 MoveCima = false;
                 EsperarInput = true;
        }
        
        if(Equals(TipoDeColisao, "Baixo"))
        {
                var AuxiliarTransform = transform.rigidbody.velocity;
                AuxiliarTransform.y = 0;
				transform.rigidbody.velocity = AuxiliarTransform;

                AuxiliarTransform = transform.position;
				AuxiliarTransform.y = PosAtualY;
				transform.position = AuxiliarTransform;

                MoveBaixo = false;
                EsperarInput = true;
        }
        
        // Life drops by 15 on every call, even when the type matched none of the four; starting
        // from 100, seven hits reach -5, which ControleMultiPlayer counts as dead.
        Life = Life  - 15;
        
    }

	public void Main () {
		
	}
}
