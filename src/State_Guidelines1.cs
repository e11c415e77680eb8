/*
 * Shows a swipeable series of eight slides built from catalog text and textures, and returns to
 * the main menu on Escape or a tap at the top right. onStateEnter builds the fixed GUI, fades the
 * camera in, builds the slides and animates slide 0 in. update turns flick and drag gestures into
 * a target index and calls myDisplaySlide, which tweens the outgoing and incoming slides over half
 * a second. The sliding flag blocks new gestures until the tween's completion callback updates
 * currentSlide and prevSlide, and exiting keeps a second fade-out from starting. Each slide's
 * lente icon opens a modal with that slide's long text.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class State_Guidelines1 : State
{
	private SimpleGameMenu mainMenu;
	private GameObject demoBlueprint;
	private GameObject demo;
	private EvilGuiImage sfondo;
	private EvilGuiImage logobw;

	private List<Slide> slides;
	private CatalogManager CM;

	/// <summary>
	/// Index of the slide on screen; it changes only when a tween completes.
	/// </summary>
	private int currentSlide;
	/// <summary>
	/// Stays -1 until the first tween completes, which tells myDisplaySlide there is no outgoing
	/// slide to move.
	/// </summary>
	private int prevSlide;
	private int wantedSlide;

	/// <summary>
	/// True while a slide tween runs; update returns at once so no gesture can start an overlapping
	/// transition.
	/// </summary>
	public bool sliding;

	
	private EvilGuiLabel btnMenuImage;
	private EvilGuiLabel lblTitle;

	/// <summary>
	/// Catalog text plus the GUI parts of one slide, which myDisplaySlide moves together.
	/// </summary>
	public class Slide
	{
		public string textureName;
		public string shortText;
		public string longText;

		public EvilGuiImage evilGuiImage;
		public EvilGuiLabel shortLabel;
		public EvilGuiLabel pagina;
		public EvilGuiImage lente;
		public EvilGuiImage logobw;

		public Texture texture;

		public Slide(string _textureName,string _shortText,string _longText)
		{
			textureName = _textureName;
			shortText = _shortText;
			longText = _longText;
		}
	}
	
	public State_Guidelines1()
	{
	}

	/// <summary>
	/// Set when a fade-out to the main menu starts, by Escape or hMENU, and cleared in destroyGUI.
	/// </summary>
	private bool exiting = false;
	public override void update()
	{
		if(sliding == true)
			return;

		foreach(GestureSample gs in GesturesTracker.getGestures())
		{
			if (gs.GestureType == GestureType.Flick && Mathf.Abs(gs.Delta.x) > 0)
			{
				Debug.Log("SLIDE: FLICK!");
				// A rightward gesture gives direction 1 and targets the previous slide: from slide
				// 3 it wants slide 2. Clamping to 0..Count-1 turns a swipe past either end into no
				// transition.
				int direction = gs.Delta.x > 0 ? 1 : -1;
				wantedSlide = currentSlide - direction;
				wantedSlide = Mathf.Clamp(wantedSlide,0,slides.Count - 1);

				if(wantedSlide != currentSlide) 
				{
					sliding = true;
					myDisplaySlide(wantedSlide,direction);//_direction = 1 sinistra -1 destra
				}
			}
			else if(gs.GestureType == GestureType.FreeDrag)
			{
				// Drags count only past 10 units of horizontal movement, so small jitter does not
				// change slides.
				if(Mathf.Abs(gs.Delta.x) > 10)
				{
					int direction = gs.Delta.x > 0 ? 1 : -1;
					wantedSlide = currentSlide - direction;
					wantedSlide = Mathf.Clamp(wantedSlide,0,slides.Count - 1);
					Debug.Log("SLIDE: FREEDRAG > 10! " + gs.Delta.x + " WANTED: " + wantedSlide + " CURR: " + currentSlide);
					if(wantedSlide != currentSlide) 
					{
						sliding = true;
						myDisplaySlide(wantedSlide,direction);//_direction = 1 sinistra -1 destra
					}
				}
			}
		}
		
		// Escape is checked after gestures and only once, because exiting stays true until
		// destroyGUI.
		if(exiting == true)
			return;

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			exiting = true;
			goToState("MainMenu");
		}
	}

	public override void resetState()
	{
		
	}


	public override void onStateEnter()
	{
		CM = CatalogManager.Self;
		createGUI();	
		
		EvilCameraManager.Self.FadeIn(.5f,EasingType.Linear);
		
		SlidesInitialize();
		
		// On the first display prevSlide is -1, so only slide 0 moves; with direction -1 its x
		// eases from 1 to 0.
		myDisplaySlide(0,-1);
	}

	private void SlidesInitialize()
	{
		prevSlide = -1;
		currentSlide = 0;
		slides = new List<Slide>();

		// Builds exactly eight slides, with keys and texture names running from 1 to 8.
		for(int x = 1; x <= 8 ; x ++)
		{
			string longTextKey = "SLIDE_LT_" + x;
			string catalogLongText = CM["SLIDE_LT_" + x];

			string longText = string.Empty;
			
			// When the catalog hands back the key itself, the slide is treated as having no long
			// text and longText stays empty.
			if (longTextKey != catalogLongText) {
				longText = catalogLongText;
			} 

			
			Slide sl = new Slide(
				x.ToString(),
				CM["SLIDE_ST_" + x],				
				longText
				);

			sl.texture = ResourceManager.loadTexture("textures/" + x);

			int iz = x-1;
			// Each slide's parts start at x -2 (pagina at -1.96) and stay there until a tween sets
			// their x.
			sl.evilGuiImage = EvilGuiImage.create("Guidelines." + sl.textureName ,ResourceManager.loadTexture("textures/" + sl.textureName) ,-2, .1f, 1, -1 );
			sl.evilGuiImage.setCoordsType(EvilGuiComponent.CoordsType.Relative); 
			sl.evilGuiImage.zorder -= 5;

			// iz+1 equals x, so this reads the same SLIDE_ST key as the slide's shortText.
			sl.shortLabel = EvilGuiLabel.create("Guidelines.shortlabel_"+iz,CM["SLIDE_ST_"+(iz+1)],-2,.1f,null,EvilGuiComponent.Align.Bottom,EvilGuiComponent.Align.Middle) ;
			sl.shortLabel.setSkin("Slide_Label");
			sl.shortLabel.setCoordsType(EvilGuiComponent.CoordsType.Relative);
			sl.shortLabel.setFontSize(.032f);
			sl.shortLabel.horizontalAlign = EvilGuiComponent.Align.Middle;

			sl.pagina = EvilGuiLabel.create("Guidelines.pagina_"+iz,(iz+1).ToString(),-1.96f,.006f,null,EvilGuiComponent.Align.Bottom,EvilGuiComponent.Align.Right) ;
			sl.pagina.setSkin("Slide_LabelMenu");
			sl.pagina.setCoordsType(EvilGuiComponent.CoordsType.Relative);
			sl.pagina.setFontSize(.035f);
			sl.pagina.horizontalAlign = EvilGuiComponent.Align.Right;

			sl.lente = EvilGuiImage.create("Guidelines.Lente"+iz,ResourceManager.loadTexture("textures/lente") ,-2, 0, 1, 1 ,null,EvilGuiComponent.Align.Bottom,EvilGuiComponent.Align.Right);
			sl.lente.setCoordsType(EvilGuiComponent.CoordsType.Relative); 
			sl.lente.y = 0.075f;
			sl.lente.w = 0.165f;
			sl.lente.h = 0.1f;
			sl.lente.zorder = 15;
			sl.lente.refresh();
			sl.lente.recalcSizeAndPos();
			sl.lente.registerDelegate("onMouseUp",hLENTE);

			// A blank or whitespace-only long text disables the lente icon, so there is nothing to
			// open for that slide.
			if(sl.longText.Trim() == string.Empty)
			{
				sl.lente.enabled = false;
			}
			
			slides.Add(sl);
		}
		sliding = false;
	}

	
	/// <summary>
	/// Eases val from 0 to 1 over 0.5 s. The outgoing slide's x goes from 0 to direction, and the
	/// incoming slide's x goes from -direction to 0. With direction 1 the old slide moves 0→1 while
	/// the new one moves -1→0. pagina and lente keep their offsets of .04 and .01.
	/// </summary>
	public void myDisplaySlide (int _slide, int _direction)//_direction = 1 sinistra -1 destra
	{
		Debug.Log("CAMBIO SLIDE! " + _slide);
		
    	float durationSeconds = 0.5f;
    	Easing.easeFloat(0, 1, durationSeconds, EasingType.Linear)
    	.setOnEasingProgressFloat(
    	delegate(Easing es, float val) {
			
			//porto via la vecchia slide
			if(prevSlide != -1) 
			{
				slides[currentSlide].evilGuiImage.x = ((val) * _direction) ;
				slides[currentSlide].shortLabel.x = ((val) * _direction) ;
				slides[currentSlide].pagina.x = ((val) * _direction) + .04f ;
				slides[currentSlide].lente.x = ((val) * _direction) + .01f ;	

			}
			//entra la nuova slide
			float v = (-val+1f) ;
			slides[_slide].evilGuiImage.x = v * -_direction;
			slides[_slide].shortLabel.x = v * -_direction;
			slides[_slide].pagina.x = v * -_direction + .04f;
			slides[_slide].lente.x = v * -_direction + .01f ;
 		
 		}
 		).setOnEasingComplete(() => {
  			sliding = false;
			prevSlide = currentSlide;
			currentSlide = _slide;
		});
	}


	
	
	/// <summary>
	/// The list is emptied here and SlidesInitialize rebuilds it on the next entry.
	/// </summary>
	public override void onStateExit()
	{
		destroyGUI();
		slides.Clear();
	}
	
	public override void onStateAdded()
	{
	}
	
	public void createGUI()
	{
		sfondo = EvilGuiImage.create("Guidelines.Sfondo" ,ResourceManager.loadTexture("textures/sfondo_bianco") ,0 , 0, 1, 1 );
		sfondo.setCoordsType(EvilGuiComponent.CoordsType.Relative); 
		sfondo.zorder -= 10;
		


		Texture t = ResourceManager.loadTexture("textures/viva_icon_bw");
		
		// Uses pixel coordinates, because no Relative coords type is set: a square 1.8 times the
		// screen width, centred and almost transparent.
		logobw = EvilGuiImage.create("Guidelines.SfondoLogo" ,t ,0 , 0, Screen.width * 1.8f, Screen.width * 1.8f, null,EvilGuiComponent.Align.Middle,EvilGuiComponent.Align.Middle);
		logobw.zorder = 1;
		logobw.setAlpha(0.075f);
		logobw.recalcSizeAndPos();
		logobw.Update();


		btnMenuImage = EvilGuiLabel.create("Guidelines.MENU","MENU",0.025f,0.025f,null,EvilGuiComponent.Align.Top,EvilGuiComponent.Align.Right) ;
		btnMenuImage.setSkin("Slide_LabelMenu");
		btnMenuImage.setAlignment(EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Right);
		btnMenuImage.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		btnMenuImage.x = 0.025f;
		btnMenuImage.y = 0.025f;
		btnMenuImage.setFontSize(0.035f);
		btnMenuImage.registerDelegate("onMouseUp",hMENU);
		btnMenuImage.refresh();
		btnMenuImage.recalcSizeAndPos();

		// An invisible panel, half the screen wide and 0.08 high, at the top right; it also calls
		// hMENU, so a tap anywhere on it leaves.
		EvilGuiPanel pannelloClick = EvilGuiPanel.create("Guidelines.PanelClick",0f,0f,.5f,.08f,null);
		pannelloClick.setSkin("GAME_EMPTYPANEL");
		pannelloClick.setAlpha(0f);
		pannelloClick.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		pannelloClick.horizontalAlign = EvilGuiComponent.Align.Right;
		pannelloClick.verticalAlign = EvilGuiComponent.Align.Top;
		pannelloClick.registerDelegate("onMouseUp",hMENU);

		lblTitle = EvilGuiLabel.create("Guidelines.TITLE",">" + CM["MENU_GUIDELINES1"],0.025f,0.025f,null,EvilGuiComponent.Align.Top,EvilGuiComponent.Align.Left) ;
		lblTitle.setSkin("Slide_LabelTitle");
		lblTitle.setAlignment(EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
		lblTitle.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		lblTitle.x = 0.025f;
		lblTitle.y = 0.034f;
		lblTitle.setFontSize(0.026f);
		lblTitle.refresh();
		lblTitle.recalcSizeAndPos();
	}

	public void hMENU(Vector3 coords, EvilGuiComponent cmp)
	{
		// Shares the exiting guard with Escape, so only one fade-out starts.
		if(exiting == true)
			return;

		exiting = true;
		goToState("MainMenu");
	}
	
	/// <summary>
	/// Builds a modal showing the current slide's long text. The container has zorder 100 and does
	/// not gather clicks or moves. The OK label has no parent and zorder 200, and it calls
	/// closeModal.
	/// </summary>
	public void hLENTE(Vector3 coords, EvilGuiComponent cmp)
	{
		//open modal
		EvilGuiContainer cont = EvilGuiContainer.create("Modal.bg",0,0,1,1);
		cont.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		cont.zorder = 100;
		cont.gatherClicks = false;
		cont.gatherMoves = false;

		EvilGuiPanel panel = EvilGuiPanel.create("Modal.panel", 0, .5f, 1, 1 ,cont,EvilGuiComponent.Align.Middle,EvilGuiComponent.Align.Middle);
		panel.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		panel.setSkin("Dialog_Box");
		panel.setColor(new Color(.2f,.2f,.2f,.8f));
		
		EvilGuiLabel title = EvilGuiLabel.create("Modal.title", CM["SLIDE_HELP_TITLE"], 0,.01f,panel,EvilGuiComponent.Align.Top,EvilGuiComponent.Align.Middle) ;
		title.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		title.setSkin("Slide_LabelMenu");
		title.setColor(Color.white);
		title.setAlignment(EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Middle);
		title.setFontSize(0.04f);
		
		EvilGuiLabel message = EvilGuiLabel.create("Modal.text",slides[currentSlide].longText,.03f,.2f, panel);
		message.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		message.setSkin("Slide_Label");
		message.setColor(Color.white);
		message.setAlignment(EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
		message.setFontSize(0.03f);
		
		EvilGuiLabel btnMenuImageStart = EvilGuiLabel.create("Modal.OK",CM["OK"],0,.01f,null,EvilGuiComponent.Align.Bottom,EvilGuiComponent.Align.Middle) ;
		btnMenuImageStart.setSkin("Slide_LabelMenu");
		btnMenuImageStart.setAlignment(EvilGuiComponent.Align.Bottom, EvilGuiComponent.Align.Middle);
		btnMenuImageStart.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		btnMenuImageStart.x = 0;
		btnMenuImageStart.y = 0.01f;
		btnMenuImageStart.setFontSize(0.035f);
		btnMenuImageStart.registerDelegate("onMouseUp",closeModal);
		btnMenuImageStart.refresh();
		btnMenuImageStart.recalcSizeAndPos();
		btnMenuImageStart.zorder = 200;
		btnMenuImageStart.setColor(Color.white);
	}

		
	public void closeModal(Vector3 pos, EvilGuiComponent sender)
	{
		GuiHelper.destroyModal();
	}

	public void guidelines_CB(Vector3 pos, EvilGuiComponent sender)
	{
		goToState("Guidelines");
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
	/// The state change happens only when the half-second fade to black completes.
	/// </summary>
	public void goToState(string stateName)
	{
		EvilCameraManager.Self.FadeOutColor(Color.black,.5f,EasingType.Linear).setOnEasingComplete(() => { 		
			myManager.changeToState(stateName);
		});
	}
	
	public void destroyGUI()
	{
		// Components are removed by name prefix; every component here is named with "Guidelines.",
		// including the background and slides, and an open modal with "Modal.".
		EvilGui.Self.destroyGui("SlideMenuButtons");
		EvilGui.Self.destroyGui("Guidelines");
		GuiHelper.destroyModal();

		// Reset so that input works again the next time this state is entered.
		exiting = false;
	}
}
