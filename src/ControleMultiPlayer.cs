/*
 * Runs the two-player split-screen match. Start finds both players and cameras by tag and caches
 * their coin and character components. Update copies each player's coins and life every frame and
 * ranks them. OnGUI draws the ranking HUD and, once both lives reach zero, the winner screen with
 * a button back to the menu. Wherever a total is shown, the Final score fields are added to the
 * current coins.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ControleMultiPlayer : MonoBehaviour
{
    
    public int PontosJ1Atual;
    public int PontosJ2Atual;
    
    public int PontosJ1Final;
    public int PontosJ2Final;
    
    public int LifeJ1;
    public int LifeJ2;
    
    public bool PegouImortalJ1;
    public bool PegouImortalJ2;
    
    public GameObject J1;
    public GameObject J2;
    
    
    public string Nome1Lugar;
    public int Pontos1Lugar;
    public int Life1lugar;
    
    public string Nome2Lugar;
    public int Pontos2Lugar;
    public int Life2lugar;
    
    public int ControlePartida;
    public int NumeroDePartidas;

    public GameObject CameraP1;
    public GameObject CameraP2;	
    
    public ControleColisao ControleP1Moedas;
    public ControleColisao ControleP2Moedas;

	public ControlePersonagem ControlePersonagem1;
	public ControlePersonagem ControlePersonagem2;
	
	public string Frase01;
	public string Frase02;
    
    public Texture2D Primeiro;
    public Texture2D Segundo;
    public Texture2D DesenhaP1;
    public Texture2D DesenhaP2;
    
    public Texture2D ImagemEntrePartidas;
    public Texture2D J1Frente;
    public Texture2D J2Frente;
    
    public Texture2D J1Ganhou;
    public Texture2D J2Ganhou;
    
	public int PImortal;
	public int PMorreu;
	
	public bool Play;
	public int NumeroDePartida;
	public GameObject[] MapasEobjetos;
    public GUISkin interfaceSkin;
	public AudioClip click;
    
    public void Start ()
    {
        // Both players and both cameras must carry these tags in the scene; a missing tag leaves
        // the field null and the lines below then fail.
        J1 = GameObject.FindGameObjectWithTag("Player1");
        J2 = GameObject.FindWithTag("Player2");
        
        CameraP1 = GameObject.FindWithTag("CameraP1");
        CameraP2 = GameObject.FindWithTag("CameraP2");
        
        J2.active = true;
        // Viewport rects are normalized: player one gets the left half (0 to 0.5), and player two
        // starts at 0.501, leaving a thin strip between the views.
        CameraP1.camera.rect = new Rect(0f, 0, .5f, 1);
        CameraP2.camera.rect = new Rect(0.501f , 0, .5f, 1);
        
        // Each player object needs both a ControleColisao and a ControlePersonagem, since Update
        // reads their Pontos and Life every frame.
        ControleP1Moedas = (ControleColisao)J1.GetComponent(typeof(ControleColisao));
        ControleP2Moedas = (ControleColisao)J2.GetComponent(typeof(ControleColisao));
        ControlePersonagem1 = (ControlePersonagem)J1.GetComponent(typeof(ControlePersonagem));
        ControlePersonagem2 = (ControlePersonagem)J2.GetComponent(typeof(ControlePersonagem));
    }
    
    public void Update ()
    {
        PontosJ1Atual = ControleP1Moedas.Pontos;
        PontosJ2Atual = ControleP2Moedas.Pontos;
		
		LifeJ1 = ControlePersonagem1.Life;
		LifeJ2 = ControlePersonagem2.Life;
        
        // Heuristica dos Jogadores
        if(PontosJ1Atual >= PontosJ2Atual)
        {
            // A tie keeps Player1 first because of the >= test, and the later block runs only when
            // Player2 is strictly ahead, so exactly one ordering is written each frame. Example: 3
            // coins to 3 keeps Player1 first, while 3 to 4 swaps them.
            Nome1Lugar = "Player1";
            Pontos1Lugar = PontosJ1Atual;
            
            Nome2Lugar = "Player2";
            Pontos2Lugar = PontosJ2Atual;


            // DesenhaP1 is drawn bottom-left and DesenhaP2 bottom-right, so each corner shows the
            // place medal of the player on that side.
            DesenhaP1 = Primeiro;
            DesenhaP2 = Segundo;
        }
        
        if (PontosJ2Atual > PontosJ1Atual)
        {
            Nome1Lugar = "Player2";
            Pontos1Lugar = PontosJ2Atual;
           
            Nome2Lugar = "Player1";
            Pontos2Lugar = PontosJ1Atual;

            DesenhaP1 = Segundo;
            DesenhaP2 = Primeiro;
        }
               
        
    }
    
    public void OnGUI ()
    {
        GUI.skin = interfaceSkin;

        int X;
        int Y;
        int W;
        int H;
        // The HUD is drawn only while Play is set: a 200 by 150 box centred at the top, e.g. X 300
        // on an 800-pixel-wide screen, with labels at X 330 stepping down 20 pixels from Y 10.
        if(Play == true)
        {
            X = Screen.width /2 - 100;
            Y = 0;
            W = 200;
            H = 150;

            GUI.Box(new Rect(X,Y,W,H), string.Empty);
            
            X = X + 30;
            Y = Y + 10;
            W = 150;
            H = 30;
            GUI.Label(new Rect(X,Y,W,H), "Atual:");
            
            Y = Y + 20;
            W = 150;
            H = 30;
            GUI.Label(new Rect(X,Y,W,H), "1º - "+ Nome1Lugar +" | "+ Pontos1Lugar +" Moedas ");
		
            Y = Y + 20;         
            GUI.Label(new Rect(X,Y,W,H), "2º - "+ Nome2Lugar +" | "+ Pontos2Lugar +" Moedas");
            
            Y = Y + 20; 
            GUI.Label(new Rect(X,Y,W,H), "Total:");
            
            Y = Y + 20; 
            W = 150;
            H = 30;
            // Each total adds the current coins to the accumulated Final score for that player.
            GUI.Label(new Rect(X,Y,W,H), "Player1: " + (PontosJ1Atual + PontosJ1Final));
            
            Y = Y + 20; 
            GUI.Label(new Rect(X,Y,W,H), "Player2: " + (PontosJ2Atual + PontosJ2Final));

            Y = Screen.height - 100;
            X = 10;
            W = 60;
            H = 80;
            GUI.DrawTexture(new Rect(X,Y,W,H), DesenhaP1);
            
            X = Screen.width - 80; 
            W = 60;
            H = 80;        
            GUI.DrawTexture(new Rect(X,Y,W,H), DesenhaP2);
           
        }        
            
        // The match ends only when both lives are zero or below. The full-screen winner image is
        // chosen by total score, and on a tie neither image is drawn.
        if(LifeJ1 <= 0 && LifeJ2 <= 0)
        {
            X = 0;
            Y = 0;
            W = Screen.width;
            H = Screen.height;  
            if ((PontosJ1Final + PontosJ1Atual) > (PontosJ2Final + PontosJ2Atual))
                GUI.DrawTexture(new Rect(X,Y,W,H), J1Ganhou);
            else if((PontosJ2Final + PontosJ2Atual) > (PontosJ1Final + PontosJ1Atual))
                GUI.DrawTexture(new Rect(X,Y,W,H), J2Ganhou);
            
            // The button is centred horizontally at 80 percent of screen height, e.g. Y 480 on a
            // 600-pixel-high screen.
            X = Screen.width/2 - 75; 
            Y = (int)(Screen.height/1.25f); 
            W = 150; 
            H = 40;
            if(GUI.Button (new Rect (X,Y,W,H), "Voltar Menu"))
            {
                Application.LoadLevel("Menu");
				audio.clip = click;
				audio.PlayOneShot(click);
            }            
	    }
    
    }

	public void Main () {
		
	}
}
