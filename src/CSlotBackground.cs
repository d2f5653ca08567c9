/*
 * Toggles a slot's highlight by changing the alpha of its back sprite.
 */
using UnityEngine;

public class CSlotBackground : MonoBehaviour
{
	UISprite sprite_back;

	void Awake()
	{
		sprite_back = this.transform.Find("back").GetComponent<UISprite>();
	}

	public void turn_on(bool on)
    {
        if (on)
        {
			// Alpha uses a 0 to 1 scale; 0.2745 × 255 ≈ 70, the value in the note.
			sprite_back.alpha = 0.2745f; // 70
        }
        else
        {
			sprite_back.alpha = 0.0f;
        }
    }
}
