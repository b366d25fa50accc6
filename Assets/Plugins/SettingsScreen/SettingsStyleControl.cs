/*
 * Keeps the material of one tagged settings-screen object (table, dice or cup) in step with the
 * style index GameConfig holds for that kind. Start finds the object by tag and applies the
 * current material. Update polls GameConfig every frame and reapplies the material only when the
 * index has changed.
 */
using System;
using UnityEngine;

[Serializable]
public class SettingsStyleControl : MonoBehaviour
{
	public objectType ObjectType;
	public Material[] objectMaterials;
	/// <summary>
	/// Last style index applied, compared against GameConfig each frame.
	/// </summary>
	private int objectStyle;
	private int prevObjectStyle;
	private GameObject thisObject;

	public virtual void Start()
	{
		if (this.ObjectType == objectType.Table)
		{
			this.objectStyle = GameConfig.tableType;
			this.thisObject = GameObject.FindGameObjectWithTag("SettingsTable");
		}
		else if (this.ObjectType == objectType.Dice)
		{
			this.objectStyle = GameConfig.diceType;
			this.thisObject = GameObject.FindGameObjectWithTag("SettingsDice");
		}
		else if (this.ObjectType == objectType.Cup)
		{
			this.objectStyle = GameConfig.cupType;
			this.thisObject = GameObject.FindGameObjectWithTag("SettingsCup");
		}
		// The style index indexes objectMaterials directly, so the array needs an entry for every
		// value GameConfig can hold; for example, style 2 needs at least three materials.
		this.thisObject.GetComponent<Renderer>().material = this.objectMaterials[this.objectStyle];
	}

	public virtual void Update()
	{
		if (this.ObjectType == objectType.Table)
		{
			if (this.objectStyle != GameConfig.tableType)
			{
				this.objectStyle = GameConfig.tableType;
				this.changeStyle();
			}
		}
		else if (this.ObjectType == objectType.Dice)
		{
			if (this.objectStyle != GameConfig.diceType)
			{
				this.objectStyle = GameConfig.diceType;
				this.changeStyle();
			}
		}
		else if (this.ObjectType == objectType.Cup && this.objectStyle != GameConfig.cupType)
		{
			this.objectStyle = GameConfig.cupType;
			this.changeStyle();
		}
	}

	/// <summary>
	/// Uses the object cached in Start rather than searching by tag again.
	/// </summary>
	public virtual void changeStyle()
	{
		this.thisObject.GetComponent<Renderer>().material = this.objectMaterials[this.objectStyle];
	}
}

/// <summary>
/// Chooses which GameConfig index and which scene tag a SettingsStyleControl follows.
/// </summary>
public enum objectType
{
	Table,
	Dice,
	Cup
}
