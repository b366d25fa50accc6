/*
 * Applies the styles chosen in settings to the game scene once at startup. Start copies the three
 * style indices from GUISettingss into static fields, then finds the dice, cup and table by tag
 * and gives each the material at its style index.
 */
using System;
using UnityEngine;

[Serializable]
public class StyleChange : MonoBehaviour
{
	public Material[] aDiceMaterials;
	[NonSerialized]
	public static int diceStyle;
	public Material[] aTableMaterials;
	[NonSerialized]
	public static int tableStyle;
	public Material[] aCupMaterials;
	[NonSerialized]
	public static int cupStyle;
	public GameObject[] Dice;
	public GameObject Cup;
	public GameObject Table;

	public virtual void Start()
	{
		StyleChange.diceStyle = GUISettingss.diceType;
		StyleChange.tableStyle = GUISettingss.tableType;
		StyleChange.cupStyle = GUISettingss.cupType;
		// The tag search replaces whatever was assigned to Dice in the inspector, and every die
		// gets the same material.
		this.Dice = GameObject.FindGameObjectsWithTag("Dice");
		foreach (GameObject die in this.Dice)
		{
			die.GetComponent<Renderer>().material = this.aDiceMaterials[StyleChange.diceStyle];
		}
		this.Cup = GameObject.FindGameObjectWithTag("DiceCup");
		this.Cup.GetComponent<Renderer>().material = this.aCupMaterials[StyleChange.cupStyle];
		this.Table = GameObject.FindGameObjectWithTag("Table");
		this.Table.GetComponent<Renderer>().material = this.aTableMaterials[StyleChange.tableStyle];
	}
}
