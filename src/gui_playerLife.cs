/*
 * Rewrites this object's GUIText every frame with the playerLife and zombieLife integers from
 * PlayerPrefs, on two lines.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class gui_playerLife : MonoBehaviour
{
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		GetComponent<GUIText>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Player Life: ", PlayerPrefs.GetInt("playerLife")), "\nZombie Life: "), PlayerPrefs.GetInt("zombieLife"));
	}
	public gui_playerLife() { }
}
