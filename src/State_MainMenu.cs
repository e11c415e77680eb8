/*
 * Builds the main menu screen: a title label, five catalog-labelled buttons, a background, a faint
 * logo, and three social icons at the bottom left that open URLs from GameOptions. Every button
 * leads to goToState, which fades to black, destroys the menu and icon components and then
 * switches to the named state. The exiting flag lets only one transition start until destroyGUI
 * clears it. Escape quits the application.
 */
using UnityEngine;
using System.Collections.Generic;

public class State_MainMenu : State
{
	private SimpleGameMenu mainMenu;
	private GameObject demoBlueprint;
	private GameObject demo;
	private EvilGuiImage sfondo;
	private EvilGuiImage logobw;
	private EvilGuiLabel btnMenuImage;
	/// <summary>
	/// Set by goToState and cleared in destroyGUI, so it blocks input from the first tap until the
	/// state is left.
	/// </summary>
	private bool exiting = false;
	
	public State_MainMenu()
	{
	}
	
	public override void update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Quits at once, with no fade and no teardown of the GUI.
			Application.Quit();
		}
	}
	
	public override void resetState()
	{
		
	}
	
	public override void onStateEnter()
	{
		EvilLogger.log("Entering 'State_MainMenu' State");
		createGUI();	
		
		// Fades in over 1 s, twice as long as the 0.5 s fade-out in goToState.
		EvilCameraManager.Self.FadeIn(1,EasingType.Linear);
	}
	
	public override void onStateExit()
	{
		destroyGUI();
	}
	
	public override void onStateAdded()
	{
	}
	
	public void createGUI()
	{
		CatalogManager CM = CatalogManager.Self;
		
		btnMenuImage = EvilGuiLabel.create("MainMenuIcons.MENU",CM["MENU_MAIN"],0.025f,0.025f,null,EvilGuiComponent.Align.Top,EvilGuiComponent.Align.Left) ;
		btnMenuImage.setSkin("Slide_LabelMenu");
		btnMenuImage.setAlignment(EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
		btnMenuImage.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		btnMenuImage.x = 0.025f;
		btnMenuImage.y = 0.025f;
		btnMenuImage.setFontSize(0.035f);
		btnMenuImage.refresh();
		btnMenuImage.recalcSizeAndPos();

		// Here we prepare the buttons
		Color col = new Color32(255, 255, 255, 255);
		// The list order is the order in which the buttons are handed to SimpleGameMenu.
		List<GameMenuButton> buttons1 = new List<GameMenuButton>();
		buttons1.Add(new GameMenuButton(CM["MENU_GUIDELINES1"], guidelines1_CB, col));
		buttons1.Add(new GameMenuButton(CM["MENU_TUTOR"], tutor_CB, col));
		buttons1.Add(new GameMenuButton(CM["MENU_ABOUT"], about_CB, col));
		buttons1.Add(new GameMenuButton(CM["MENU_DISCLAIMER"], disclaimer_CB, col));
		buttons1.Add(new GameMenuButton(CM["MENU_VIVA"], viva_CB, col));


		mainMenu = new SimpleGameMenu("MainMenu", buttons1);
		mainMenu.draw();


		//MainMenuSfondo
		
		Texture t = ResourceManager.loadTexture("textures/sfondo_menu");
		
		// Sized in pixels to the whole screen, with zorder lowered by 10 so it sits behind the
		// other components.
		sfondo = EvilGuiImage.create("MainMenu.Sfondo",t,0,0, Screen.width, Screen.height, null,EvilGuiComponent.Align.Middle,EvilGuiComponent.Align.Middle);
		sfondo.zorder -= 10;
		sfondo.recalcSizeAndPos();
		sfondo.Update();
		
		
		//SfondoLogo
		
		Texture t1 = ResourceManager.loadTexture("textures/viva_icon_bw");
		
		logobw = EvilGuiImage.create("MainMenuIcons.SfondoLogo",t1,0, 0, Screen.width * 1.8f, Screen.width * 1.8f, null,EvilGuiComponent.Align.Middle,EvilGuiComponent.Align.Middle);
		logobw.zorder = 1;
		logobw.setAlpha(0.2f);
		logobw.recalcSizeAndPos();
		logobw.Update();

		//Social Pannel
		int sizey = Screen.height/8;
		int sizex = Screen.height/8;

		int padd = sizex / 8;

		// The `as Texture` cast yields null if the loaded asset is not a Texture.
		EvilGuiImage ebtn1 = EvilGuiImage.create("MainMenuIcons.Facebook" , Resources.Load("textures/icons/facebook") as Texture, padd, padd, sizex - padd , sizey - padd, null,EvilGuiComponent.Align.Bottom,EvilGuiComponent.Align.Left);
		ebtn1.registerDelegate("onMouseUp",hFacebook);
		ebtn1.zorder = 10;

		EvilGuiImage ebtn2 = EvilGuiImage.create("MainMenuIcons.Twitter" , Resources.Load("textures/icons/twitter") as Texture, padd*2 + (sizex-padd), padd, sizex - padd , sizey - padd, null,EvilGuiComponent.Align.Bottom,EvilGuiComponent.Align.Left);
		ebtn2.registerDelegate("onMouseUp",hTwitter);
		ebtn2.zorder = 10;

		EvilGuiImage ebtn3 = EvilGuiImage.create("MainMenuIcons.Youtube" , Resources.Load("textures/icons/youtube") as Texture, padd*2 + (sizex*2-padd), padd, sizex - padd , sizey - padd, null,EvilGuiComponent.Align.Bottom,EvilGuiComponent.Align.Left);
		ebtn3.registerDelegate("onMouseUp",hYoutube);
		ebtn3.zorder = 10;

		ebtn1.recalcSizeAndPos();
		ebtn1.refresh();

		ebtn2.recalcSizeAndPos();
		ebtn2.refresh();


		ebtn3.recalcSizeAndPos();
		ebtn3.refresh();

	}

	public void hFacebook(Vector3 coords, EvilGuiComponent cmp)
	{
		Application.OpenURL(GameOptions.Self.facebook_URL);
	}

	public void hTwitter(Vector3 coords, EvilGuiComponent cmp)
	{
		Application.OpenURL(GameOptions.Self.twitter_URL);
	}

	public void hYoutube(Vector3 coords, EvilGuiComponent cmp)
	{
		Application.OpenURL(GameOptions.Self.youtube_URL);
	}

	public void viva_CB(Vector3 pos, EvilGuiComponent sender)
	{
		goToState("VivaMenu");
	}

	public void guidelines1_CB(Vector3 pos, EvilGuiComponent sender)
	{
		goToState("Guidelines1");
	}

	public void tutor_CB(Vector3 pos, EvilGuiComponent sender)
	{
		goToState("Tutor");
	}

	public void about_CB(Vector3 pos, EvilGuiComponent sender)
	{
		goToState("About");
	}

	public void disclaimer_CB(Vector3 pos, EvilGuiComponent sender)
	{
		goToState("Disclaimer");
	}
	
	public void goToState(string stateName)
	{
		// A second tap during the fade is ignored, so the menu is left only once.
		if (exiting)
			return;
		exiting = true;
		// The buttons and icons are destroyed only after the fade, so they stay visible while the
		// screen darkens.
		EvilCameraManager.Self.FadeOutColor(Color.black,.5f,EasingType.Linear).setOnEasingComplete(() => { 	

			mainMenu.destroy();
			EvilGui.Self.destroyGui("MainMenuIcons");
			myManager.changeToState(stateName); 
		});
	}
	
	public void destroyGUI()
	{
		// Clearing exiting here lets the menu accept a tap the next time it is entered.
		EvilGui.Self.destroyGui("MainMenuGui");
		exiting = false;
	}
}
