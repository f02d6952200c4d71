/*
 * Merges the meshes of several objects into one mesh on a parent's MeshFilter and hides the source
 * objects. Start does this for all children when test is set, and the static Combine does it for a
 * given set of objects.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class MeshCombine : MonoBehaviour 
{
	public bool test;
	// Use this for initialization
	void Start () 
	{
		if(test)
		{
			// GetComponentsInChildren includes this object's own MeshFilter, so the loop also
			// deactivates this object, which is reactivated after combining.
			MeshFilter[] filters = GetComponentsInChildren<MeshFilter>();
			CombineInstance[] combines = new CombineInstance[filters.Length];
				
			for(int i=0;i<filters.Length;i++)
			{
				combines[i].mesh = filters[i].sharedMesh;
				// Converts each part's local space into this object's local space, so the parts
				// stay where they were.
				combines[i].transform = transform.worldToLocalMatrix* filters[i].transform.localToWorldMatrix;
				filters[i].gameObject.SetActive(false);
			}
				
			transform.GetComponent<MeshFilter>().mesh = new Mesh();
			transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combines,true,true);
			transform.gameObject.SetActive(true);
		}
		
		
	}
	/// <summary>
	/// 合并加背景
	/// </summary>
	/// <param name="trans">父物体</param>
	public static void Combine(Transform trans,Dictionary<string,GameObject> objDict)
	{
		CombineInstance[] combines = new CombineInstance[objDict.Count];
		
		List<string> objNameList = new List<string>(objDict.Keys);
		for(int i=0;i<objDict.Count;i++)
		{
			MeshFilter filter = objDict[objNameList[i]].GetComponent<MeshFilter>();
			
			combines[i].mesh = filter.sharedMesh;
			combines[i].transform = trans.worldToLocalMatrix* filter.transform.localToWorldMatrix;
			objDict[objNameList[i]].SetActive(false);
		}

		// The previous combined mesh is destroyed before a new one replaces it, so repeated calls
		// do not accumulate meshes.
		if(trans.GetComponent<MeshFilter>().mesh != null)
		{
			GameObject.Destroy(trans.GetComponent<MeshFilter>().mesh);
		}

		trans.GetComponent<MeshFilter>().mesh = new Mesh();
		trans.GetComponent<MeshFilter>().mesh.CombineMeshes(combines,true,true);
		trans.gameObject.SetActive(true);
	}
}
