/*
 * Colors the bike material from the selected bike number when the scene starts, and lets
 * currentcolor override that choice; the static obj exposes the component.
 */
using UnityEngine;

public class UpgradeColors : MonoBehaviour 
{
	public static UpgradeColors obj;
	public Material mat;
	public Color col1;
	public Color col2;
	public Color col3;
	public Color col4;
	public Color col5;
	public int currentcolor = -1;
	void Awake()
	{
		obj = this;
	}

	void Start()
	{
		if (GameManager.selectedbike == 1) {
			mat.color = col1;
		} else if (GameManager.selectedbike == 2) {
			mat.color = col2;
		} else if (GameManager.selectedbike == 3) {
			mat.color = col3;
		} else if (GameManager.selectedbike == 4) {
			mat.color = col4;
		} else if (GameManager.selectedbike == 5) {
			mat.color = col5;
		}
		// The default -1 means no override; a value from 1 to 5 replaces the bike color, and any
		// other value keeps it.
		if (currentcolor > 0)
		{
			if(currentcolor == 1)
			{
				mat.color = col1;
			}
			if(currentcolor == 2)
			{
				mat.color = col2;
			}
			if(currentcolor == 3)
			{
				mat.color = col3;
			}
			if(currentcolor == 4)
			{
				mat.color = col4;
			}
			if(currentcolor == 5)
			{
				mat.color = col5;
			}
		}
	}
}
