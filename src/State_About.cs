/*
 * Shows a scrolling about screen. On entry it builds a background, a faded logo, a MENU label with
 * an invisible click panel, a title, and a container of wrapped localized text and images, then
 * fades the camera in. Each frame it pushes the container's slider further. Escape or a click on
 * MENU fades to black and then switches to MainMenu, while exiting blocks repeat triggers until
 * destroyGUI clears it. Every component name starts with Guidelines or Credits, so the two
 * destroyGui calls remove them all.
 */
using System;
using UnityEngine;
using LuaInterface;

public class State_About : State {

	
	SimpleGameMenu mainMenu;
	GameObject demoBlueprint;
	GameObject demo;
	EvilGuiImage sfondo;
	EvilGuiImage logobw;
	
	EvilGuiContainer egc;
	
	/// <summary>
	/// The counter is static, so label names stay unique across every visit to this screen.
	/// </summary>
	static int txtn = 0;
	
	CatalogManager CM;
	EvilGuiLabel btnMenuImage;
	EvilGuiLabel lblTitle;
	float myYPos;
	public State_About ()
	{
		
	}
	bool exiting = false;
	float elapsed;
	public override void update(){
		
		// Once a transition has started, input and scrolling stop until the state exits.
		if(exiting) return;
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			exiting = true;
			goToState("MainMenu");
		}
		
		elapsed+=Time.deltaTime;
		Vector2 st = egc.getSliderPos();
		// The slider's y grows by ten per second; at 60 frames per second each frame adds about
		// 0.167.
		egc.setSliderPos(st.x, st.y+Time.deltaTime*10);
		
		elapsed = 0;
	}
	
	public override void resetState(){
		
	}
	
	public override void onStateEnter(){

		CM = CatalogManager.Self;
		
		createGUI();
		
		EvilCameraManager.Self.FadeIn(0.5f);
	}

	public override void onStateExit(){


		destroyGUI();
		
	}
	
	
	public override void onStateAdded(){
		
	}
	
	public void createGUI(){
		sfondo = EvilGuiImage.create("Guidelines.Sfondo", ResourceManager.loadTexture("textures/sfondo_menu"), 0, 0, 1, 1	);
		sfondo.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		sfondo.zorder-=10;
		
		Texture lgbw = ResourceManager.loadTexture("textures/viva_icon_bw");
		logobw = EvilGuiImage.create("Guidelines.SfondoLogo", lgbw, 0, 0,  Screen.width*1.8f, Screen.width*1.8f, null, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Middle);
		logobw.zorder = 1;
		logobw.setAlpha(0.2f);
		logobw.recalcSizeAndPos();
		logobw.Update();
		
		btnMenuImage = EvilGuiLabel.create("Guidelines.MENU", "MENU", 0.025f, 0.025f, null, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Right);
		btnMenuImage.setSkin("Slide_LabelMenu");
		btnMenuImage.setAlignment(EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Right);
		btnMenuImage.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		btnMenuImage.x = 0.025f;
		btnMenuImage.y = 0.025f;
		btnMenuImage.setFontSize(0.035f);
		btnMenuImage.registerDelegate("onMouseUp",this.hMENU);
		btnMenuImage.refresh();
		btnMenuImage.recalcSizeAndPos();
		
		
		// The panel is invisible (alpha 0) but has the same hMENU handler, so a click anywhere in
		// its 0.5 by 0.08 area also leaves the screen.
		EvilGuiPanel pp = EvilGuiPanel.create("Guidelines.PanelClick", 0,0, 0.5f, 0.08f);
		pp.setSkin ("GAME_EMPTYPANEL");
		pp.setAlpha(0);
		pp.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		pp.horizontalAlign = EvilGuiComponent.Align.Right;
		pp.verticalAlign = EvilGuiComponent.Align.Top;
		pp.registerDelegate("onMouseUp",this.hMENU);
		
		
		lblTitle = EvilGuiLabel.create("Guidelines.TITLE", ">"+CM["ABOUT"],  0.025f, 0.025f, null, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
		lblTitle.setSkin("Slide_LabelTitle");
		lblTitle.setAlignment(EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
		lblTitle.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		lblTitle.x = 0.025f;
		lblTitle.y = 0.034f;
		lblTitle.setFontSize(0.026f);
		lblTitle.refresh();
		lblTitle.recalcSizeAndPos();



		egc = EvilGuiContainer.create("Credits.Container", 0, 0.1f, 1,0.8f);
		egc.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		
		// Because the wrapper searches for newlines from index 1, these five newlines become two
		// labels holding one newline each, and the fifth stays at the start of the next label.
		string s = "\n\n\n\n\n";
		s+= CM["ABOUT_TEXT1"]+" "+
			CM["ABOUT_TEXT2"]+" "+
			CM["ABOUT_TEXT3"]+" "+
			CM["ABOUT_TEXT4"];
		addWrappedText(s);
		addText(" ");
		addImage("Textures/viva_logo512x512",0.4f);
		addText(" ");
		s = CM["ABOUT_TEXT5"];
		addWrappedText(s);
		addText(" ");
		addText(" ");
		addText("App made by STUDIO EVIL");
		addText(" ");
		addImage("Textures/Gui/credits_jalvavo_logo",0.2f);
		egc.setLayout(EvilGuiContainer.ContainerLayout.VerticalStacked,EvilGuiComponent.Align.Top);
		egc.enableScrolling(true);
		egc.recalcSizeAndPos();
		egc.Update();
		egc.setClipArea(0,0, egc.rw, egc.rh);
		
	}
	
	/// <summary>
	/// Splits text into labels of roughly 29 characters. A newline before position 29, past a
	/// newline at the start, ends a line there and is dropped; otherwise, past 29 characters, the
	/// line breaks at the next space at or after that count. The remainder keeps that space at its
	/// start, and whatever is left at the end becomes the last label. Example: a 40-character
	/// string with no spaces or newlines stays a single label.
	/// </summary>
	public void addWrappedText(string _mystr){
		int MAX_LINE_LENGTH = 29;
		
		int i = 0;
		
		int j = 0;
		
		// i only counts passes. After each cut, i and j restart at zero, so the loop keeps going
		// until i reaches the length of the shorter remainder.
		for(i = 0;i<_mystr.Length;i++){
			j++;
			int idx =_mystr.IndexOf("\n", 1);
			if(idx>0 && idx < MAX_LINE_LENGTH){
				addText(_mystr.Substring(0,idx));
				_mystr = _mystr.Substring(idx+1, _mystr.Length-idx-1);
				j = 0;
				i = 0;
			}
			if(j>MAX_LINE_LENGTH){
				// j first exceeds 29 at 30, so the search for a space starts at index 30. A space
				// at index 33 gives a 33-character label, and the remainder begins with that
				// space.
				int mylength = _mystr.IndexOf(" ",j);
				if(mylength>0){
					addText(_mystr.Substring(0,mylength));
					_mystr = _mystr.Substring(mylength, _mystr.Length-mylength);
					j = 0;
					i = 0;
				}
			}
		}
		
		addText(_mystr);			
	}
	public void addImage(string imageName, float mw){
		EvilGuiImage credit = EvilGuiImage.create("Credits.img1", ResourceManager.loadTexture (imageName), 0,0,mw,-1, egc, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Middle);
		credit.setCoordsType(EvilGuiComponent.CoordsType.Relative);
	}
	
	public void addText(string text){
		EvilGuiLabel credit = EvilGuiLabel.create("Credits.text_"+(++txtn), text, 0,0, egc, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Middle );
		credit.setSkin("Slide_Label");
		credit.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		credit.setAlignment(EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Middle);
		credit.setFontSize(0.03f);
		
		credit.refresh();
		credit.recalcSizeAndPos();
		
	}
	public void hMENU(Vector3 coords, EvilGuiComponent cmp){
		Debug.Log("TASTO MENU!");
		if(exiting) return;
		exiting = true;
		goToState("MainMenu");
	}
	
	public void goToState(string stateName){
		// The state only changes in the fade's completion callback, so this state stays current
		// for the 0.5 second fade, with update returning early.
		EvilCameraManager.Self.FadeOutColor(Color.black, 0.5f).setOnEasingComplete(()=>{
			myManager.changeToState(stateName);
		});
	}
	
	public void destroyGUI(){
		// States are reused from the manager's dictionary, so exiting is cleared here to let a
		// later visit react to input again.
		exiting = false;
		EvilGui.Self.destroyGui("Credits");
		EvilGui.Self.destroyGui("Guidelines"); 
		
	}
}
