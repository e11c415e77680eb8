/*
 * Runs a compression-practice screen. On entry it builds the GUI, fades the camera in and zeroes
 * the counters. Each frame it then shows the sensor's total compressions and average rate,
 * colouring the rate green or red by the sensor's intime flag. Two heart images alternate and a
 * beep plays at the metronome rate taken from GameOptions. Escape or the MENU label fades to black
 * and switches to MainMenu, guarded by the exiting flag. RESET zeroes the counters, HELP opens a
 * modal dialog closed by its OK label, and onStateExit tears the GUI groups down and clears
 * exiting.
 */
using UnityEngine;

public class State_Tutor : State
{
	private	SimpleGameMenu 	mainMenu					= null;
	private GameObject		demoBlueprint				= null;
	private GameObject		demo						= null;	
	
	
	private EvilGuiImage						sfondo			= null;
	private EvilGuiImage						logobw			= null;	
	
	/// <summary>
	/// Public counters zeroed by initialize and hRESET; they only seed the label text in createGUI,
	/// while update shows values read from EvilSensorManager.
	/// </summary>
	public int				compressions			= 0;
	public float			currentCPM				= 0f;
	/// <summary>
	/// Gates the heart, beep and rate display in update; onStateEnter clears it before building the
	/// GUI and sets it once the labels and hearts exist.
	/// </summary>
	private bool			ready					= false;
	
	/// <summary>
	/// heartStatus picks which heart image is opaque; heartElapsed accumulates frame time toward
	/// the next beat.
	/// </summary>
	private bool			heartStatus				= false;
	private float			heartElapsed			= 0f;
	
	private EvilGuiImage					btnResetImage	= null;
	private EvilGuiImage					btnHelpImage	= null;
	private EvilGuiImage					heart1			= null;
	private EvilGuiImage					heart2			= null;
	private EvilGuiLabel					lblTotalCompressions	= null;
	private EvilGuiLabel					lblCPM			= null;
	
	private EvilGuiLabel 					btnMenuImage	= null;
	private EvilGuiLabel					lblTitle		= null;
	private CatalogManager 					CM				= null;
	
	/// <summary>
	/// Set by the first Escape or MENU press, so a second press during the 0.5 s fade cannot start
	/// another transition; destroyGUI clears it.
	/// </summary>
	private bool							exiting			= false;
	/// <summary>
	/// Gates both beeps; nothing in this class changes it from true.
	/// </summary>
	private bool							audioon			= true;
	
	public override void update()
	{
		// The sensor total is shown on every frame, even before ready is set.
		lblTotalCompressions.setText(EvilSensorManager.Self.compressioniTotali.ToString());

		if(ready){
			heartElapsed += Time.deltaTime;
			// The beat interval is 60 divided by the target compressions per minute; at 100 CPM
			// that is 0.6 s, so the hearts swap and a beep plays every 0.6 s.
			if(heartElapsed > (60f / GameOptions.Self.metronomeCorrectCPM))
			{
				heartStatus = !heartStatus;
				
				// Both branches beep, so the sound marks every swap rather than only one of the
				// two heart states.
				if(heartStatus)
				{
					heart1.setAlpha(0f);
				    heart2.setAlpha(1f);
					if(audioon) EvilAudioManager.Self.PlaySFX("sfx/beep", "sfx");
				}
				else
				{
					heart1.setAlpha(1f);
				    heart2.setAlpha(0f);
					if(audioon) EvilAudioManager.Self.PlaySFX("sfx/beep", "sfx");
				}
				// Subtracting the interval carries any frame overshoot into the next beat.
				heartElapsed -= 60f / GameOptions.Self.metronomeCorrectCPM;
			}
			
			
			// The rate shown is the sensor's running average, not the currentCPM field.
			float cpm = EvilSensorManager.Self.mediaCompressioniPerMin;
			lblCPM.setText(cpm.ToString());
			
			if(EvilSensorManager.Self.intime) 
				lblCPM.setColor(Color.green);
			else lblCPM.setColor(Color.red);
			
		}
		
		// The displays above keep updating during the exit fade; only the Escape check is skipped.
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
		CM = CatalogManager.Self;
		ready = false;
		EvilLogger.log("Entering 'State_Tutor' State");
							
		// createGUI must run before initialize, which writes to the labels that createGUI creates.
		createGUI();
		EvilCameraManager.Self.FadeIn(2f);
		initialize();
		ready = true;
		
	}
	/// <summary>
	/// Zeroes the local counters and both labels and calls the sensor's ResetDir; hRESET repeats
	/// these steps except for switching on LineDebugger.
	/// </summary>
	private void initialize() {
		LineDebugger.Self.active = true;
		
		currentCPM = 0f;
		compressions = 0;
		EvilSensorManager.Self.ResetDir();
		
		lblTotalCompressions.setText("0");
		lblCPM.setText("0");
	}
	public override void onStateExit()
	{
		// Switches off the line debugger that initialize turned on, then removes the GUI.
		LineDebugger.Self.active = false;
														
        destroyGUI();
	}
	public override void onStateAdded() { }
	
	public void createGUI()
	{
		// Full-screen background in relative units, moved ten below its default z-order.
		sfondo		= EvilGuiImage.create("Guidelines.Sfondo", ResourceManager.loadTexture("textures/sfondo_menu"), 0, 0, 1, 1);
		sfondo.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		sfondo.zorder -= 10;
		
		
		Texture bw = ResourceManager.loadTexture("textures/viva_icon_bw");
		// Faded logo, centred and square, with each side 1.8 times the screen width, so it reaches
		// past both screen edges.
		logobw 		= EvilGuiImage.create("Guidelines.SfondoLogo", bw, 0, 0, Screen.width*1.8f, Screen.width*1.8f, null, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Middle);
		logobw.zorder = 0;
		logobw.setAlpha(0.2f);
		logobw.recalcSizeAndPos();
		logobw.Update();
		
		btnMenuImage 	= EvilGuiLabel.create("Guidelines.MENU", "MENU", 0.025f, 0.025f, null, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Right);
		btnMenuImage.setSkin("Slide_LabelMenu");
		btnMenuImage.setAlignment(EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Right);
		btnMenuImage.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		btnMenuImage.x = 0.025f;
		btnMenuImage.y = 0.025f;
		btnMenuImage.setFontSize(0.035f);
		btnMenuImage.registerDelegate(EvilGuiComponent.DEL_MOUSE_UP, hMENU);
		btnMenuImage.refresh();
		btnMenuImage.recalcSizeAndPos();
		
		// Invisible panel at the top right that also calls hMENU on mouse up, giving a second
		// target for leaving the screen.
		EvilGuiPanel 	btnClick 	= EvilGuiPanel.create ("Guidelines.PanelClick" , 0 , 0, 0.5f, 0.08f, null);
		btnClick.setSkin("GAME_EMPTYPANEL");
		btnClick.setAlpha(0);
		btnClick.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		btnClick.horizontalAlign = EvilGuiComponent.Align.Right;
		btnClick.verticalAlign	= EvilGuiComponent.Align.Top;
		btnClick.registerDelegate(EvilGuiComponent.DEL_MOUSE_UP, hMENU);
		
		lblTitle 	= EvilGuiLabel.create("Guidelines.TITLE", ">" + CM["MENU_TUTOR"], 0.025f, 0.025f, null, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
		lblTitle.setSkin("Slide_LabelTitle");
		lblTitle.setAlignment(EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
		lblTitle.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		lblTitle.x = 0.025f;
		lblTitle.y = 0.034f;
		lblTitle.setFontSize(0.026f);
		lblTitle.refresh();
		lblTitle.recalcSizeAndPos();
		
		// These use Resources.Load with an as cast, so a missing path yields null and the width
		// and height reads below throw a NullReferenceException.
		Texture tReset 	= Resources.Load("textures/Btn_RESET") as Texture;
		Texture tHelp 	= Resources.Load("textures/Btn_HELP") as Texture;
		Texture heart 	= Resources.Load("textures/cuore_rosso") as Texture;
		
		// Scales pixel sizes against an 854-pixel-tall reference screen. At 1708 px high, scale is
		// 2 and the buttons draw twice their texture size.
		float scale = Screen.height/854.0f;
		
		// RESET and HELP sit in the bottom-right and bottom-left corners, each drawn at its
		// texture size times scale.
		btnResetImage = EvilGuiImage.create("Tutor.RESET", tReset, 0.5f, 0.5f, tReset.width*scale, tReset.height*scale, null, EvilGuiComponent.Align.Bottom, EvilGuiComponent.Align.Right);
		btnResetImage.registerDelegate(EvilGuiComponent.DEL_MOUSE_UP, hRESET);
		btnResetImage.refresh();
		btnResetImage.recalcSizeAndPos();
		
		btnHelpImage = EvilGuiImage.create("Tutor.HELP", tHelp, 0.5f, 0.5f, tHelp.width*scale, tHelp.height*scale, null, EvilGuiComponent.Align.Bottom, EvilGuiComponent.Align.Left);
		btnHelpImage.registerDelegate(EvilGuiComponent.DEL_MOUSE_UP, hHELP);
		btnHelpImage.refresh();
		btnHelpImage.recalcSizeAndPos();
		
		float aspect = (float)Screen.width/Screen.height;
		
		// Both hearts share one texture, and heart1 is the larger. Height is the relative width
		// times width/height, so on a 480x800 screen heart1 spans 0.2*480 = 96 across and
		// 0.2*0.6*800 = 96 down.
		heart1 = EvilGuiImage.create("Tutor.hearthBIG", heart, 0.05f, 0.1f, 0.2f, 0.2f*aspect, null, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
		heart2 = EvilGuiImage.create("Tutor.hearthSMALL", heart, 0.1f, 0.15f, 0.1f, 0.1f*aspect, null, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
		heart1.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		heart2.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		heart1.Update();
		heart1.recalcSizeAndPos();
		heart2.Update();
		heart2.recalcSizeAndPos();
		
		// Offsets are absolute pixels times scale. Compressions sit 100 reference pixels above the
		// centre and the rate sits 70 below it.
		lblTotalCompressions = EvilGuiLabel.create("Tutor.Compressions", compressions.ToString(), 0f, -100f*scale, null, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Middle);
		lblCPM = EvilGuiLabel.create("Tutor.currentCPM", currentCPM.ToString(), 0f, 70f*scale, null, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Middle);
		lblTotalCompressions.setCoordsType(EvilGuiComponent.CoordsType.Absolute);
		lblCPM.setCoordsType(EvilGuiComponent.CoordsType.Absolute);
		lblCPM.setSkin("GAME_MenuButton");
		lblTotalCompressions.setSkin("GAME_MenuButton");
		lblCPM.setFontSize(72);
		lblTotalCompressions.setFontSize(72);
		lblCPM.setAlignment(EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Middle);
		lblTotalCompressions.setAlignment(EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Middle);
		// Both labels start green; update recolours only the rate label each frame from the
		// sensor's intime flag.
		lblCPM.setColor(Color.green);
		lblTotalCompressions.setColor(Color.green);
		lblCPM.Update();
		lblTotalCompressions.Update();
	}
	
	/// <summary>
	/// Shared by the MENU label and the invisible panel; the exiting check makes repeated clicks
	/// start only one transition.
	/// </summary>
	public void hMENU (Vector3 coords, EvilGuiComponent cmp) {
		if (exiting)
			return;
		exiting = true;
		goToState("MainMenu");
	}
	
	
	public void hRESET(Vector3 _coords, EvilGuiComponent cmp)
	{
		compressions = 0;
		currentCPM = 0f;
		EvilSensorManager.Self.ResetDir();
		
		lblTotalCompressions.setText("0");
		lblCPM.setText("0");
		
	}
	
	
	/// <summary>
	/// Builds a modal from a full-screen container at z-order 100 that holds a dark translucent
	/// panel with the localised title and help text. The OK label has no parent and z-order 200, so
	/// it is placed against the screen bottom and ordered above the container; its click calls
	/// closeModal. Each press builds a new modal.
	/// </summary>
	public void hHELP(Vector3 _coords, EvilGuiComponent cmp)
	{
		EvilGuiContainer dialogContainer = EvilGuiContainer.create("Modal.bg", 0, 0, 1, 1);
		dialogContainer.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		dialogContainer.zorder = 100;
		dialogContainer.gatherClicks = false;
		dialogContainer.gatherMoves = false;

		
		EvilGuiPanel dlg 				= EvilGuiPanel.create("Modal.panel", 0, 0.5f, 1f, 1f, dialogContainer, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Middle);
		dlg.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		dlg.setSkin("Dialog_Box");
		dlg.setColor(new Color(0.2f, 0.2f, 0.2f, 0.8f));
		
		EvilGuiLabel title 					= EvilGuiLabel.create("Modal.title", CM["TUTOR_HELP_TITLE"], 0, 0.01f, dlg, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Middle);
		title.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		title.setSkin("Slide_LabelMenu");
		title.setColor(Color.white);
		title.setAlignment(EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Middle); 
		title.setFontSize(0.04f);
		
		EvilGuiLabel text 					= EvilGuiLabel.create("Modal.text", CM["TUTOR_TEXT"], 0.03f, 0.1f, dlg);
		text.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		text.setSkin("Slide_Label_Tutor_Help");
		text.setColor(Color.white);
		text.setAlignment(EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left); 
		text.setFontSize(0.025f);
		
		EvilGuiLabel ok 					= EvilGuiLabel.create("Modal.OK", CM["OK"], 0, 0.01f, null, EvilGuiComponent.Align.Bottom, EvilGuiComponent.Align.Middle);
		ok.setSkin("Slide_LabelMenu");
		ok.setAlignment(EvilGuiComponent.Align.Bottom, EvilGuiComponent.Align.Middle);
		ok.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		ok.x = 0f;
		ok.y = 0.01f;
		ok.setFontSize(0.035f);
		ok.registerDelegate(EvilGuiComponent.DEL_MOUSE_UP, closeModal);
		ok.refresh();
		ok.recalcSizeAndPos();
		
		ok.zorder = 200;
		ok.setColor(Color.white);
		
		
	}
	
	/// <summary>
	/// Removes the modal through GuiHelper; destroyGUI calls the same method on exit.
	/// </summary>
	public void closeModal(Vector3 pos, EvilGuiComponent sender)
	{
		GuiHelper.destroyModal();
	}
	
	
	/// <summary>
	/// Fades to black over 0.5 s. Only in the fade's completion callback does it remove the Tutor
	/// and Guidelines groups and ask the manager to change state, so the GUI stays visible while
	/// the screen darkens.
	/// </summary>
	public void goToState(string stateName)
	{
		
		EvilCameraManager.Self.FadeOutColor(Color.black, 0.5f).setOnEasingComplete(	
		delegate()
		{
			// Remove guis here
			EvilGui.Self.destroyGui("Tutor");
			EvilGui.Self.destroyGui("Guidelines");
			myManager.changeToState(stateName);
		});
	
	}
	
	
	/// <summary>
	/// Called from onStateExit. Removes the GUI groups and any modal, then clears exiting so the
	/// next entry into this state accepts Escape and MENU again.
	/// </summary>
	public void destroyGUI()
    {
		EvilGui.Self.destroyGui("MainMenuGui");
		EvilGui.Self.destroyGui("Guidelines");
		EvilGui.Self.destroyGui("Tutor");
		GuiHelper.destroyModal();
		exiting = false;
	}

}
