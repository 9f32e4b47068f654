/*
 * Draws the main menu with Unity's immediate-mode GUI. OnGUI picks one screen from the currentMenu
 * string. Each button on that screen either loads another scene, quits, or calls NavegateTo to
 * switch the string for the next frame.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MenuManager : MonoBehaviour
{
	public string initialLevel;
	string currentMenu;

	public TextMesh titleText;
	
	public GUISkin interfaceSkin;
	
	public float posX = 0.0f;
	public float posY = 0.0f;
	public float width = 0.0f;
	public float height = 0.0f;
	
	public AudioClip click;
	


	public Texture2D extraPaper;
	public Texture2D TelaMenu;    
    

	public void Start ()
	{
		currentMenu = "Menu";
		// Buttons are laid out around a point 120 pixels below screen centre. On a 600-pixel-high
		// screen posY is 420, and the four main buttons sit at Y 370, 420, 470 and 520.
		posX = Screen.width / 2;
		posY = Screen.height / 2 + 120;
		width = 100;
		height = 40;
	}
 
	public void OnGUI ()
	{
		GUI.skin = interfaceSkin;
 
		// Any value other than these four strings draws nothing.
		if(currentMenu == "Menu")
			MainMenu ();
                
        if(currentMenu == "Controls")
			Controls ();
                
        if(currentMenu == "Extra")
			Extra();
                
        if(currentMenu == "Exit")
			Exit ();

	}
	
	public void NavegateTo (string nextMenu)
	{
 		currentMenu = nextMenu;
	}
	
	public virtual void MainMenu ()
	{
		titleText.active = true;
		
		// posX-50 centres the 100-pixel-wide button; each press requests the scene load and then
		// plays the click clip on this object's audio source.
		if(GUI.Button (new Rect (posX-50, posY-50, width, height), "Jogar"))
		{		
			Application.LoadLevel("FlyToWIN");
			audio.clip = click;
			audio.PlayOneShot(click);
		}

		if(GUI.Button (new Rect (posX-50, posY,    width, height), "Tutorial"))
		{
			Application.LoadLevel("TutorialEscrito");
			audio.clip = click;
			audio.PlayOneShot(click);
		}

		if(GUI.Button (new Rect (posX-50, posY+50, width, height), "Creditos"))
		{
			Application.LoadLevel("Creditos");
			audio.clip = click;
			audio.PlayOneShot(click);
		}
		
		if(GUI.Button (new Rect (posX-50, posY+100,width, height), "Sair"))
		{
			// Sair only opens the confirmation screen; the application quits from the Yes button
			// in Exit.
			NavegateTo("Exit");
			audio.clip = click;
			audio.PlayOneShot(click);
		}
	}
	
	public virtual void Controls()
	{
		titleText.active = false;
		
		if(GUI.Button (new Rect (posX-50, posY+150,width, height), "Back"))
		{
			NavegateTo("Menu");
			audio.clip = click;
			audio.PlayOneShot(click);
		}

		// The 500 by 500 box is centred on posX, posY.
		GUI.Box (new Rect (posX - 250, posY - 250, 500, 500), "Controls");	
		
		
		GUI.Label (new Rect(posX - 225, posY - 200, 500, 500), 
				   "MOVE: W-A-S-D" + "\n\n" 
				 + "RUN: LEFT SHIFT" + "\n\n" 
				 + "JUMP: SPACE" + "\n\n" 
				 + "SHOOT: FIRE1 - MOUSE BUTTON RIGHT " + "\n\n"
				 + "USE: E" + "\n\n"
				 + "FLASH: F" + "\n\n" 
				 + "RELOAD: R" + "\n\n"
				 + "INVENTORY: I" + "\n\n");
	}

           
	public virtual void Extra ()
	{
		titleText.active = false;
		
    	if (GUI.Button(new Rect(10, 10, width, height), "Back"))
		{
			NavegateTo("Menu");
			audio.clip = click;
			audio.PlayOneShot(click);
		}

    	// The 512-pixel texture is centred on posX, posY, while the Back button stays pinned at
    	// the top-left corner.
    	GUI.DrawTexture(new Rect(posX-256, posY-256, 512, 512), extraPaper);
    }

	
	public virtual void Exit ()
	{
		titleText.active = false;
		
		GUI.Box (new Rect (posX - 250, posY - 250, 500, 500), "Continue?");
		
		if(GUI.Button (new Rect (posX-156, posY-50, width, height), "Yes"))
		{
			Application.Quit();
		}

		if(GUI.Button (new Rect (posX+20, posY-50, width, height), "No"))
		{
			NavegateTo("Menu");
			audio.clip = click;
			audio.PlayOneShot(click);
		}
	}

	public void Main () {
		new RequireComponent(typeof(AudioSource));
	}
}
