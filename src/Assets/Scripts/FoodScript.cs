using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Has no fields and only empty methods, so attaching it adds no behaviour.
/// </summary>
[System.Serializable]
public class FoodScript : MonoBehaviour
{
	public FoodScript()
	{
	}

	public virtual void Update()
	{
	}

	// Create a runner for Main in case
	// this class is referenced in the editor
	public virtual void Main()
	{
	}
}
