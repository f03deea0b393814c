/*
 * Shows the action-button state stored in PlayerPrefs in this object's GUIText, starting from a
 * placeholder and rewriting it each frame.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class guiText : MonoBehaviour
{
	public virtual void Start()
	{
		GetComponent<GUIText>().text = "...";
	}
	public virtual void Update()
	{
		if (PlayerPrefs.GetInt("actionButton") == 0)
		{
			GetComponent<GUIText>().text = "Nenhum botao de açao pressionado";
		}
		// Any value other than 0 or 1 leaves the last text in place.
		if (PlayerPrefs.GetInt("actionButton") == 1)
		{
			GetComponent<GUIText>().text = "Botao 'Action' esta sendo pressionado";
		}
	}
	public guiText() { }
}
