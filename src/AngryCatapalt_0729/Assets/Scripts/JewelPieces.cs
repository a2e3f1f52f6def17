/*
 * Lights a jewel sprite white when it fits and dims it to black when it does not.
 */
using UnityEngine;

public class JewelPieces : MonoBehaviour
{
	private UISprite jewelUISprite;
	
	public void Awake ()
	{
		jewelUISprite = (UISprite)GetComponent ("UISprite");
	}
	
	public void Start ()
	{
	
	}
	
	public void JewelFitOn ()
	{
		jewelUISprite.color = Color.white;
	}
	
	public void JewelFitOff ()
	{
		jewelUISprite.color = Color.black;
	}
}
