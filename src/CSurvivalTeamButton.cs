/*
 * Marks a team button as the active preset by swapping its sprite between the green and white
 * backgrounds.
 */
using UnityEngine;

public class CSurvivalTeamButton : MonoBehaviour
{
	void Awake()
	{
	}

	public void set_current_active_state(bool flag)
	{
		if (flag)
		{
			this.GetComponent<UISprite>().spriteName = "menu_back_green";
		}
		else
		{
			this.GetComponent<UISprite>().spriteName = "menu_back_white";
		}
	
	}
}
