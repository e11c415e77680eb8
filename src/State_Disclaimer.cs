/*
 * Shows a fixed disclaimer screen. It has the same background, faded logo, MENU label, click panel
 * and title as the About screen, with localized text wrapped at 25 characters and no scrolling.
 * Escape or a MENU click fades to black and then switches to MainMenu. The exiting flag keeps this
 * to one transition until destroyGUI resets it.
 */
using System;
using UnityEngine;
using LuaInterface;

public class State_Disclaimer : State {

	
	SimpleGameMenu mainMenu;
	
	GameObject demoBlueprint;
	GameObject demo;
	
	EvilGuiImage sfondo;
	
	EvilGuiContainer egc;	
	/// <summary>
	/// This counter is separate from the About screen's, and its label names count up across
	/// visits.
	/// </summary>
	static int txtn = 0;	
	CatalogManager CM;
	EvilGuiLabel btnMenuImage;
	EvilGuiLabel lblTitle;
	EvilGuiImage logobw;
	float myYPos;

	public State_Disclaimer ()
	{
		
	}
	bool exiting = false;

	public override void update(){
		// After a transition starts, further Escape presses are ignored.
		if(exiting) return;
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			exiting = true;
			goToState("MainMenu");
		}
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
		// The background and logo use the Credits prefix here, and destroyGui("Credits") still
		// removes them.
		sfondo = EvilGuiImage.create("Credits.Sfondo", ResourceManager.loadTexture("textures/sfondo_menu"), 0, 0, 1, 1	);
		sfondo.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		sfondo.zorder-=10;
		
		Texture lgbw = ResourceManager.loadTexture("textures/viva_icon_bw");
		logobw = EvilGuiImage.create("Credits.SfondoLogo", lgbw, 0, 0,  Screen.width*1.8f, Screen.width*1.8f, null, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Middle);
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
		
		
		// Invisible panel with the same handler, so clicks in its area also return to the menu.
		EvilGuiPanel pp = EvilGuiPanel.create("Guidelines.PanelClick", 0,0, 0.5f, 0.08f);
		pp.setSkin ("GAME_EMPTYPANEL");
		pp.setAlpha(0);
		pp.setCoordsType(EvilGuiComponent.CoordsType.Relative);
		pp.horizontalAlign = EvilGuiComponent.Align.Right;
		pp.verticalAlign = EvilGuiComponent.Align.Top;
		pp.registerDelegate("onMouseUp",this.hMENU);
		
		
		lblTitle = EvilGuiLabel.create("Guidelines.TITLE", ">"+CM["MENU_DISCLAIMER"],  0.025f, 0.025f, null, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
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
		
		// Unlike the About text, there are no leading newlines, so the first label starts with the
		// text itself.
		string s = string.Empty;
		s+= CM["DISCLAIMER_TEXT1"]+" "+
			CM["DISCLAIMER_TEXT2"]+" "+
				CM["DISCLAIMER_TEXT3"]+" "+
				CM["DISCLAIMER_TEXT4"];
		{
			
			
			// Same wrapping as in the About screen but at 25 characters: a newline before position
			// 25, past a newline at the start, ends a line and is dropped; past 25 characters, the
			// break falls at the next space at or after the count, and that space starts the next
			// label.
			int MAX_LINE_LENGTH = 25;
			
			int i = 0;
			
			int j = 0;
			
			// As in the About wrapper, i and j restart at zero after each cut, so the loop runs
			// against the shrinking remainder until i reaches its length.
			for(i = 0;i<s.Length;i++){
				j++;
				int idx =s.IndexOf("\n", 1);
				if(idx>0 && idx < MAX_LINE_LENGTH){
					addText(s.Substring(0,idx));
					s = s.Substring(idx+1, s.Length-idx-1);
					j = 0;
					i = 0;
				}
				if(j>MAX_LINE_LENGTH){
					// At the first check j is 26, so the space search starts at index 26. A space
					// at 28 gives a 28-character label.
					int mylength = s.IndexOf(" ",j);
					if(mylength>0){
						addText(s.Substring(0,mylength));
						s = s.Substring(mylength, s.Length-mylength);
						j = 0;
						i = 0;
					}
				}
			}
			
			addText(s);			
			
		}
		egc.setLayout(EvilGuiContainer.ContainerLayout.VerticalStacked,EvilGuiComponent.Align.Top);
		// Scrolling is off, and update never moves the slider.
		egc.enableScrolling(false);
		egc.recalcSizeAndPos();
		egc.Update();
		egc.setClipArea(0,0, egc.rw, egc.rh);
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
		credit.setFontSize(0.035f);
		
		credit.refresh();
		credit.recalcSizeAndPos();
		
	}
	public void hMENU(Vector3 coords, EvilGuiComponent cmp){
		if(exiting) return;
		exiting = true;
		goToState("MainMenu");
	}
	
	public void goToState(string stateName){
		// Switching waits for the 0.5 second fade to black to finish.
		EvilCameraManager.Self.FadeOutColor(Color.black, 0.5f).setOnEasingComplete(()=>{
			myManager.changeToState(stateName);
		});
	}
	
	public void destroyGUI(){
		EvilGui.Self.destroyGui("Credits");
		EvilGui.Self.destroyGui("Guidelines"); 
		// Cleared after the GUI is destroyed so the next visit accepts Escape and clicks again.
		exiting =false;
		
	}
}
