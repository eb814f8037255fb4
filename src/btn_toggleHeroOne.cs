/*
 * Steps the hero selection forward or backward through Refs.Instance.selectHeroes in world cup
 * mode and shows the chosen sprite. Tags.number1 is copied from Refs.selectHero1 each time the
 * object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class btn_toggleHeroOne : MonoBehaviour {

	public Image hero;

	void OnEnable()
	{
		Tags.number1 = Refs.selectHero1;
	}
	public void toggle(int kryptis)
	{
		Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>() [0]);
		if(Tags.worldcup)
		{
			if(kryptis == 1)
			{
				Refs.selectHero1 ++;
				// Wraps around: with 6 sprites, index 5 plus one goes to 0.
				if(Refs.selectHero1 >= Refs.Instance.selectHeroes.Count)
				{
					Refs.selectHero1 = 0;
				}
				hero.sprite = Refs.Instance.selectHeroes[Refs.selectHero1];
			}
			if(kryptis == 0)
			{
				Refs.selectHero1 --;
				if(Refs.selectHero1 < 0)
				{
					Refs.selectHero1 = Refs.Instance.selectHeroes.Count - 1;
				}
				hero.sprite = Refs.Instance.selectHeroes[Refs.selectHero1];
			}
		}
		AMenu.mInstance.showInterstitial (5, 1);
	}
}
