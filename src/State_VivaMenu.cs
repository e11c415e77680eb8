/*
 * Shows an info screen with a title, a MENU label, a background, a faded logo, two large centred
 * images and a row of three social icons. Each image opens an address in the browser through
 * Application.OpenURL; most addresses come from GameOptions, while the campaign image uses one
 * fixed in code. Escape or MENU fades to black and changes to MainMenu, and exiting blocks a
 * second transition until destroyGUI clears it on exit. Cleanup is split: goToState removes
 * MainMenuIcons, and destroyGUI removes Viva and Guidelines, the three prefixes used by the
 * component names here.
 */
using UnityEngine;

public class State_VivaMenu : State
{
	private GameObject		demoBlueprint			= null;
	private GameObject		demo					= null;	
	
	private EvilGuiImage						sfondo			= null;
	private EvilGuiLabel 					btnMenuImage	= null;
	private EvilGuiLabel					lblTitle		= null;
	private EvilGuiImage						logobw			= null;			
	/// <summary>
	/// Set by the first Escape or MENU press so later presses during the fade do nothing;
	/// destroyGUI resets it.
	/// </summary>
	private bool							exiting			= false;				
	
	
	public override void update()
	{
		if (exiting)
			return;
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			exiting = true;
			goToState("MainMenu");
		}
	}
	
	public override void resetState() {}
	public override void onStateEnter()
	{
		EvilLogger.log("Entering 'State_VivaMenu' State");
							
		createGUI();
		EvilCameraManager.Self.FadeIn(1f);
		
	}
	public override void onStateExit()
	{
        destroyGUI();
	}
	public override void onStateAdded() { }
	
	public void createGUI()
	{

		CatalogManager CM = CatalogManager.Self;

		// The MENU label and the invisible panel below both route to hMENU.
		btnMenuImage 	= EvilGuiLabel.create("Viva.MENU", "MENU", 0.025f, 0.025f, null, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Right);
		btnMenuImage.setSkin("Slide_LabelMenu");
		btnMenuImage.setAlignment(EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Right);
		btnMenuImage.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		btnMenuImage.x = 0.025f;
		btnMenuImage.y = 0.025f;
		btnMenuImage.setFontSize(0.035f);
		btnMenuImage.registerDelegate(EvilGuiComponent.DEL_MOUSE_UP, hMENU);
		btnMenuImage.refresh();
		btnMenuImage.recalcSizeAndPos();
		
		// Named with the Guidelines prefix, so destroyGUI's Guidelines call is the one that covers
		// it; it is an invisible second hMENU target.
		EvilGuiPanel 	btnClick 	= EvilGuiPanel.create ("Guidelines.PanelClick" , 0 , 0, 0.5f, 0.08f, null);
		btnClick.setSkin("GAME_EMPTYPANEL");
		btnClick.setAlpha(0);
		btnClick.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		btnClick.horizontalAlign = EvilGuiComponent.Align.Right;
		btnClick.verticalAlign	= EvilGuiComponent.Align.Top;
		btnClick.registerDelegate(EvilGuiComponent.DEL_MOUSE_UP, hMENU);
		
		lblTitle 	= EvilGuiLabel.create("Viva.TITLE", ">" + CM["VIVA!"], 0.025f, 0.025f, null, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
		lblTitle.setSkin("Slide_LabelTitle");
		lblTitle.setAlignment(EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
		lblTitle.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		lblTitle.x = 0.025f;
		lblTitle.y = 0.034f;
		lblTitle.setFontSize(0.026f);
		lblTitle.refresh();
		lblTitle.recalcSizeAndPos();
		
		Texture t				= ResourceManager.loadTexture("textures/sfondo_menu");
		// Sized in screen pixels and centred, unlike State_Tutor's relative background, then moved
		// ten below its default z-order.
		sfondo 					= EvilGuiImage.create("Viva.Sfondo", t, 0, 0, Screen.width, Screen.height, null, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Middle);
		sfondo.zorder -= 10;
		sfondo.recalcSizeAndPos();
		sfondo.Update();
		
		//TEXTURE BW
		Texture bw = ResourceManager.loadTexture("textures/viva_icon_bw");
		// Faded logo, square with each side 1.8 times the screen width, centred behind the other
		// components.
		logobw 		= EvilGuiImage.create("Viva.SfondoLogo", bw, 0, 0, Screen.width*1.8f, Screen.width*1.8f, null, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Middle);
		logobw.zorder = 0;
		logobw.setAlpha(0.2f);
		logobw.recalcSizeAndPos();
		logobw.Update();
		
		
		// Icons
		int wh = Screen.height/8; // Icon width/height
		int pad = Screen.height/8; // Padding
		int pad2 = pad/8;
		
		EvilGuiImage fbIcon = EvilGuiImage.create("Viva.Facebook",
			Resources.Load("textures/icons/facebook") as Texture,
			pad2, pad2, wh - pad2, wh - pad2,
			null,
			EvilGuiComponent.Align.Bottom, EvilGuiComponent.Align.Left
		);
		fbIcon.registerDelegate(EvilGuiComponent.DEL_MOUSE_UP, hFacebook);
		
		// The two large images are 1/1.2 of the screen width wide, with height a fixed multiple of
		// that width; they are offset -0.25 and 0.1 from the middle using RelativePosition
		// coordinates.
		EvilGuiImage viva2013Icon = EvilGuiImage.create("Viva.Viva2013",
			Resources.Load("textures/icons/viva2013") as Texture,
			0, -0.25f, Screen.width/1.2f, Screen.width/1.2f*0.18246445f,
			null,
			EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Middle

		);
		viva2013Icon.setCoordsType(EvilGuiComponent.CoordsType.RelativePosition);
		viva2013Icon.registerDelegate(EvilGuiComponent.DEL_MOUSE_UP, hViva2013);
		
		EvilGuiImage videoIcon = EvilGuiImage.create("Viva.Video",
			Resources.Load("textures/icons/VideoThumb") as Texture,
			0f, 0.1f, Screen.width/1.2f, Screen.width/1.2f*0.56197184f,
			null,
			EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Middle

		);
		videoIcon.setCoordsType(EvilGuiComponent.CoordsType.RelativePosition);
		videoIcon.registerDelegate(EvilGuiComponent.DEL_MOUSE_UP, hVideo);
		
		// The x value is two gaps plus one icon width, putting this icon one wh step to the right
		// of the first.
		EvilGuiImage twIcon = EvilGuiImage.create("Viva.Twitter",
			Resources.Load("textures/icons/twitter") as Texture,
			pad2*2 + (wh - pad2), pad2, wh - pad2, wh - pad2,
			null,
			EvilGuiComponent.Align.Bottom, EvilGuiComponent.Align.Left
		);
		twIcon.registerDelegate(EvilGuiComponent.DEL_MOUSE_UP, hTwitter);
		
		// Named with the MainMenuIcons prefix, the group that goToState removes, unlike the Viva
		// prefix on the other icons.
		EvilGuiImage ytIcon = EvilGuiImage.create("MainMenuIcons.Youtube",
			Resources.Load("textures/icons/youtube") as Texture,
			pad2*2 + (wh*2 - pad2), pad2, wh-pad2, wh-pad2,
			null,
			EvilGuiComponent.Align.Bottom, EvilGuiComponent.Align.Left
		);
		ytIcon.registerDelegate(EvilGuiComponent.DEL_MOUSE_UP, hYoutube);
		
		// Sizes and positions are recalculated for every icon only after all of them exist.
		fbIcon.recalcSizeAndPos();
		fbIcon.refresh();
		twIcon.recalcSizeAndPos();
		twIcon.refresh();
		viva2013Icon.recalcSizeAndPos();
		viva2013Icon.refresh();
		videoIcon.recalcSizeAndPos();
		videoIcon.refresh();
		ytIcon.recalcSizeAndPos();
		ytIcon.refresh();

	}
	
	public void hFacebook(Vector3 coords, EvilGuiComponent cmp) {
		Application.OpenURL(GameOptions.Self.facebook_URL);
	}
	/// <summary>
	/// Opens an address written here, while the other handlers read theirs from GameOptions.
	/// </summary>
	public void hViva2013(Vector3 coords, EvilGuiComponent cmp) {
		Application.OpenURL("http://www.cprcampaign.example");
	}
	public void hYoutube(Vector3 coords, EvilGuiComponent cmp) {
		Application.OpenURL(GameOptions.Self.youtube_URL);
	}
	public void hVideo(Vector3 coords, EvilGuiComponent cmp) {
		Application.OpenURL(GameOptions.Self.video_URL);
	}
	public void hTwitter(Vector3 coords, EvilGuiComponent cmp) {
		Application.OpenURL(GameOptions.Self.twitter_URL);
	}
	
	/// <summary>
	/// Each of these callbacks fades out and changes to the named state through goToState.
	/// </summary>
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
	/// <summary>
	/// Same guard as Escape in update: only the first trigger starts the fade to MainMenu.
	/// </summary>
	public void hMENU (Vector3 coords, EvilGuiComponent cmp) {
		if (exiting)
			return;
		exiting = true;
		goToState("MainMenu");
	}
	
	/// <summary>
	/// Fades to black over 0.5 s; the completion callback removes the MainMenuIcons group and then
	/// changes state.
	/// </summary>
	public void goToState(string stateName)
	{
		
		EvilCameraManager.Self.FadeOutColor(Color.black, 0.5f).setOnEasingComplete(	
		delegate()
		{
			// Remove guis here
			EvilGui.Self.destroyGui("MainMenuIcons");
			myManager.changeToState(stateName);
		});
	
	}
	
	
	/// <summary>
	/// Called from onStateExit; removes the Viva and Guidelines groups and clears exiting so a
	/// later entry accepts Escape and MENU again.
	/// </summary>
	public void destroyGUI()
    {
		EvilGui.Self.destroyGui("Viva");
		EvilGui.Self.destroyGui("Guidelines");
		exiting = false;
	}

}
