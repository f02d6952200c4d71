using UnityEngine;

/// <summary>
/// It has no behavior. The reward rows use QualifyingItem instead.
/// </summary>
public class QualifyingRewardInfoCellComponet : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{

	}
}
