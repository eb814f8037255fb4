/*
 * Keeps the two score TextMesh labels in line with score1 and score2 every frame, and blanks them
 * once the HandleTime countdown reaches zero unless Tags.overtime is set.
 */
using UnityEngine;

public class HandleScore : MonoBehaviour {

	public int score1;
	public int score2;
	void Start()
	{
		score1 = 0;
		score2 = 0;
	}

	void Update()
	{
		// Because of rounding, a remaining laikas of 0.4 already counts as finished.
		if (Mathf.Round(Refs.Instance.laikasOBJ.GetComponent<HandleTime>().laikas) > 0)
		{
			GameObject.FindGameObjectWithTag("Score1").GetComponent<TextMesh>().text = score1.ToString() + "-";
			GameObject.FindGameObjectWithTag("Score2").GetComponent<TextMesh>().text = score2.ToString();
		}
		else
		{
			if(!Tags.overtime)
			{
				GameObject.FindGameObjectWithTag("Score1").GetComponent<TextMesh>().text = string.Empty;
				GameObject.FindGameObjectWithTag("Score2").GetComponent<TextMesh>().text = string.Empty;
			}
			else
			{
				GameObject.FindGameObjectWithTag("Score1").GetComponent<TextMesh>().text = score1.ToString() + "-";
				GameObject.FindGameObjectWithTag("Score2").GetComponent<TextMesh>().text = score2.ToString();
			}
		}
	}
}
