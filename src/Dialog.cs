/*
 * Groups the background, text and character image of one dialog box.
 */
using UnityEngine;

public class Dialog {
    public EvilGuiPanel backGround;
    public EvilGuiLabel dialog;
    public EvilGuiImage character;
}
