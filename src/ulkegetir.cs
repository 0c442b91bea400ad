/*
 * Starts the country lookup on Awake. On each GUI pass it draws the flag at the scaled top-left
 * offset once the lookup is done and a texture exists.
 */
using UnityEngine;

public class ulkegetir : MonoBehaviour
{
	public CountryDetection countryDetection;
	public Vector2 offset = new Vector2(10f, 10f);
	private void Awake()
	{
		base.StartCoroutine(this.countryDetection.Locate());
	}
	private void OnGUI()
	{
		// Sets the screen scaling matrix before drawing.
		GUI.matrix = ScreenCtrl.instance.matrix;
		if (this.countryDetection.done && this.countryDetection.flagTexture != null)
		{
			GUI.DrawTexture(ScreenCtrl.instance.ScaledRectTopLeft(this.offset.x, this.offset.y, this.countryDetection.flagDimensions.x, this.countryDetection.flagDimensions.y), this.countryDetection.flagTexture);
		}
	}
}
