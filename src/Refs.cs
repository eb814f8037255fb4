/*
 * Acts as a scene-wide registry. Awake stores this component in the static Instance, and other
 * scripts reach shared GameObjects and selection indices through it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Refs : MonoBehaviour {
    public List<Sprite> selectHeroes;
    public static int selectMultipleHero1 = 0;
    public static int selectMultipleHero2 = 1;
    public static int selectHero1 = 0;
    /// <summary>
    /// Set in Awake; if a scene has more than one Refs, the last one to wake wins.
    /// </summary>
    public static Refs Instance;
    public GameObject KickBar, MainMenu, Main, MenuBackground, SelectMenu1, SelectMenu2, PauseMenu, MoreMenu, playerOBJ, opponentOBJ, ballOBJ, keeper1OBJ, keeper2OBJ, p1OBJ, p2OBJ,
    vartai1OBJ, vartai2OBJ, joystick1OBJ, joystick2OBJ, laikasOBJ, perejimasOBJ, gameControllerOBJ, b1OBJ, b2OBJ, js1OBJ, js2OBJ, ziedas1OBJ, ziedas2OBJ, postWindowOBJ, schemeOBJ, h1, h2, h3, h4, h5, h6, oh1, oh2, oh3, oh4, oh5, oh6, kh1, kh2, kh3, kh4, kh5, kh6,
    okh1, okh2, okh3, okh4, okh5, okh6, worldOBJ, laikrodisOBJ, spyrisOBJ, rodykle2OBJ, rodykle1OBJ, pauseBtnOBJ;
	void Awake ()
	{
		Instance = GetComponent<Refs>();
	}
}
