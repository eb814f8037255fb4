/*
 * Holds hero name prefixes, which other scripts join with clip names, and static match flags.
 * Awake resets the flags and spawns the salut prefab.
 */
using UnityEngine;

public class Tags : MonoBehaviour
{
	public static bool badLuck ;
	public string whichHero;
    public string whichHero1;
	public const float kd = 0.6f;
	public static bool worldcup;
	public static bool overtime;
	public static int number1 = 1;
	public static int number2 = 2;
	public static int step = 1;
	void Awake ()
	{
		Instantiate (salut);
		worldcup = false;
		overtime = false;
		number1 = 1;
		number2 = 2;
		step = 1;
	}
	/// <summary>
	/// Moves the given object 0.2 units up along its local y; downState moves it back by the same
	/// amount.
	/// </summary>
	public void upState(GameObject jis){
		jis.transform.localPosition = new Vector3(jis.transform.localPosition.x, jis.transform.localPosition.y + 0.2f, jis.transform.localPosition.z);
	}
	public void downState(GameObject jis){
		jis.transform.localPosition = new Vector3(jis.transform.localPosition.x, jis.transform.localPosition.y - 0.2f, jis.transform.localPosition.z);
	}
    public GameObject salut;
}
