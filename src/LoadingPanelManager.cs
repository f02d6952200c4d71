/*
 * Controls the loading panel labels: Start hides the user id, hardware id and result labels, and
 * the request setters below have empty bodies.
 */
using System.Security.Cryptography;
using LitJson;
using UnityEngine;
public class LoadingPanelManager : MonoBehaviour
{
	public UILabel userIdlabel;
	public UILabel hardId;
	public UILabel requestType;
	public UILabel erroCodeLabel;
	public UILabel resultLabel;

	// Use this for initialization
	void Start ()
	{
		if(userIdlabel!=null){
			userIdlabel.gameObject.SetActive(false);
		}
		if(hardId !=null){
			hardId.gameObject.SetActive(false);
		}
		if(resultLabel!=null){
			resultLabel.gameObject.SetActive(false);
		}
	}
		
	/// <summary>
	/// Empty bodies, so calling these changes no label.
	/// </summary>
	public void setResquestType(string type){
	}
	public void setResquestResult(string result){
	}
	public void setResquestErrorCode(string errorCode){
	}
	// Update is called once per frame
	void Update ()
	{

	}

}
