/*
 * Singleton tutorial manager; its initialize method has an empty body.
 */
using UnityEngine;

public class CTutorialManager : CSingletonMonobehaviour<CTutorialManager>
{
	public void initialize()
	{
	}
}
