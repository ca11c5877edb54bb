/*
 * Assigns a new material from a named blur shader in Awake when the Image reports a material, then
 * writes Distortion and color to it every frame, even in edit mode.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode()]
public class BlurGrabPass : MonoBehaviour 
{
	/// <summary>
	///  Params
	/// </summary>
	public float Distortion = 1.25f;
	public Color color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	
	void Awake () 
	{ 
		if(GetComponent<Image> ().material != null)
		{
			GetComponent<Image>().material = new Material (Shader.Find ("Dorriria/Menu/SimpleGrabPassBlur"));
		}
	}
	
	void Update () 
    {
		GetComponent<Image>().material.SetFloat("_Distortion", Distortion);
			GetComponent<Image>().material.SetColor("_Color", color);
	}
}
