/*
 * Builds a vertical column of animated label buttons in one EvilGui group, animates them out, and
 * destroys the group. draw and clear each return the last easing they start, so callers can chain
 * on the end of the animation.
 */
using System.Collections.Generic;
using UnityEngine;

public class SimpleGameMenu
{
    public string evilGuiGroup;
    private List<GameMenuButton> menuButtons;
    
    public SimpleGameMenu(string menuName, List<GameMenuButton> buttons)
    {
        evilGuiGroup = menuName;
        menuButtons = buttons;
    }
    
    public Easing draw()
    {
        int pos = 0;
        Easing last = null;
        foreach(GameMenuButton gmb in menuButtons) 
        {
            // Rows start 0.15 down and step 0.1, so the third button (pos 2) sits at 0.35.
            float down = 0.15f + 0.1f * pos; 
            // Each button starts far left, at menuAppearXDistance times -10 (-1.0 with the default
            // 0.1), and is named with its row index.
            gmb.buttonObject = EvilGuiLabel.create(
               evilGuiGroup + ".Button_" + pos, 
               gmb.buttonName, 
               GameOptions.Self.menuAppearXDistance * -10f, 
               down,
               null,
               EvilGuiComponent.Align.Top,
               EvilGuiComponent.Align.Middle
            );
			gmb.buttonObject.setCoordsType(EvilGuiComponent.CoordsType.Relative);
			gmb.buttonObject.setSkin("GAME_MenuButton");
            gmb.buttonObject.setFontSize(0.038f);
            gmb.buttonObject.registerDelegate("onMouseUp", gmb.onClick);
            gmb.buttonObject.recalcSizeAndPos();
            gmb.buttonObject.Update();
            gmb.buttonObject.setText(gmb.buttonName); // forza il resize del bottone
            gmb.buttonObject.Update(); // forza l'update del bottone
            gmb.buttonObject.setAlpha(0f);
            gmb.buttonObject.zorder = 3;

            // Slides start 0.1 apart per row. Each fade-in begins a fifth of menuAppearTime after
            // its slide. With the defaults, row 2 slides at 0.2 and fades in at 0.3.
            gmb.buttonObject.appear(GameOptions.Self.menuAppearTime).setDelay(GameOptions.Self.menuInterMenuDelay * pos + GameOptions.Self.menuAppearTime / 5);
            last = gmb.buttonObject.slideTo(new Vector2(0f, down), GameOptions.Self.menuAppearTime, EasingType.InOutCubic).setDelay(GameOptions.Self.menuInterMenuDelay * pos);
            
            pos++;
        }
        return last;
    }
    
    public Easing clear()
    {
        Easing last = null;
        int pos = 0;
        // The list is reversed in place, so the bottom button leaves first and the stored order
        // stays reversed afterwards.
        menuButtons.Reverse();
        foreach(GameMenuButton gmb in menuButtons) 
        {
            gmb.buttonObject.disappear(GameOptions.Self.menuAppearTime).setDelay(GameOptions.Self.menuInterMenuDelay * pos + GameOptions.Self.menuAppearTime / 5);
            // Even positions slide left to -menuAppearXDistance and odd positions slide right to
            // +menuAppearXDistance. Each button keeps its current y.
            last = gmb.buttonObject.slideTo(
                new Vector2(
                    GameOptions.Self.menuAppearXDistance * (pos % 2 == 0 ? -1 : 1), 
                    gmb.buttonObject.y), 
                GameOptions.Self.menuAppearTime, EasingType.InOutCubic)
                    .setDelay(GameOptions.Self.menuInterMenuDelay * pos);
            pos++;
        }
        return last;
    }
    
    public void destroy()
    {
        EvilGui.Self.destroyGui(evilGuiGroup);
    }
}

/// <summary>
/// Holds a menu entry's label, its click handler and its color. buttonObject is filled in by
/// SimpleGameMenu.draw.
/// </summary>
public class GameMenuButton
{
    public string buttonName;
    public EvilGuiComponent.EvilGuiEvent onClick;
    public EvilGuiLabel buttonObject;
    public Color color;
    
    public GameMenuButton(string name, EvilGuiComponent.EvilGuiEvent handler, Color _color)
    {
        buttonName =  name;
        onClick = handler;
        color = _color;
    }
}
